// Stand-in for Unity's UI (namespace UnityEngine.UI): the members the game's scripts call. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Slider : Component
    {
        public float value;
    }
}
