// Stand-in for the Unity engine's UI (UnityEngine.UI): only the members the game's scripts call.
namespace UnityEngine.UI;

public class Text : Component { public string text; }

public class Image : Component
{
    public Sprite sprite;
    public Color color = new Color(1, 1, 1, 1);
}

public class Button : Component { }
