// Stand-in for the Unity engine's Rect.
using System;

namespace UnityEngine
{
    // A 2D rectangle from (x, y) with a width and height.
    [Serializable]
    public struct Rect : IEquatable<Rect>
    {
        /// <summary>
        /// Plain fields here; in Unity x, y, width and height are properties.
        /// </summary>
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public static bool operator ==(Rect lhs, Rect rhs)
        {
            return lhs.x == rhs.x && lhs.y == rhs.y && lhs.width == rhs.width && lhs.height == rhs.height;
        }

        public static bool operator !=(Rect lhs, Rect rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return other is Rect r && Equals(r);
        }

        public bool Equals(Rect other)
        {
            return x.Equals(other.x) && y.Equals(other.y) && width.Equals(other.width) && height.Equals(other.height);
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ (width.GetHashCode() << 2) ^ (y.GetHashCode() >> 2) ^ (height.GetHashCode() >> 1);
        }

        public override string ToString()
        {
            return "(x:" + Mathf.Format(x, "F2") + ", y:" + Mathf.Format(y, "F2") + ", width:" + Mathf.Format(width, "F2") + ", height:" + Mathf.Format(height, "F2") + ")";
        }
    }
}
