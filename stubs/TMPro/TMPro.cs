// Stand-in for TextMesh Pro: text components that hold their text; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : Object { }

    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = string.Empty;
    }
}
