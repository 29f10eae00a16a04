/*
 * Runs the elevator ritual. It sets target floor sequences, builds a string of the floors the
 * player actually stops at, and checks that string each frame for progress, failure, success or
 * return. Start places kombinasiobj on a random floor of one of two shafts and builds a random
 * return sequence. Update appends one floor whenever panelelevatormanager raises
 * MainScript.passutkambilnilai, then compares the result with kombinasipre, kombinasi,
 * kombinasigagal, kombinasiprepulang and kombinasipulang. ulangikombinasi clears the arrays,
 * counters and string after a sequence completes or whenever the player is not in a car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class ritualmanager : MonoBehaviour
{
    /// <summary>
    /// One-shot guard so the first NPC encounter, and the pause on reaching the return prefix, fire
    /// once per sequence; ulangikombinasi resets it.
    /// </summary>
    bool sekali = false;
	bool NPCtahan = false;
	/// <summary>
	/// Keeps the playergagal teardown in Update to a single run.
	/// </summary>
	bool utkplayergagal = false;

    /// <summary>
    /// Every target string ends in a space because each appended floor is formatted with "## ",
    /// which puts a space after the number.
    /// </summary>
    string kombinasi;
	string kombinasipulang;
    string kombinasipre;
    string kombinasigagal;
	string kombinasiprepulang;
    /// <summary>
    /// The built sequence; for example, stops at 5, 2 and 8 give "5 2 8 ".
    /// </summary>
    string kombinasidarimainscript;
	public NavMeshAgent npc;
	public GameObject NPClantai5;
	public GameObject tombol1;
	public GameObject tombol1kiri;
	public GameObject stopkekiri;
	public GameObject stopkekanan;
	public GameObject tombolelevatorkiri;
	public GameObject tombolelevatorkanan;
	public GameObject pertanyaankeluarkanan;
	public GameObject pertanyaankeluarkiri;
    public TextMeshPro kbpulang;
	public GameObject kumpulanobj;
    public GameObject kombinasiobj;
    public GameObject cross;

    

	// Use this for initialization
	void Start () {
		kumpulanobj.SetActive(true);
        int acak = 0;
        // The integer Random.Range excludes its upper bound, so acak is 1..18. Values 1-10 are
        // floors on the first shaft, and 11-18 map to floors 1-8 on the second.
        acak = Random.Range(1, 19);

        if (acak < 11)
        {
            // Height rises 1.925 per floor from -0.745; for example, acak 3 gives -0.745 + 5.775 =
            // 5.03.
            kombinasiobj.transform.position = new Vector3(14.788f, -0.745f + (1.925f * acak), 11.95f);
            kombinasiobj.transform.localEulerAngles = new Vector3(90, 29, 0);
        }
        else
        {
            // For example, acak 12 gives step 2, so the height is -0.745 + 3.85 = 3.105.
            kombinasiobj.transform.position = new Vector3(-16.131f, -0.745f + (1.925f * (acak - 10)), 11.95f);
            kombinasiobj.transform.localEulerAngles = new Vector3(90, 307.2f, 0);
        }

        //random
        int i = 0;
		string text = string.Empty;
        // Indexed by floor number; 1 means the floor is already taken or excluded.
        int[] posisilibur = new int[11];

        posisilibur[5] = 1; //karena lantai 5 sudah di lewati
        posisilibur[1] = 1; //gak mungkin 1 juga

		// Draws three distinct floors. Random.Range(1, 10) gives 1..9, and 1 and 5 are pre-marked,
		// which leaves seven candidates. A collision simply redraws, and the loop always ends
		// because at most three of the seven are taken.
		for (i = 0; i < 3; i++) {
            int posisi = 0;
            bool loloscript = false;
            while (loloscript == false) {
                posisi = Random.Range(1, 10);
                if(posisilibur[posisi] == 0){
                    posisilibur[posisi] = 1;
                    loloscript = true;
                }
            }
            text = text + posisi +" ";
		}
        // The return prefix always ends with 5, for example "3 7 2 5 ".
        text = text + 5 +" ";
        MainScript.visitedliftkanan = new int[10];
        MainScript.visitedliftkiri = new int[10];

    
		kombinasi = "5 2 8 5 10 ";
		kombinasipre = "5 2 8 5 ";
		kombinasigagal = "5 2 8 5 1 ";
		kombinasiprepulang = text;
		kbpulang.SetText(kombinasiprepulang);
		// The full return sequence is the prefix followed by floor 1, for example "3 7 2 5 1 ".
		kombinasipulang = text + 1 +" ";

	}
	
	// Update is called once per frame
	void Update () {

        // A new coroutine starts on every frame that kalah stays true; each one loads scene index
        // 2 after two seconds.
        if (MainScript.kalah)
        {
            StartCoroutine(jumpscare());
        }

        if (MainScript.passutkambilnilai) //saat passutkambilnilai aktif maka akan diinput untuk menjadi passcode dari kombinasi
         {
			// Reads the right array after a success made with the right car, or while the right
			// car is in use and no left-car success exists.
			if (MainScript.berhasildengankanan) {
				// The custom format "## " prints the digits followed by a space. Value 0 prints no
				// digits, so an unwritten slot adds only a space.
				kombinasidarimainscript = kombinasidarimainscript + MainScript.visitedliftkanan [MainScript.jmlhvisitedkanan].ToString ("## ");
				MainScript.jmlhvisitedkanan++;
			} else if (MainScript.pakaikanan == true && MainScript.berhasildengankiri == false) {
				kombinasidarimainscript = kombinasidarimainscript + MainScript.visitedliftkanan [MainScript.jmlhvisitedkanan].ToString ("## ");
				MainScript.jmlhvisitedkanan++;
			}
				
			if (MainScript.berhasildengankiri) {
				kombinasidarimainscript = kombinasidarimainscript + MainScript.visitedliftkiri [MainScript.jmlhvisitedkiri].ToString ("## ");
				MainScript.jmlhvisitedkiri++;
			} else if (MainScript.pakaikiri == true && MainScript.berhasildengankanan == false) {
				kombinasidarimainscript = kombinasidarimainscript + MainScript.visitedliftkiri [MainScript.jmlhvisitedkiri].ToString ("## ");
				MainScript.jmlhvisitedkiri++;
			}
			// The arrays hold 10 floors. A longer stay can match no code, so its last slot is
			// reused until the sequence is cleared.
			if (MainScript.jmlhvisitedkanan == MainScript.visitedliftkanan.Length) MainScript.jmlhvisitedkanan--;
			if (MainScript.jmlhvisitedkiri == MainScript.visitedliftkiri.Length) MainScript.jmlhvisitedkiri--;
        
            // Consumed here, so each raise appends exactly one floor per car branch.
            MainScript.passutkambilnilai = false;
        }



		// Phase one runs only before success and before the game ends. Outside a car
		// (ritualberlanjut false) the sequence is cleared on every frame.
		if(MainScript.ritualberhasil == false && MainScript.permainanselesai == false)
        {
			if (MainScript.ritualberlanjut == true) {
				// On first reaching "5 2 8 5 ", the NPC is placed beside the car in use and walks
				// to that car's stop point. The player's NavMeshAgent is turned off, jeda is set,
				// and bolehmasukcobaan arms the first trial in tombolelevator.
				if (kombinasidarimainscript == kombinasipre && sekali == false) {

					//NPC pertama ketemu
					GameObject tujuannpc = stopkekanan;
					
					if (MainScript.pakaikiri == true) {
						NPClantai5.transform.position = new Vector3 (11.301f, NPClantai5.transform.position.y, -8.75f);
						tujuannpc = stopkekiri;
					}
					
					// If both car flags are set, the right-side placement wins because it runs
					// second.
					if (MainScript.pakaikanan == true) {
						NPClantai5.transform.position = new Vector3 (11.301f, NPClantai5.transform.position.y, -10.63f);
						tujuannpc = stopkekanan;
					}
					GameObject.Find("player").GetComponent<NavMeshAgent> ().enabled = false;
					NPClantai5.SetActive (true);
					npc.SetDestination (tujuannpc.transform.position);
                    MainScript.jeda = true;

                    sekali = true;
					MainScript.bolehmasukcobaan = true;
				}
				// "5 2 8 5 10 " completes the ritual. It shows kombinasiobj and cross, records
				// which car succeeded, and opens phase two through bolehbatalritual.
				if (kombinasidarimainscript == kombinasi) {
					MainScript.ritualberhasil = true;
					kombinasiobj.SetActive(true);
					if (MainScript.pakaikiri == true)
						MainScript.berhasildengankiri = true;
					
					if (MainScript.pakaikanan == true)
						MainScript.berhasildengankanan = true;
					cross.SetActive (true);
					MainScript.bolehbatalritual = true;
					ulangikombinasi();
				}
				// "5 2 8 5 1 " ends the game; coundowngagal sets playergagal 15 seconds later.
				if (kombinasidarimainscript == kombinasigagal) {
					MainScript.menang = true;
					MainScript.permainanselesai = true;
					StartCoroutine(coundowngagal());
					ulangikombinasi();
				}
			} else {
				ulangikombinasi ();
			}
        }
        
		// Phase two, after success: tracks forced stops and the return sequence until the game
		// ends.
		if(MainScript.bolehbatalritual == true && MainScript.permainanselesai == false)
        {
			if (MainScript.ritualberlanjut == true) {

				// tombolelevator sets elevatorberhasildipaksa after a forced stop. This clears the
				// sequence and raises elevatorselesaidipaksa, so panelelevatormanager does not
				// record the next arrival.
				if (MainScript.elevatorberhasildipaksa) {
					ulangikombinasi ();
					Debug.Log ("berhasil dipaksa berhenti");
					MainScript.elevatorberhasildipaksa = false;
					MainScript.elevatorselesaidipaksa = true;
					kombinasidarimainscript = string.Empty;
				}

				// Reaching the return prefix moves the player from the first trial to the second
				// (bolehmasukcobaan2).
				if (kombinasidarimainscript == kombinasiprepulang) {
					MainScript.bolehmasukcobaan = false;
					MainScript.bolehmasukcobaan2 = true; //bisa masuk ke program cobaan-2
					if(sekali == false)
					{
						MainScript.jeda = true;
						sekali = true;
					}

					Debug.Log ("sudah selesai masukan kombinasi");
				}
				if (kombinasidarimainscript == kombinasipulang) {
					int throw_random = 0;
					// Range(0, 10) gives 0..9, so values 0-4 (half the outcomes) complete the
					// return. Either way the sequence is reset.
					throw_random = Random.Range (0, 10);
					if (throw_random < 5) {
						MainScript.bolehbatalritual = false;
						MainScript.ritualberhasil = false;
						MainScript.menang = true;
						cross.SetActive (false);

						Debug.Log ("sudah pulang");
					} else {
						Debug.Log ("belum kembali");
					}
					ulangikombinasi ();
				}
				// Repeating the success sequence in phase two only resets it and shows the tombol1
				// buttons again.
				if (kombinasidarimainscript == kombinasi) {
					ulangikombinasi ();
					tombol1.SetActive (true);
					tombol1kiri.SetActive (true);
				}
            }
            else
            {
				ulangikombinasi ();
            }
        }

		if (MainScript.playergagal == true && utkplayergagal == false) {
			pertanyaankeluarkiri.SetActive (false);	
			pertanyaankeluarkanan.SetActive (false);
			tombolelevatorkiri.SetActive (false);	
			tombolelevatorkanan.SetActive (false);
			// GameObject.Find only returns active objects, so once these are deactivated a second
			// run could not find them; utkplayergagal keeps this block to one run.
			GameObject.Find ("Spotlightliftkoridor").SetActive (false);
			GameObject.Find ("lampuliftkiri").SetActive (false);
			GameObject.Find ("lampuliftkanan").SetActive (false);
			MainScript.eventnumber = 4;
			utkplayergagal = true;
		}
		
	}

    /// <summary>
    /// Replaces both arrays with fresh 10-slot arrays and zeroes the counters, so recording
    /// restarts at index 0.
    /// </summary>
    private void ulangikombinasi()
    {
		MainScript.visitedliftkanan = new int[10];
		MainScript.visitedliftkiri = new int[10];
        kombinasidarimainscript = string.Empty;
        MainScript.jmlhvisitedkanan = 0;
        MainScript.jmlhvisitedkiri = 0;
        sekali = false;
    }

	IEnumerator coundowngagal(){
		yield return new WaitForSeconds (15);
		tombolelevatorkiri.SetActive (false);	
		tombolelevatorkanan.SetActive (false);
		MainScript.playergagal = true;
	}

    IEnumerator jumpscare()
    {
        yield return new WaitForSeconds(2);    
        SceneManager.LoadScene(2);
    }
}
