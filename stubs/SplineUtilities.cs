// Stand-in for the third-party spline package (SplineUtilities), which no registry serves: a small
// working replacement written from its callers. The nodes form a closed path, the last node
// joining the first; t from 0 to 1 is the fraction of the path's length.
using UnityEngine;

namespace SplineUtilities
{
    public class Spline : MonoBehaviour
    {
        public Vector3[] nodes;
        public float[] customValues;

        /// <summary>The segment that holds fraction t of the length, and how far along it t lies.</summary>
        private int Segment(float t, out float along)
        {
            float total = 0;
            for (int i = 0; i < nodes.Length; i++) total += Length(i);
            float left = System.Math.Clamp(t, 0f, 1f) * total;
            for (int i = 0; i < nodes.Length; i++)
            {
                float length = Length(i);
                if (left <= length || i == nodes.Length - 1)
                {
                    along = length > 0 ? System.Math.Clamp(left / length, 0f, 1f) : 0;
                    return i;
                }
                left -= length;
            }
            along = 0;
            return 0;
        }

        private float Length(int i) => (nodes[(i + 1) % nodes.Length] - nodes[i]).magnitude;

        public Vector3 GetPositionOnSpline(float t)
        {
            int i = Segment(t, out float along);
            return nodes[i] + (nodes[(i + 1) % nodes.Length] - nodes[i]) * along;
        }

        public Quaternion GetOrientationOnSpline(float t)
        {
            int i = Segment(t, out _);
            return Quaternion.LookRotation(nodes[(i + 1) % nodes.Length] - nodes[i], Vector3.up);
        }

        public float GetCustomValueOnSpline(float t)
        {
            int i = Segment(t, out float along);
            float a = customValues[i], b = customValues[(i + 1) % nodes.Length];
            return a + (b - a) * along;
        }
    }

    public static class SplineUtils
    {
        public static float WrapValue(float v, float start, float end, WrapMode wMode)
        {
            float length = end - start;
            switch (wMode)
            {
                case WrapMode.Loop:
                case WrapMode.Default:
                    return start + Mod(v - start, length);
                case WrapMode.PingPong:
                    float m = Mod(v - start, 2 * length);
                    return start + (m <= length ? m : 2 * length - m);
                default:
                    return System.Math.Clamp(v, start, end);
            }
        }

        private static float Mod(float v, float length) => length <= 0 ? 0 : v - length * (float)System.Math.Floor(v / length);
    }
}
