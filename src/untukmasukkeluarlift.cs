/*
 * Trigger volume that tells shared state whether the player is inside a car. On Player entry it
 * sets playerdidalamlift and ritualberlanjut to nilai and marks which car is in use through kanan
 * or kiri. A luar volume also hides npc and clears both car flags. Entry enables ygenable and exit
 * disables ygdisable.
 */
using UnityEngine;

public class untukmasukkeluarlift : MonoBehaviour {

    public bool nilai;
    public bool kanan;
    public bool kiri;
    public bool luar;
    public GameObject ygdisable, ygenable, npc;
    bool playerisoverlapping;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ygenable.SetActive(true);

            Debug.Log("bersentuhan dengan " + name);
            MainScript.playerdidalamlift = nilai;
            // A false ritualberlanjut makes ritualmanager clear the built sequence on every frame.
            if(nilai == false)
            {
                MainScript.ritualberlanjut = false;
            }
            else
            {
                MainScript.ritualberlanjut = true; 
            }
            if(kanan == true)
            {
                MainScript.pakaikanan = nilai;
            }

            if(kiri == true)
            {
                MainScript.pakaikiri = nilai;
            }

			// Runs after the kanan/kiri assignments, so an outside volume always leaves both car
			// flags false.
			if (luar == true) {
                npc.SetActive(false);
				MainScript.pakaikanan = false;
				MainScript.pakaikiri = false;
			}
        }

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            ygdisable.SetActive(false);
        }
            // This check sits outside the Player tag test, so any collider leaving a non-luar
            // volume clears proteksinpclift and bolehhadap.
            if(luar != true)
            {
            MainScript.proteksinpclift = false;
            MainScript.bolehhadap = false;
            }
    }

   
}
