/*
 * Handles the in-car panel. terimainput stores a chosen floor and its stop height, and paksaopen
 * stores a door command. konfirmasitombolvr starts a 20-frame hold, after which Update either
 * sends the car to a floor or issues the door command through the elevator component on lift.
 * Floor-1 requests are where the ritual trials happen: with bolehmasukcobaan or bolehmasukcobaan2
 * set, random draws may redirect the car to floor 10, and a pending forcestop turns the next floor
 * request into a forced stop. stop cancels the hold and clears stored input.
 */
using UnityEngine;

public class tombolelevator : MonoBehaviour
{

    public GameObject lift;
    /// <summary>
    /// Target height for the chosen floor, passed to elevator.initialjalan.
    /// </summary>
    private float stoppoint;
    private bool lanjut, pilihtombollantai;
    /// <summary>
    /// passinput is the door command passed unchanged to tombolbukatutup; stop resets it to zero.
    /// </summary>
    int lantai, passinput;
    float hitung;


    public void terimainput(int lantaiygdipilih)
    {
        lantai = lantaiygdipilih;
        pilihtombollantai = true;
        // Heights step about 1.925 per floor, the same table as tombolpanelluar. Any value outside
        // 1..11 falls to the default, which is below floor 1.
        switch (lantaiygdipilih)
        {

            case 1:
                stoppoint = 0.08f;
                break;
            case 2:
                 stoppoint = 2.005f;
                break;
            case 3:
                stoppoint = 3.929f;
                break;
            case 4:
                 stoppoint = 5.854f;
                break;
            case 5:
                stoppoint = 7.778f;
                break;
            case 6:
                stoppoint = 9.698f;
                break;
            case 7:
                stoppoint = 11.625f;
                break;
            case 8:
                stoppoint = 13.545f;
                break;
            case 9:
                stoppoint = 15.475f;
                break;
            case 10:
                stoppoint = 17.4f;
                break;
            case 11:
                stoppoint = 19.325f;
                break;
            default:
                stoppoint = -2.803f;
                break;

        }
    }

    public void paksaopen(int inputan)
    {
        passinput = inputan;
    }
    

    public void konfirmasitombolvr()
    {
        // Presses are ignored while jeda or playergagal is set.
        if(MainScript.jeda == false && MainScript.playergagal == false)
             lanjut = true;
    }

    public void stop()
    {
        passinput = 0;
        pilihtombollantai = false;
        lanjut = false;
        hitung = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (lanjut == true)
        {
            hitung++;
            // Acts once at exactly 20 frames, then clears lanjut and hitung.
            if (hitung == 20)
            {
                        // A pending floor choice takes priority over a door command.
                        if (pilihtombollantai == true)
                        {
                        pilihtombollantai = false;
                        // First trial: Range(0, 100) gives 0..99, so 10 outcomes keep floor 1 and
                        // 90 redirect to floor 10. The trial is used up either way. The car is
                        // sent by the branches below, and lantai 10 skips the second trial.
                        if (MainScript.bolehmasukcobaan == true && lantai == 1)
                        {
                            int acak = Random.Range(0, 100);
                            Debug.Log("cobaan 1");
                            if (acak < 10)
                            {
                                stoppoint = 0.08f;
                                Debug.Log("ritual gagal");
                            }
                            else
                            {
                                stoppoint = 17.400f;
                                lantai = 10;
                                Debug.Log("ke otherworld");
                            }

                            MainScript.bolehmasukcobaan = false;
                        }


                        if (MainScript.bolehmasukcobaan2 == true && lantai == 1 && MainScript.forcestop == false)
                         {
                         // Second trial: Range(0, 15) gives 0..14. Values 0-1 send the car to
                         // floor 1 and values 2-5 redirect it to floor 10 with forcestop set; both
                         // end the trial. Values 6-14 make no call and leave the trial armed for
                         // the next floor-1 press.
                         int acak2 = Random.Range(0, 15);
                         Debug.Log("cobaan 2");
                         if (acak2 < 6)
                         {
                            if (acak2 > 1)
                            {
                               stoppoint = 17.400f;
                               Debug.Log("warning");
                               lantai = 10;
                               // With forcestop set, the next floor press reaches the forced-stop
                               // branch instead of moving the car.
                               MainScript.forcestop = true;
                            }
                             lift.GetComponent<elevator>().initialjalan(stoppoint, lantai);
                             MainScript.bolehmasukcobaan2 = false;
                         }
                         }
                         else if (MainScript.forcestop == false)
                         {
                        Debug.Log("jalan normal");
                            lift.GetComponent<elevator>().initialjalan(stoppoint, lantai);
                         }
                        else
                        {
                        Debug.Log("elevator berhasil diberhentikan");
                        lift.GetComponent<elevator>().paksaberhenti();
                        // ritualmanager consumes this flag to clear the sequence; forcestop is
                        // cleared so the following press moves normally.
                        MainScript.elevatorberhasildipaksa = true;
                        MainScript.forcestop = false;
                        }

                        }
                        else if (MainScript.liftsibuk == false && MainScript.tahantomboltutuputknpclantai5 == false)
                        {
                        lift.GetComponent<elevator>().tombolbukatutup(passinput);
                        }
                        lanjut = false;
                 hitung = 0;
                
            }
        }
    }
}
