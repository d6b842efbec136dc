// Stand-in for the ProCamera2D asset's MinMaxSlider inspector attribute (used by src/Com/.../ConstantShakeLayer.cs).
// Unity's PropertyAttribute is not in the engine stand-in, so it derives from System.Attribute.
using System;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MinMaxSliderAttribute : Attribute
    {
        public MinMaxSliderAttribute(float min, float max) { }
    }
}
