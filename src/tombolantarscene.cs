/*
 * Scene-switch button. A confirm call starts a frame counter, and the scene chosen by pil loads
 * after 40 Update frames unless stop cancels first. Start resets the shared MainScript state to
 * starting values. The MainScript.adanahanpindah flag stops a second button from starting while
 * one countdown runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tombolantarscene : MonoBehaviour
{

    private bool lanjut;
    /// <summary>
    /// Counts Update frames, not seconds, so the delay depends on frame rate; for example, 40
    /// frames at 72 fps is about 0.56 s.
    /// </summary>
    private float hitung;
    public int pil;

    // Use this for initialization
    void Start()
    {
        MainScript.menang = false;
        MainScript.proteksinpclift = false;
        MainScript.visitedliftkanan = new int[10];
        MainScript.visitedliftkiri = new int[10];
        MainScript.adanahanpindah = false;
        MainScript.liftsibuk = false;
        MainScript.tahan = false;
        MainScript.playerdidalamlift = false;
        MainScript.ritualberhasil = false;
        MainScript.ritualberlanjut = false;
        MainScript.passutkambilnilai = false;
        MainScript.pakaikiri = false;
        MainScript.pakaikanan = false;
        MainScript.berhasildengankanan = false;
        MainScript.berhasildengankiri = false;
        MainScript.tahantomboltutuputknpclantai5 = false;
        MainScript.bolehbatalritual = false;
        MainScript.bolehmasukcobaan = false;
        MainScript.bolehmasukcobaan2 = false;
        MainScript.bolehpulang = false;
        MainScript.playergagal = false;
        MainScript.forcestop = false;
        MainScript.jeda = false;
        MainScript.elevatorberhasildipaksa = false;
        MainScript.bolehhadap = false;
        MainScript.permainanselesai = false;
        MainScript.posliftkanan = 0;
        MainScript.posliftkiri = 0;
        MainScript.jmlhvisitedkiri = 0;
        MainScript.jmlhvisitedkanan = 0;
        MainScript.eventnumber = 0;
        MainScript.kalah = false;
        MainScript.menang = false;
        MainScript.elevatorselesaidipaksa = false;
}

    public void konfirmasitombolvr()
    {
        // Only the first button to confirm claims the shared lock; later confirms are ignored
        // until stop clears it.
        if (MainScript.adanahanpindah == false)
        {
            MainScript.adanahanpindah = true;
            lanjut = true;
        }
    }

    public void stop()
    {
        // Clears the shared lock unconditionally and restarts the frame count.
        lanjut = false;
        MainScript.adanahanpindah = false;
        hitung = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(lanjut == true)
        {
            hitung++;
            // Fires once at exactly 40 because lanjut is cleared here. hitung is not reset, and
            // adanahanpindah stays set until stop runs.
            if(hitung == 40)
            {
            lanjut = false;
                // pil 1 loads build index 0, pil 2 loads index 1, and pil 1954 loads index 4; any
                // other value loads nothing.
                switch (pil)
                {
                    case 1:
                        SceneManager.LoadScene(0);
                        break;
                    case 2:
                        SceneManager.LoadScene(1);
                        break;
                    case 1954:
                        SceneManager.LoadScene(4);
                        break;

                    default:
                        break;
                }
            }
        }
    }
}
