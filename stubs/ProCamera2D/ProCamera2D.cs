// Stand-in for the ProCamera2D asset's camera component (Com.LuisPedroFonseca.ProCamera2D.ProCamera2D): it keeps the list
// of targets the camera follows. Nothing is rendered, so the camera itself is not moved.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        public List<CameraTarget> CameraTargets = new List<CameraTarget>();

        /// <summary>Nothing is rendered, so the influences, the offset and duration change nothing.</summary>
        public CameraTarget AddCameraTarget(Transform targetTransform, float targetInfluenceH = 1f, float targetInfluenceV = 1f, float duration = 0f, Vector2 targetOffset = default(Vector2))
        {
            var target = new CameraTarget { TargetTransform = targetTransform };
            CameraTargets.Add(target);
            return target;
        }

        public void RemoveCameraTarget(Transform targetTransform, float duration = 0f)
        {
            CameraTargets.RemoveAll(t => t.TargetTransform == targetTransform);
        }
    }
}
