// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): a plain replacement
// holding only what the game's scripts call, plus Button.Click through which the host delivers a tap.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;

        public UnityEngine.Events.UnityEvent onClick { get; } = new UnityEngine.Events.UnityEvent();

        /// <summary>The host's tap: runs the listeners only while the button can be tapped.</summary>
        public bool Click()
        {
            if (!gameObject.activeInHierarchy || !enabled || !interactable) return false;
            try
            {
                onClick.Invoke();
            }
            catch (Exception e)
            {
                Player.report(e);
            }
            return true;
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}
