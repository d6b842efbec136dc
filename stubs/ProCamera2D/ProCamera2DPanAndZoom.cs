// Stand-in for the ProCamera2D asset's pan-and-zoom extension: src only switches it on and off (enabled).
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2DPanAndZoom : MonoBehaviour { }
}
