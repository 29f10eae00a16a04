/*
 * Debug key handler, polled every frame. Holding S logs each MainScript flag that is true and each
 * counter that is nonzero. Q through L request floors 1 to 11 on the right lift, and X and C force
 * the ritual flags and the win flag.
 */
using UnityEngine;

public class gamemaster : MonoBehaviour
{
	
	public GameObject liftkiri;

	
	public GameObject liftkanan;

	
	public GameObject player;

	
	public GameObject posobjtarget;

	
	private void start()
	{
	}

	
	private void Update()
	{
		// Only non-default values are logged, so a quiet console while S is held means every
		// listed flag is false and every listed counter is zero.
		if (Input.GetKey(KeyCode.S))
		{
			if (MainScript.adanahanpindah)
			{
				Debug.Log(MainScript.adanahanpindah);
			}
			if (MainScript.liftsibuk)
			{
				Debug.Log(MainScript.liftsibuk);
			}
			if (MainScript.tahan)
			{
				Debug.Log(MainScript.tahan);
			}
			if (MainScript.playerdidalamlift)
			{
				Debug.Log(MainScript.playerdidalamlift);
			}
			if (MainScript.ritualberhasil)
			{
				Debug.Log(MainScript.ritualberhasil);
			}
			if (MainScript.ritualberlanjut)
			{
				Debug.Log(MainScript.ritualberlanjut);
			}
			if (MainScript.passutkambilnilai)
			{
				Debug.Log(MainScript.passutkambilnilai);
			}
			if (MainScript.pakaikiri)
			{
				Debug.Log(MainScript.pakaikiri);
			}
			if (MainScript.pakaikanan)
			{
				Debug.Log(MainScript.pakaikanan);
			}
			if (MainScript.berhasildengankanan)
			{
				Debug.Log(MainScript.berhasildengankanan);
			}
			if (MainScript.berhasildengankiri)
			{
				Debug.Log(MainScript.berhasildengankiri);
			}
			if (MainScript.tahantomboltutuputknpclantai5)
			{
				Debug.Log(MainScript.tahantomboltutuputknpclantai5);
			}
			if (MainScript.bolehbatalritual)
			{
				Debug.Log(MainScript.bolehbatalritual);
			}
			if (MainScript.bolehmasukcobaan)
			{
				Debug.Log(MainScript.bolehmasukcobaan);
			}
			if (MainScript.bolehmasukcobaan2)
			{
				Debug.Log(MainScript.bolehmasukcobaan2);
			}
			if (MainScript.bolehpulang)
			{
				Debug.Log(MainScript.bolehpulang);
			}
			if (MainScript.playergagal)
			{
				Debug.Log(MainScript.playergagal);
			}
			if (MainScript.forcestop)
			{
				Debug.Log(MainScript.forcestop);
			}
			if (MainScript.jeda)
			{
				Debug.Log(MainScript.jeda);
			}
			if (MainScript.elevatorberhasildipaksa)
			{
				Debug.Log(MainScript.elevatorberhasildipaksa);
			}
			if (MainScript.bolehhadap)
			{
				Debug.Log(MainScript.bolehhadap);
			}
			if (MainScript.permainanselesai)
			{
				Debug.Log(MainScript.permainanselesai);
			}
			if (MainScript.jmlhvisitedkiri != 0)
			{
				Debug.Log(MainScript.jmlhvisitedkiri);
			}
			if (MainScript.jmlhvisitedkanan != 0)
			{
				Debug.Log(MainScript.jmlhvisitedkanan);
			}
			if (MainScript.eventnumber != 0)
			{
				Debug.Log(MainScript.eventnumber);
			}
			if (MainScript.kalah)
			{
				Debug.Log(MainScript.kalah);
			}
			if (MainScript.proteksinpclift)
			{
				Debug.Log(MainScript.proteksinpclift);
			}
			if (MainScript.menang)
			{
				Debug.Log(MainScript.menang);
			}
		}
		// GetKey is true on every frame the key is held. Holding W calls initialjalan(2.005f, 2)
		// each frame: the first call queues the move, and every later call finds 2.005 equal to
		// the last queued stop, so it asks the lift to reopen its door instead of queuing again.
		if (Input.GetKey(KeyCode.Q))
		{
			// Each key pairs a fixed target Y with a floor number. The Y values rise with the
			// floor number, and initialjalan derives the direction from their order.
			this.liftkanan.GetComponent<elevator>().initialjalan(0.08f, 1);
		}
		if (Input.GetKey(KeyCode.W))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(2.005f, 2);
		}
		if (Input.GetKey(KeyCode.E))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(3.929f, 3);
		}
		if (Input.GetKey(KeyCode.R))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(5.854f, 4);
		}
		if (Input.GetKey(KeyCode.T))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(7.778f, 5);
		}
		if (Input.GetKey(KeyCode.Y))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(9.698f, 6);
		}
		if (Input.GetKey(KeyCode.U))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(11.625f, 7);
		}
		if (Input.GetKey(KeyCode.I))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(13.545f, 8);
		}
		if (Input.GetKey(KeyCode.O))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(15.475f, 9);
		}
		if (Input.GetKey(KeyCode.P))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(17.4f, 10);
		}
		if (Input.GetKey(KeyCode.L))
		{
			this.liftkanan.GetComponent<elevator>().initialjalan(19.325f, 11);
		}
		// Sets both ritual flags directly, with no other condition.
		if (Input.GetKey(KeyCode.X))
		{
			MainScript.ritualberhasil = true;
			MainScript.bolehbatalritual = true;
		}
		// Sets the win flag directly.
		if (Input.GetKey(KeyCode.C))
		{
			MainScript.menang = true;
		}
	}
}
