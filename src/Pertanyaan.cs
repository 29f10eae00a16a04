using UnityEngine;

public class Pertanyaan : MonoBehaviour
{
    /// <summary>
    /// ini script untuk mentools mesh renderer object-object/collider yang ada di dalam
    /// game untuk digunakan dalam script lain
    /// </summary>
    
    public void munculkanmeshrenderer(){
        // Throws if no MeshRenderer is attached. Colliders are left as they are.
        GetComponent<MeshRenderer>().enabled = true;
    }

    public void hilangkanmeshrenderer()
    {
        GetComponent<MeshRenderer>().enabled = false;
    }
}
