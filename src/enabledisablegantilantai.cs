/*
 * Acts as a trigger volume for one floor. When the player is inside, it hides every floor's
 * ventilasi object and the lobby, then shows only the one for lantaiplayersekarang, or a lobby for
 * other values. bolehswitch makes this switch happen once per stay, and it is rearmed on exit.
 */
using UnityEngine;

public class enabledisablegantilantai : MonoBehaviour
{
	
	public GameObject ventilasi1;

	
	public GameObject ventilasi2;

	
	public GameObject ventilasi3;

	
	public GameObject ventilasi4;

	
	public GameObject ventilasi5;

	
	public GameObject ventilasi6;

	
	public GameObject ventilasi7;

	
	public GameObject ventilasi8;

	
	public GameObject ventilasi9;

	
	public GameObject ventilasi10;

	
	public GameObject ventilasi11;

	
	private GameObject loby;

	
	private GameObject hitamloby;

	
	public int lantaiplayersekarang;

	
	private bool bolehswitch;

	
	private bool playerisoverlapping;

	
	private void Start()
	{
		this.bolehswitch = true;
		// GameObject.Find returns only active objects, so both of these must be active when Start
		// runs.
		this.hitamloby = GameObject.Find("hitamloby");
		this.loby = GameObject.Find("paket loby");
	}

	
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			MainScript.adanahanpindah = false;
			this.playerisoverlapping = true;
		}
	}

	
	private void OnTriggerExit(Collider other)
	{
		// Rearmed when any collider exits, not only the player.
		this.bolehswitch = true;
		if (other.tag == "Player")
		{
			this.playerisoverlapping = false;
		}
	}

	
	private void Update()
	{
		// Runs once per entry, because bolehswitch is cleared at the end and only OnTriggerExit
		// sets it again.
		if (this.playerisoverlapping && this.bolehswitch)
		{
			this.ventilasi1.SetActive(false);
			this.ventilasi2.SetActive(false);
			this.ventilasi3.SetActive(false);
			this.ventilasi4.SetActive(false);
			this.ventilasi5.SetActive(false);
			this.ventilasi6.SetActive(false);
			this.ventilasi7.SetActive(false);
			this.ventilasi8.SetActive(false);
			this.ventilasi9.SetActive(false);
			this.ventilasi10.SetActive(false);
			this.ventilasi11.SetActive(false);
			this.loby.SetActive(false);
			switch (this.lantaiplayersekarang)
			{
			case 1:
				this.ventilasi1.SetActive(true);
				break;
			case 2:
				this.ventilasi2.SetActive(true);
				break;
			case 3:
				this.ventilasi3.SetActive(true);
				break;
			case 4:
				this.ventilasi4.SetActive(true);
				break;
			case 5:
				this.ventilasi5.SetActive(true);
				break;
			case 6:
				this.ventilasi6.SetActive(true);
				break;
			case 7:
				this.ventilasi7.SetActive(true);
				break;
			case 8:
				this.ventilasi8.SetActive(true);
				break;
			case 9:
				this.ventilasi9.SetActive(true);
				break;
			case 10:
				this.ventilasi10.SetActive(true);
				break;
			case 11:
				this.ventilasi11.SetActive(true);
				break;
			// Values outside 1 to 11 pick the lobby. After a failure the dark lobby is shown
			// instead, and nothing here ever hides it again.
			default:
				if (!MainScript.playergagal)
				{
					this.loby.SetActive(true);
				}
				else
				{
					this.hitamloby.SetActive(true);
				}
				break;
			}
			this.bolehswitch = false;
		}
	}
}
