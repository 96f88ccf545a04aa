// Stand-in for the Unity engine's TextMesh Pro package (TMPro), not Unity itself: a text on screen.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
