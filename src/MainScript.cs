/*
 * Game state lives in static fields so every script shares one copy without needing a MainScript
 * instance; they start false, 0 or null.
 */
using UnityEngine;


public class MainScript : MonoBehaviour
{
    /// <summary>
    /// ini script utama untuk berbagi variable antar class
    /// </summary>
    
    public static bool adanahanpindah;
    public static bool liftsibuk;
    public static bool tahan;
    public static bool playerdidalamlift;
    public static bool ritualberhasil;
    public static bool ritualberlanjut;     
    public static bool passutkambilnilai;
    public static bool pakaikiri;
    public static bool pakaikanan;
    public static bool berhasildengankanan;
    public static bool berhasildengankiri;
    public static bool tahantomboltutuputknpclantai5;
    public static bool bolehbatalritual;
    public static bool bolehmasukcobaan;
    public static bool bolehmasukcobaan2;
    public static bool bolehpulang;
    public static bool playergagal;
    public static bool forcestop;
    public static bool jeda;
    public static bool elevatorberhasildipaksa;
    public static bool bolehhadap;
    public static bool permainanselesai;
    public static bool kalah;
    public static bool proteksinpclift;
    public static bool menang;
    public static bool elevatorselesaidipaksa;
    

    public static int posliftkanan;
    public static int posliftkiri;
    public static int jmlhvisitedkiri;
    public static int jmlhvisitedkanan;
    /// <summary>
    /// Collisionevent sets 1 or 2 at named stop points and resets it to 0 when the player exits any
    /// of its triggers during a successful ritual.
    /// </summary>
    public static int eventnumber;
    public static int[] visitedliftkiri;
    public static int[] visitedliftkanan;
   
}
