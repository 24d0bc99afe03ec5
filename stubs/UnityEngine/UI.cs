// Stand-in for Unity's UI package (UnityEngine.UI): the text, image, button and slider state the
// scripts set, with nothing drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Image : Component
    {
        public Sprite overrideSprite { get; set; }
    }

    public class Button : Component
    {
        /// <summary>
        /// The Image on the button's own object.
        /// </summary>
        public Image image => GetComponent<Image>();
    }

    public class Slider : Component
    {
        public float value { get; set; }
    }
}
