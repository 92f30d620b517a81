// Stand-in for UnityEngine.UI.Selectable, Button, Toggle and Slider: keep their values and fire their events on change.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }

        public void Select()
        {
            if (EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject);
        }

        /// <summary>
        /// These bodies are empty here, while Unity's Selectable changes its selection state on
        /// select and deselect.
        /// </summary>
        public virtual void OnSelect(BaseEventData eventData)
        {
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && isActiveAndEnabled && interactable)
                onClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        private bool on;

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(on);
            }
        }
    }

    public class Slider : Selectable
    {
        /// <summary>
        /// These rects are kept but never moved here, while Unity's Slider places them as its value
        /// changes.
        /// </summary>
        public RectTransform fillRect;
        public RectTransform handleRect;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        private float min;
        private float max = 1f;
        private float current;

        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }

        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, min, max);
                if (v == current)
                    return;
                current = v;
                onValueChanged.Invoke(current);
            }
        }
    }
}
