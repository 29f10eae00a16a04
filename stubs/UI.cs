// Stand-in for Unity's UI (UnityEngine.UI): a slider that keeps its value.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value { get; set; }
    }
}
