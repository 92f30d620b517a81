// Stand-in for UnityEngine.EventSystems.EventSystem: keeps the current selection and tells the selectables.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> systems = new List<EventSystem>();

        public static EventSystem current => systems.Count > 0 ? systems[0] : null;

        public GameObject currentSelectedGameObject { get; private set; }

        private void OnEnable() { systems.Add(this); }
        private void OnDisable() { systems.Remove(this); }

        public void SetSelectedGameObject(GameObject selected)
        {
            if (selected == currentSelectedGameObject)
                return;
            GameObject old = currentSelectedGameObject;
            currentSelectedGameObject = selected;
            BaseEventData data = new BaseEventData(this);
            // Only Selectable components hear of the change in this stub; Unity sends deselect and
            // select events to every component handling them.
            if (old != null)
                foreach (Selectable s in old.GetComponents<Selectable>())
                    s.OnDeselect(data);
            if (selected != null)
                foreach (Selectable s in selected.GetComponents<Selectable>())
                    s.OnSelect(data);
        }
    }
}
