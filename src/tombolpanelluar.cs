/*
 * Hall call button. After a 30-frame confirm hold, it reads both cars' current floors from
 * MainScript.posliftkanan and posliftkiri, which panelelevatormanager keeps up to date. It then
 * sends a car to this button's floor through elevator.initialjalan. A car already at this floor is
 * sent directly; otherwise the nearer car is chosen. That second call happens only while
 * MainScript.tahan is free, which the button then claims while lighting itself.
 */
using UnityEngine;
using TMPro;

public class tombolpanelluar : MonoBehaviour
{
    public GameObject liftkiri;
    public GameObject liftkanan;
    public GameObject tombolnormal;
    public GameObject tombolnyala;
    GameObject liftterpilih;

    private float stoppoint;

    int posliftkanansekarang;
    int posliftkirisekarang;
    int hasilkurangdengankanan;
    int hasilkurangdengankiri;
    bool lanjut;
    public int lantai;
    float hitung;

    void Start()
    {
        // Same floor-to-height table as the in-car panel; lantai values outside 1..11 get the
        // default height.
        switch (lantai)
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

    public void konfirmasitombolvr()
    {
        lanjut = true;
    }

    public void stop()
    {
        
        lanjut = false;
        hitung = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (lanjut == true)
        {
            hitung++;
            if (hitung == 30)
            {
                posliftkanansekarang = MainScript.posliftkanan;
                posliftkirisekarang = MainScript.posliftkiri;
                hasilkurangdengankanan = posliftkanansekarang - lantai;
                hasilkurangdengankiri = posliftkirisekarang - lantai;

                

                // The right car is checked first, so if both cars are at this floor the right one
                // is used.
                if (hasilkurangdengankanan == 0)
                {
                    liftterpilih = liftkanan;
                    liftterpilih.GetComponent<elevator>().initialjalan(stoppoint, lantai);
                }
                else
                if (hasilkurangdengankiri == 0)
                {
                    liftterpilih = liftkiri;
                    liftterpilih.GetComponent<elevator>().initialjalan(stoppoint, lantai);
                }
                    else
                 {

                    // Converts both differences to distances. Example: this floor 3, right car at
                    // 7, left at 1 gives 4 against 2, so the left car is picked.
                    if (hasilkurangdengankanan < 0)
                        hasilkurangdengankanan = hasilkurangdengankanan * -1;
                    
                    if (hasilkurangdengankiri < 0)
                        hasilkurangdengankiri = hasilkurangdengankiri * -1;


                    // On equal distances the right car is chosen.
                    if (hasilkurangdengankanan > hasilkurangdengankiri)
                        liftterpilih = liftkiri;
                    else 
                        liftterpilih = liftkanan;

                    // tahan is claimed here and not released in this class, so later calls of this
                    // kind are skipped while it stays set.
                    if (MainScript.tahan == false)
                    {
                        MainScript.tahan = true;
                        tombolnormal.SetActive(false);
                        tombolnyala.SetActive(true);
                        liftterpilih.GetComponent<elevator>().initialjalan(stoppoint, lantai);
                    }
                }

                lanjut = false;
                hitung = 0;
            }

        }
    }
}
