/*
 * Main-menu controller. Start resets the shared MainScript state, and public methods quit, reload
 * scene 0, open the privacy page, or start a game. mulaipermainan removes the banner through the
 * untukiklan component on the object named "Canvas menu", then loads the chosen scene
 * asynchronously while a coroutine drives the loading slider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tombolmenuscript : MonoBehaviour
{
    [SerializeField] private GameObject kanvasloading;
    [SerializeField] private Slider sliderloading;

	// Use this for initialization
	void Start () {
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

    public void keluar()
    {
        Application.Quit();
    }

    public void menu()
    {
        SceneManager.LoadScene(0);
    }

	public void klikprivacy()
	{
        Application.OpenURL("https://privacy.example/vr-horror-game-privacy.html");
	}

    public void mulaipermainan(int jenispermainan)
    {
        // Found by exact object name; the banner is removed before the scene load starts.
        GameObject.Find("Canvas menu").GetComponent<untukiklan>().hilangkaniklan();
        StartCoroutine(loadscene(jenispermainan));
    }


    private System.Collections.IEnumerator loadscene(int jenis)
    {
        kanvasloading.SetActive(true);
        // jenis is used directly as a build index.
        var operation = SceneManager.LoadSceneAsync(jenis);

        while (!operation.isDone)
        {
            // Unity's async load reports progress up to 0.9 before activation, so dividing by 0.9
            // maps that range to 0..1. For example, 0.45 becomes 0.5, and Clamp01 caps anything
            // above 1.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            sliderloading.value = progress;
            yield return null;
        }
    }
}
