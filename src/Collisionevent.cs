using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;


/// <summary>
/// Behaviour is chosen by this GameObject's exact name, so renaming a stop point silently disables
/// its branch.
/// </summary>
public class Collisionevent : MonoBehaviour

{

    
    /// <summary>
    /// ini buat collider untuk mendeteksi perjalanan player selama ritual berlangsung
    /// yangdidisable dan yangdienable adalah stop point arraow ucapan yang nantinya 
    /// nendukung perjalanan player
    /// arrow ucapan pertanyaan yang mengandung dilemma ada disini karena ada beberapakeadaan
    /// di mana player didalam lift terus ritual terus dilemma dalam game1st floor keluar
    /// sehingga harus di disable terlebih dahulu kalau tidak dia akan selalu muncul di setiap floor
    /// </summary>
    
    
    
    public GameObject yangdidisable;
    public GameObject yangdienable;

   
    


    private void OnTriggerEnter(Collider other)
    {

        // Stop-point events run only while ritualberhasil is true.
        if (other.tag == "Player" && MainScript.ritualberhasil == true) {
            if (this.name == "stop point 4-1 utk event juga")
            {
                MainScript.eventnumber = 1;
                yangdidisable.SetActive(false);
            }

            if (this.name == "stop point 4-11 utk event juga")
            {
                yangdienable.SetActive(true);  
                yangdidisable.SetActive(false);
            }

            if (this.name == "stop point 5-11 utk event juga")
            {
                yangdienable.SetActive(false);
                yangdidisable.SetActive(false);
                MainScript.eventnumber = 2;

            }
        }

        // Independent of ritualberhasil: only menang and this name decide. It loads build index 3.
        if (other.tag == "Player" && MainScript.menang == true && this.name == "liftlobycolider")
        {
            Debug.Log("berhasil keluar dari ritual gagal");
            SceneManager.LoadScene(3);
        }

    }
        
        
        

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" && MainScript.ritualberhasil == true)

        {
            if (this.name == "stop point 1-1 utk event juga")
            {
                yangdidisable.SetActive(true);
            }
            // Leaving any stop point with this script clears eventnumber, so the event value lasts
            // only while inside.
            MainScript.eventnumber = 0;
          
        }

    }
}
