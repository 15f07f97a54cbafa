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

        float valueField;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        // Kept within the engine's default range, 0..1 (nothing sets another); onValueChanged is raised when it changes.
        public float value
        {
            get { return valueField; }
            set { Set(value); }
        }

        void Set(float input)
        {
            float next = Mathf.Clamp01(input);
            if (valueField == next)
            {
                return;
            }
            valueField = next;
            onValueChanged.Invoke(next);
        }
    }
}
