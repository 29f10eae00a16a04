using UnityEngine;
using UnityEngine.AI;
public class PlayerMove : MonoBehaviour
{

    /// <summary>
    /// ini script untuk menggerakan player berdasarkan stop pointnya, jadi masukkan stoppoint 
    /// ke dalam collsion dan player sesuai masing-masing lokasinya, lantai 1-2 dan kanan kiri berbeda
    /// arti dari hitung adalah frame/delay yang digunakan pada saat gerakan mulai berjalan, ini
    /// dimunculkan agar animasi dari dialog berjalan dulu baru player berjalan dan selama dialog berjalan
    /// player tidak bisa di gerakan, agar player ini random maka data test untuk setiap frame harus
    /// agak melebihi (40) dan konfirmasi tombol vr dan stop ada di script terpisah
    /// </summary>

    public NavMeshAgent player;
    public GameObject tujuan;

    // Start is called before the first frame update
    private bool lanjut;
    /// <summary>
    /// Counts frames, not seconds, so the delay depends on frame rate: 40 frames is about 0.44 s at
    /// 90 fps.
    /// </summary>
    private float hitung;
    void Start()
    {
        
    }

    public void konfirmasitombolvr()
    {
        // adanahanpindah works as a shared lock. Presses are ignored until stop() or a stop point
        // clears it.
        if (MainScript.adanahanpindah == false)
        {
            MainScript.adanahanpindah = true;
            lanjut = true;
        }
    }

    public void stop()
    {
        lanjut = false;
        MainScript.adanahanpindah = false;
        hitung = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (lanjut == true)
        {
            hitung += 1;

            // Exact match; hitung starts again from 0 once the destination is set, so a
            // confirmation after a stop point has freed the lock counts to 40 anew.
            if (hitung == 40)
            {
               
                player.SetDestination(tujuan.transform.position);
                lanjut = false;
                hitung = 0;
            }

           
            
        }

    }
}
