// Stand-in for the Unity engine (UnityEngine.UI); not part of the game.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A push button. A left click (OnPointerClick) invokes onClick while the button is active,
    /// enabled and interactable, as in Unity.
    /// </summary>
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!CanBeClicked(eventData))
            {
                return;
            }
            m_OnClick.Invoke();
        }
    }
}
