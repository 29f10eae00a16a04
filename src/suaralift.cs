/*
 * Chains two sounds. liftjalansuara raises a flag that Update turns into a single play of mulai.
 * Once mulai has stopped, the jalan source is enabled. stopliftjalansuara disables jalan and ends
 * the chain.
 */
using UnityEngine;

public class suaralift : MonoBehaviour
{

    bool bolehmulai, bolehlanjut;
    public AudioSource mulai,jalan;

    // Update is called once per frame
    void Update()
    {
		if(bolehmulai == true)
        {
            bolehmulai = false;
            mulai.Play();
            bolehlanjut = true;
        }

        if(bolehlanjut == true && !mulai.isPlaying)
        {
            jalan.enabled = true;
        }

  
    }

    public void liftjalansuara()
    {
        bolehmulai = true;
    }

	public void stopliftjalansuara()
	{
        jalan.enabled = false;
        bolehlanjut = false;
	}


}
