// Stand-in for Unity's UI module (UnityEngine.UI): the Image, Text and Button that the scripts touch.
// A Button holds the press that the scene wires to it, which the example's click command makes.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public MonoBehaviour target;
        public string method;
        public object argument;

        /// <summary>Presses the button; one that is hidden or not interactable ignores it.</summary>
        public bool Click()
        {
            if (!interactable || !gameObject.activeInHierarchy) return false;
            Host.Call(target, method, argument);
            return true;
        }
    }
}
