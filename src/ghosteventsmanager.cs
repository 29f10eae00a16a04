/*
 * Drives scripted scares from camera depth. Each frame it reads the z of WorldToViewportPoint,
 * which is the distance in front of the player camera, for NPC5, crosslantai1 and k1147, and it
 * starts events when thresholds are crossed. MainScript.eventnumber picks the active event.
 * Coroutines time the stages and hand control back through private flags such as tahanss,
 * tungguplayerlihathantukamar and playerbolehkabur. Several paths end by setting MainScript.kalah.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class ghosteventsmanager : MonoBehaviour
{
	
	private Camera cam;

	
	public GameObject npcnormal;

	
	public GameObject suarateriak;

	
	public GameObject matanpc;

	
	public GameObject crosslantai1;

	
	public GameObject ghost1;

	
	public GameObject pertanyaanlantai1;

	
	public GameObject tombolkeatas;

	
	public GameObject NPC5;

	
	public GameObject k1147;

	
	public GameObject suarakamar;

	
	/// <summary>
	/// Counts, in steps of 0.1, how long NPC5 stays more than 0.5 ahead of the camera while the
	/// player is in the lift.
	/// </summary>
	private float hitungpandang;

	
	private int jmlss;

	
	private Vector3 viewnpc5;

	
	/// <summary>
	/// Starts true so shadowsteps cannot run before event 1 clears it.
	/// </summary>
	private bool tahanss;

	
	private bool mulaievent1;

	
	private bool eventlift;

	
	private bool eventkamar;

	
	private bool tungguplayerlihathantukamar;

	
	private bool bolehrotate;

	
	private bool tahap2kamar;

	
	private bool playerbolehkabur;

	
	private bool penahansuara;

	
	private void Start()
	{
		this.cam = GameObject.Find("Camera player").GetComponent<Camera>();
		this.tahanss = true;
	}

	
	private void Update()
	{
		if (MainScript.bolehhadap)
		{
			this.NPC5.GetComponent<NavMeshAgent>().enabled = false;
			// viewnpc5 is refreshed only here, so the later checks reuse its last value while
			// bolehhadap is false.
			this.viewnpc5 = this.cam.WorldToViewportPoint(this.NPC5.transform.position);
			Vector3 arahplayer = GameObject.Find("player").transform.position - this.NPC5.transform.position;
			arahplayer.y = 0f;
			Quaternion rotasihadap = Quaternion.LookRotation(arahplayer);
			// A z below 0.5 covers NPC5 being behind the camera or within 0.5 in front of it; only
			// then does NPC5 swap models and turn toward the player.
			if (this.viewnpc5.z < 0.5f)
			{
				this.npcnormal.SetActive(false);
				this.matanpc.SetActive(true);
				if (MainScript.pakaikanan)
				{
					this.NPC5.transform.parent = GameObject.Find("paketliftkanan").transform;
					this.NPC5.transform.rotation = Quaternion.Lerp(this.NPC5.transform.rotation, rotasihadap, Time.deltaTime * 5f);
				}
				if (MainScript.pakaikiri)
				{
					this.NPC5.transform.parent = GameObject.Find("paketliftkiri").transform;
					this.NPC5.transform.rotation = Quaternion.Lerp(this.NPC5.transform.rotation, rotasihadap, Time.deltaTime * 5f);
				}
				MainScript.proteksinpclift = true;
			}
		}
		if (MainScript.eventnumber == 1 && this.cam.WorldToViewportPoint(this.crosslantai1.transform.position).z > 15f && !this.mulaievent1 && MainScript.ritualberhasil)
		{
			this.mulaievent1 = true;
			this.ghost1.SetActive(true);
			this.tahanss = false;
			this.pertanyaanlantai1.SetActive(false);
		}
		if (!this.tahanss)
		{
			// StartCoroutine runs shadowsteps at once up to its first yield, and that part sets
			// tahanss back to true. As a result, only one step starts each time the flag is
			// cleared.
			StartCoroutine(this.shadowsteps());
		}
		if (MainScript.eventnumber == 2)
		{
			if (!this.penahansuara)
			{
				this.suarakamar.SetActive(true);
				this.penahansuara = true;
			}
			Vector3 viewk1147 = this.cam.WorldToViewportPoint(this.k1147.transform.position);
			// The room sequence runs in stages. Depth past 0.4 starts a 6 s timer, then depth
			// under 1.4 starts turning the ghost. Depth past 4 hides it after 2 s, and depth past
			// 0.6 shows it again and sends the player away.
			if (viewk1147.z > 0.4f && !this.eventkamar)
			{
				this.eventkamar = true;
				StartCoroutine(this.hantukamar());
			}
			if (viewk1147.z < 1.4f && this.tungguplayerlihathantukamar)
			{
				this.tungguplayerlihathantukamar = false;
				this.suarakamar.SetActive(false);
				this.bolehrotate = true;
				this.tahap2kamar = true;
			}
			if (this.bolehrotate)
			{
				Vector3 arahplayerkamar = GameObject.Find("player").transform.position - this.k1147.transform.position;
				arahplayerkamar.y = 0f;
				Quaternion rotasihadapkamar = Quaternion.LookRotation(arahplayerkamar);
				this.k1147.transform.rotation = Quaternion.Lerp(this.k1147.transform.rotation, rotasihadapkamar, Time.deltaTime * 5f);
			}
			if (viewk1147.z > 4f && this.tahap2kamar)
			{
				this.tahap2kamar = false;
				StartCoroutine(this.hantuwarp());
			}
			if (viewk1147.z > 0.6f && this.playerbolehkabur)
			{
				this.k1147.SetActive(true);
				this.playerbolehkabur = false;
				StartCoroutine(this.playerkabur());
			}
		}
		if (MainScript.proteksinpclift)
		{
			if (this.viewnpc5.z > 0.5f && MainScript.playerdidalamlift)
			{
				// At 0.1 per frame, the limit of 3 is passed after about 30 consecutive frames;
				// any frame that fails the check resets the count.
				this.hitungpandang += 0.1f;
				if (this.hitungpandang > 3f)
				{
					this.warpnpclift();
				}
			}
			else
			{
				this.hitungpandang = 0f;
			}
		}
		if (MainScript.eventnumber == 4 && this.viewnpc5.z > 0.5f)
		{
			this.warpnpclift();
		}
	}

	
	/// <summary>
	/// Places NPC5 beside the lift in use, but only while the player is inside; event 4 also fixes
	/// its height. MainScript.kalah is set whenever NPC5 ends up active, even if the player is
	/// outside the lift.
	/// </summary>
	private void warpnpclift()
	{
		if (MainScript.playerdidalamlift)
		{
			this.NPC5.SetActive(true);
			if (MainScript.eventnumber == 4)
			{
				if (MainScript.pakaikanan)
				{
					this.NPC5.transform.position = new Vector3(9.730491f, -3.637594f, -8.42462f);
				}
				else
				{
					this.NPC5.transform.position = new Vector3(9.730491f, -3.637594f, -10.949f);
				}
			}
			else if (MainScript.pakaikanan)
			{
				this.NPC5.transform.position = new Vector3(9.730491f, this.NPC5.transform.position.y, -8.42462f);
			}
			else
			{
				this.NPC5.transform.position = new Vector3(9.730491f, this.NPC5.transform.position.y, -10.949f);
			}
			this.suarateriak.SetActive(true);
		}
		if (this.NPC5.activeInHierarchy)
		{
			MainScript.kalah = true;
		}
	}

	
	private IEnumerator playerkabur()
	{
		yield return new WaitForSeconds(1f);
		// Clearing eventnumber stops the room checks in Update; the player is then walked to a
		// fixed point at speed 4.
		MainScript.eventnumber = 0;
		GameObject.Find("player").GetComponent<NavMeshAgent>().speed = 4f;
		GameObject.Find("player").GetComponent<NavMeshAgent>().SetDestination(new Vector3(-15.34004f, 19.6675f, 10.44009f));
	}

	
	private IEnumerator hantuwarp()
	{
		yield return new WaitForSeconds(2f);
		this.k1147.transform.position = new Vector3(-14.647f, 19.204f, -2.723f);
		this.k1147.SetActive(false);
		this.playerbolehkabur = true;
	}

	
	private IEnumerator hantukamar()
	{
		yield return new WaitForSeconds(6f);
		this.tungguplayerlihathantukamar = true;
	}

	
	/// <summary>
	/// Each run moves ghost1 4.5 along -x and to one of three z values, then waits 3 s. jmlss
	/// counts the runs: runs 1 to 5 pick Random.Range(0, 3), which gives 0, 1 or 2, and run 6
	/// always uses 10.408, so six steps move the ghost 27 in total. After run 4, tombolkeatas is
	/// hidden. After run 6 the ghost is hidden if eventnumber is 0; otherwise kalah is set.
	/// </summary>
	private IEnumerator shadowsteps()
	{
		Vector3 posgh1skrg = this.ghost1.transform.position;
		int angkarandom;
		if (this.jmlss < 5)
		{
			angkarandom = Random.Range(0, 3);
		}
		else
		{
			angkarandom = 0;
		}
		float geserkirikanan = 10.408f;
		if (angkarandom == 1)
		{
			geserkirikanan = 10.708f;
		}
		else if (angkarandom == 2)
		{
			geserkirikanan = 10.108f;
		}
		this.jmlss++;
		this.ghost1.transform.position = new Vector3(posgh1skrg.x - 4.5f, posgh1skrg.y, geserkirikanan);
		this.tahanss = true;
		yield return new WaitForSeconds(3f);
		if (this.jmlss < 6)
		{
			if (this.jmlss == 4)
			{
				this.tombolkeatas.SetActive(false);
			}
			this.tahanss = false;
		}
		else if (MainScript.eventnumber != 0)
		{
			MainScript.kalah = true;
		}
		else
		{
			this.ghost1.SetActive(false);
		}
	}
}
