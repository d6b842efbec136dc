// Stand-in for the ProCamera2D asset's CameraTarget: one target of the camera.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class CameraTarget
    {
        public Transform TargetTransform;
    }
}
