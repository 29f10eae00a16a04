using UnityEngine;
using UnityEngine.AI;

public class Stoppointmanager : MonoBehaviour
{

    /// <summary>
    /// ini script yang mentools ucapan pertanyaan untuk player, setiap collider kubus
    /// didalamnya ada script ini tinggal isi bagian pakettanya, jad y adalah ucapan dari 
    /// player, x adalah bagian yang mentools pertanyaan ritual seperti buku, orang di atas
    /// ada di bagian y, ada yang harus nil true untuk aplikasina terisi 
    /// intinya ini mentools ucapan untuk player
    /// </summary>
    
    public GameObject pakettanya; //ini yang dihandle
    public bool nilaitrigger;

    bool playerisoverlapping;

    private void OnTriggerEnter(Collider other)
    {
        // Reaching an ordinary stop point releases adanahanpindah so the next VR confirmation can
        // start a move.
        if (other.tag == "Player" && this.tag != "ColiderEvent")
        {
            MainScript.adanahanpindah = false;
            playerisoverlapping = true;
            
           
        }

        // Event colliders only set pakettanya to nilaitrigger and never hide it on exit.
        if (other.tag == "Player" && this.tag == "ColiderEvent" && MainScript.ritualberhasil == true)
        {
            pakettanya.SetActive(nilaitrigger);
            


        }

       

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" && this.tag != "ColiderEvent") 
        { 
            playerisoverlapping = false;
            pakettanya.SetActive(false);

               
        }

    }

    private void Update() 
    {
        // Re-enabled every frame while inside, so disabling pakettanya elsewhere has no effect
        // until the player leaves.
        if (playerisoverlapping == true)
        {
            pakettanya.SetActive(true);     
        }
       
    }
}
