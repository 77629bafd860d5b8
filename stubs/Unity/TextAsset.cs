// Stand-in for the Unity engine's TextAsset: the text of a file under Resources.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text ?? "";
        }

        public string text { get; }
    }
}
