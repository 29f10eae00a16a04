// Stand-in for TextMeshPro (TMPro): a text that keeps what is set on it.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        public string text { get; set; } = "";

        public void SetText(string sourceText) => text = sourceText;
    }
}
