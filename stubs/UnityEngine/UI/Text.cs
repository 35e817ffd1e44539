// Stand-in for Unity's UI text: the string it shows. It is not Unity.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
