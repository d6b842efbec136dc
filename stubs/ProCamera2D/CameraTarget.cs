// Stand-in for the ProCamera2D asset's CameraTarget: one target of the camera and its weight.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class CameraTarget
    {
        public Transform TargetTransform;
        public float TargetInfluenceH = 1f;
        public float TargetInfluenceV = 1f;
        public Vector2 TargetOffset;
    }
}
