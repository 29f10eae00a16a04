/*
 * Thin wrapper that exposes playing and stopping the buka and tutup audio sources as public
 * methods for other components or UI events.
 */
using UnityEngine;

public class pintulift : MonoBehaviour
{
    public AudioSource buka, tutup;
    public void bukalift()
    {
        buka.Play();
    }

    public void tutuplift()
    {
        tutup.Play();
    }

    public void bukaliftStop()
    {
        buka.Stop();
    }

    public void tutupliftStop()
    {
        tutup.Stop();
    }
}
