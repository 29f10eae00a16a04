/*
 * Tracks when the right car (tag "lift") or the left car (tag "liftkiri") is inside this floor's
 * trigger, and records that floor once per stop into the shared MainScript visit arrays.
 * OnTriggerEnter sets the per-car overlap and arrival flags and resets the call-button visuals.
 * Update consumes each arrival once, guarded by bolehnambah or bolehnambah2 until OnTriggerExit
 * re-arms it. While MainScript.liftsibuk is set, Update also writes this instance's nomor into
 * every indicator of the overlapping car. Each instance has its own poslantai and nomor, which it
 * copies into shared state and the displays.
 */
using UnityEngine;
using TMPro;

public class panelelevatormanager : MonoBehaviour
{
    /// <summary>
    /// True while the right (kolisi1) or left (kolisi2) car overlaps this trigger; Update uses them
    /// to decide which car's displays and position to update.
    /// </summary>
    bool kolisi1 = false, kolisi2 = false;
    /// <summary>
    /// One-shot latches so an arrival is handled once per stay; cleared in Update, set again when
    /// the car leaves.
    /// </summary>
    public bool bolehnambah = true, bolehnambah2 = true;
    /// <summary>
    /// Set on entry and cleared on exit; unlike kolisi1/kolisi2, Update reads them together with
    /// the latches, so they only count once.
    /// </summary>
    private bool liftsampai, liftsampai2;
    public string nomor;
    public int poslantai;
    public GameObject tombolnormal, tombolnyala, tombolnormal2, tombolnyala2;
    /// <summary>
    /// Floor indicators for the left and right cars plus one inside each car; all of one car's
    /// texts receive the same nomor.
    /// </summary>
    public TextMeshPro kiridasar
                     , kiri1
                     , kiri2
                     , kiri3
                     , kiri4
                     , kiri5
                     , kiri6
                     , kiri7
                     , kiri8
                     , kiri9
                     , kiri10
                     , kiri11
                     , kanandasar
                     , kanan1
                     , kanan2
                     , kanan3
                     , kanan4
                     , kanan5
                     , kanan6
                     , kanan7
                     , kanan8
                     , kanan9
                     , kanan10
                     , kanan11
                     , liftkiri
                     , liftkanan;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "lift")
        {
            kolisi1 = true;
            // Both button pairs are reset whichever car arrives.
            nonaktifkannyalatombolpanel();
            liftsampai = true;
        }

        if (other.tag == "liftkiri")
        {
            kolisi2 = true;
            nonaktifkannyalatombolpanel();
            liftsampai2 = true;
        }

        // There is no tag check here, so any collider entering the trigger named "colider lantai
        // dasar" after ritualberhasil sets playergagal.
        if (name == "colider lantai dasar" && MainScript.ritualberhasil == true)
        {
            MainScript.playergagal = true;
            // Moves the hitamloby object to a fixed scene point.
            GameObject.Find("hitamloby").transform.position = new Vector3(10.722f, -1.89f, -9.84f);
        }

       

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "lift")
        {
            kolisi1 = false;
            liftsampai = false;
            // Re-arms recording so the right car's next arrival at this floor counts again.
            bolehnambah = true;
        }

        if (other.tag == "liftkiri")
        {
            kolisi2 = false;
            liftsampai2 = false;
            bolehnambah2 = true;
        }
    }

    public void nonaktifkannyalatombolpanel()
    {
        tombolnyala.SetActive(false);
        tombolnormal.SetActive(true);
        tombolnormal2.SetActive(true);
        tombolnyala2.SetActive(false);
    }

    void Update()
    {
        // The arrival is handled only while MainScript.liftsibuk is false; until then liftsampai
        // stays set, so it is picked up on a later frame.
        if (liftsampai == true && bolehnambah == true && MainScript.liftsibuk == false)
        {
            if (MainScript.playerdidalamlift == true)
            {
                // The latch is used up whether or not the player is inside, so a car that arrives
                // empty records nothing for this stay.
                bolehnambah = false;
				// elevatorselesaidipaksa works as a one-shot. ritualmanager sets it after a
				// successful forced stop, and the next arrival clears it and leaves
				// passutkambilnilai false, so that stop is not appended to the sequence.
				if (MainScript.elevatorselesaidipaksa) {
					MainScript.elevatorselesaidipaksa = false;
					MainScript.passutkambilnilai = false;
				} else {
					MainScript.passutkambilnilai = true;
				}

                // Writes at the current count index. ritualmanager reads the same slot when
                // passutkambilnilai is set and then advances the count. Example: poslantai 5 with
                // count 0 gives visitedliftkanan[0] = 5, which becomes "5 " in the built sequence.
                MainScript.visitedliftkanan[MainScript.jmlhvisitedkanan] = poslantai;
            }
            else
            {
                bolehnambah = false;
            }
        }

        if (liftsampai2 == true && bolehnambah2 == true && MainScript.liftsibuk == false)
        {
            if (MainScript.playerdidalamlift == true)
            {
                bolehnambah2 = false;
				if (MainScript.elevatorselesaidipaksa) {
					MainScript.elevatorselesaidipaksa = false;
					MainScript.passutkambilnilai = false;
				} else {
					MainScript.passutkambilnilai = true;
				}
                
                MainScript.visitedliftkiri[MainScript.jmlhvisitedkiri] = poslantai;
            }
            else
            {
                bolehnambah2 = false;
            }
        }

        // Each frame a car is busy, the floor it overlaps becomes its stored position and display
        // text. tombolpanelluar reads posliftkanan and posliftkiri to pick the nearer car.
        if (MainScript.liftsibuk == true)
        {

            if (kolisi1)
            {
                MainScript.posliftkanan = poslantai;
                kanandasar.SetText(nomor);
                kanan1.SetText(nomor);
                kanan2.SetText(nomor);
                kanan3.SetText(nomor);
                kanan4.SetText(nomor);
                kanan5.SetText(nomor);
                kanan6.SetText(nomor);
                kanan7.SetText(nomor);
                kanan8.SetText(nomor);
                kanan9.SetText(nomor);
                kanan10.SetText(nomor);
                kanan11.SetText(nomor);
                liftkanan.SetText(nomor);
            }

            if (kolisi2)
            {
                // Same update as for the right car, for the left car's position and texts.
                MainScript.posliftkiri = poslantai;
                kiridasar.SetText(nomor);
                kiri1.SetText(nomor);
                kiri2.SetText(nomor);
                kiri3.SetText(nomor);
                kiri4.SetText(nomor);
                kiri5.SetText(nomor);
                kiri6.SetText(nomor);
                kiri7.SetText(nomor);
                kiri8.SetText(nomor);
                kiri9.SetText(nomor);
                kiri10.SetText(nomor);
                kiri11.SetText(nomor);
                liftkiri.SetText(nomor);
            }


           
        }


    }

   
}
