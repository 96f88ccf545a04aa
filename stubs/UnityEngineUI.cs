// Stand-in for the Unity engine's UI package (UnityEngine.UI), not Unity itself: the input field's
// text, which the console host types into.
namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
