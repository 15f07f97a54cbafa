// Stand-in for the engine UI package's Selectable and Slider: the value kept within its range, with its change event.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
    }

    [RequireComponent(typeof(RectTransform))]
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        float minValueField;
        float maxValueField = 1f;
        bool wholeNumbersField;
        float valueField;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float minValue
        {
            get { return minValueField; }
            set { minValueField = value; Set(valueField); }
        }

        public float maxValue
        {
            get { return maxValueField; }
            set { maxValueField = value; Set(valueField); }
        }

        public bool wholeNumbers
        {
            get { return wholeNumbersField; }
            set { wholeNumbersField = value; Set(valueField); }
        }

        // Kept within minValue..maxValue (rounded when wholeNumbers); onValueChanged is raised when it changes.
        public float value
        {
            get { return valueField; }
            set { Set(value); }
        }

        void Set(float input)
        {
            float next = Mathf.Clamp(input, minValueField, maxValueField);
            if (wholeNumbersField)
            {
                next = Mathf.Round(next);
            }
            if (valueField == next)
            {
                return;
            }
            valueField = next;
            onValueChanged.Invoke(next);
        }
    }
}
