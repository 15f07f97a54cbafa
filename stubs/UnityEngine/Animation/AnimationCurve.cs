// Stand-in for the Unity engine's AnimationCurve and Keyframe: keys with tangents, evaluated as the engine does
// (cubic Hermite between keys, held at the first and last key outside them).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        [SerializeField] float m_Time;
        [SerializeField] float m_Value;
        [SerializeField] float m_InTangent;
        [SerializeField] float m_OutTangent;

        public Keyframe(float time, float value)
            : this(time, value, 0f, 0f)
        {
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = inTangent;
            m_OutTangent = outTangent;
        }

        public float time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }

        public float value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public float inTangent
        {
            get { return m_InTangent; }
            set { m_InTangent = value; }
        }

        public float outTangent
        {
            get { return m_OutTangent; }
            set { m_OutTangent = value; }
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] Keyframe[] m_Keys;

        public AnimationCurve() : this(new Keyframe[0])
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        // The keys in time order, as a copy.
        public Keyframe[] keys
        {
            get { return (Keyframe[])m_Keys.Clone(); }
            set
            {
                List<Keyframe> sorted = new List<Keyframe>(value ?? new Keyframe[0]);
                sorted.Sort((a, b) => a.time.CompareTo(b.time));
                m_Keys = sorted.ToArray();
            }
        }

        public int length
        {
            get { return m_Keys.Length; }
        }

        public Keyframe this[int index]
        {
            get { return m_Keys[index]; }
        }

        // Replaces the key at index and returns where it lands; a key may not take the time of another key,
        // so it then keeps its old time.
        public int MoveKey(int index, Keyframe key)
        {
            if (index < 0 || index >= m_Keys.Length)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            List<Keyframe> list = new List<Keyframe>(m_Keys);
            Keyframe old = list[index];
            list.RemoveAt(index);
            if (list.Exists(k => k.time == key.time))
            {
                key.time = old.time;
            }
            int at = 0;
            while (at < list.Count && list[at].time < key.time)
            {
                at++;
            }
            list.Insert(at, key);
            m_Keys = list.ToArray();
            return at;
        }

        public float Evaluate(float time)
        {
            int count = m_Keys.Length;
            if (count == 0)
            {
                return 0f;
            }
            if (count == 1 || time <= m_Keys[0].time)
            {
                return m_Keys[0].value;
            }
            if (time >= m_Keys[count - 1].time)
            {
                return m_Keys[count - 1].value;
            }
            int i = 0;
            while (time >= m_Keys[i + 1].time)
            {
                i++;
            }
            Keyframe k0 = m_Keys[i];
            Keyframe k1 = m_Keys[i + 1];
            float dt = k1.time - k0.time;
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
            {
                // an infinite tangent is a step: the value holds until the next key
                return k0.value;
            }
            float s = (time - k0.time) / dt;
            float s2 = s * s;
            float s3 = s2 * s;
            float h00 = 2f * s3 - 3f * s2 + 1f;
            float h10 = s3 - 2f * s2 + s;
            float h01 = -2f * s3 + 3f * s2;
            float h11 = s3 - s2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }

        // A straight line between two keys, each tangent the slope of the line.
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd)
            {
                return new AnimationCurve(new Keyframe(timeStart, valueStart));
            }
            float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }
    }
}
