// Stand-in for CodeMonkey's utilities (CodeMonkey.Utils.UtilsClass): only the vector angle helper.
namespace CodeMonkey.Utils
{
    using UnityEngine;

    public static class UtilsClass
    {
        /// <summary>The vector's angle from the x axis in degrees, 0 to 360.</summary>
        public static float GetAngleFromVectorFloat(Vector3 dir)
        {
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            return angle < 0 ? angle + 360f : angle;
        }
    }
}
