// Stand-in for Unity's UI; a Button's onClick.Invoke() is a tap.

namespace UnityEngine.UI;

public class Image : Component
{
    public Sprite sprite;

    /// <summary>
    /// Null unless a RectTransform was added; in Unity every UI element has one.
    /// </summary>
    public RectTransform rectTransform => GetComponent<RectTransform>();
}

public class RawImage : Component
{
    public Texture2D texture;
}

public class Text : Component
{
    public string text;
}

public class Button : Component
{
    public ButtonClickedEvent onClick = new ButtonClickedEvent();

    public class ButtonClickedEvent
    {
        Action listeners;

        public void AddListener(Action listener) => listeners += listener;

        public void RemoveAllListeners() => listeners = null;

        public void Invoke() => listeners?.Invoke();
    }
}
