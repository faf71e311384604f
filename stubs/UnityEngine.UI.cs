// Stand-in for Unity's UI (UnityEngine.UI): the fields of Text, Image and Button that the scripts set.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
