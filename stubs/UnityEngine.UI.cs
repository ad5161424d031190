// A stand-in for Unity's UI (UnityEngine.UI): only what the project calls.
using System;

namespace UnityEngine.UI;

public class Image : MonoBehaviour { public Sprite sprite; }
public class RawImage : MonoBehaviour { public Texture texture; }

public class Button : MonoBehaviour
{
    public bool interactable = true;
    public ButtonClickedEvent onClick = new();

    public class ButtonClickedEvent
    {
        Action _calls;
        public void AddListener(Action call) => _calls += call;
        /// <summary>
        /// Drops every call; Unity's version keeps listeners set in the Inspector.
        /// </summary>
        public void RemoveAllListeners() => _calls = null;
        public void Invoke() => _calls?.Invoke();
    }
}
