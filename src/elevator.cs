/*
 * Runs one lift as a queue that is driven frame by frame. initialjalan records each requested stop
 * with a direction and lights its floor button. Update serves the entries in order: it closes the
 * door, moves the lift 0.02 units per frame toward the stop, then opens the door and finishes the
 * entry. The door's motion is a number, waktupintulift, which is stepped by 0.03 per frame and fed
 * to the Animator parameter pospintulift; it rises while closing and falls while opening. An entry
 * starts moving only once the door has fully closed, so the automatic close countdown in Update
 * gates every departure.
 */
using UnityEngine;
using UnityEngine.AI;

public class elevator : MonoBehaviour
{
	
	/// <summary>
	/// Request slots. jumlahantrian is the next free slot, antriansekarang is the entry being
	/// served and antrianyangsudah is the count of finished entries. The last two rise together and
	/// reset together, so they stay equal.
	/// </summary>
	private kelasantrian[] antrian;

	
	private Animator animasi;

	
	public bool tutup;

	
	public GameObject NPC5a;

	
	private int jumlahantrian;

	
	private int antriansekarang;

	
	private int antrianyangsudah;

	
	/// <summary>
	/// One-shot guards for the close sound and the open sound, so each plays once per door movement
	/// instead of on every frame.
	/// </summary>
	private bool suaratutupsiap;

	
	private bool suarabukasiap;

	
	/// <summary>
	/// True once the current entry has done its departure setup; arrival clears it so the next
	/// entry repeats that setup.
	/// </summary>
	private bool sudahpersiapan;

	
	private bool pintutertutup;

	
	/// <summary>
	/// Both door flags are set only by tutuppintulift and bukapintulift. While the door is closing,
	/// pintuterbuka is still true, which keeps Update stepping the close.
	/// </summary>
	private bool pintuterbuka;

	
	/// <summary>
	/// Set by tombolbukatutup(2) to reverse a closing or closed door. While it is true, Update
	/// steps the door open and suspends the close countdown.
	/// </summary>
	private bool bukakembali;

	
	private bool tutupkembali;

	
	/// <summary>
	/// True while a close is in progress; Update will not start a move until it is false and the
	/// door is no longer open.
	/// </summary>
	private bool sedangditutup;

	
	public GameObject pintukoridorl;

	
	public GameObject pintukoridor1;

	
	public GameObject pintukoridor2;

	
	public GameObject pintukoridor3;

	
	public GameObject pintukoridor4;

	
	public GameObject pintukoridor5;

	
	public GameObject pintukoridor6;

	
	public GameObject pintukoridor7;

	
	public GameObject pintukoridor8;

	
	public GameObject pintukoridor9;

	
	public GameObject pintukoridor10;

	
	public GameObject pintukoridor11;

	
	public GameObject pertanyaan;

	
	public GameObject belllift;

	
	public GameObject suarapintulift;

	
	public GameObject suarajalanlift;

	
	public GameObject panahataspanelluar;

	
	public GameObject panahbawahpanelluar;

	
	public GameObject panahatas;

	
	public GameObject panahbawah;

	
	public GameObject dasar1;

	
	public GameObject dasar2;

	
	public GameObject satu1;

	
	public GameObject satu2;

	
	public GameObject dua1;

	
	public GameObject dua2;

	
	public GameObject tiga1;

	
	public GameObject tiga2;

	
	public GameObject empat1;

	
	public GameObject empat2;

	
	public GameObject lima1;

	
	public GameObject lima2;

	
	public GameObject enam1;

	
	public GameObject enam2;

	
	public GameObject tujuh1;

	
	public GameObject tujuh2;

	
	public GameObject delapan1;

	
	public GameObject delapan2;

	
	public GameObject sembilan1;

	
	public GameObject sembilan2;

	
	public GameObject sepuluh1;

	
	public GameObject sepuluh2;

	
	public GameObject sebelas1;

	
	public GameObject sebelas2;

	
	/// <summary>
	/// Y of the most recently queued stop, not the lift's live position. initialjalan compares new
	/// targets with it to choose a direction and to detect a repeated request.
	/// </summary>
	private float posisiyperbandingan;

	
	/// <summary>
	/// Door position fed to the Animator: 0 or less is fully open, and closing ends once it reaches
	/// 2.2 or more.
	/// </summary>
	private float waktupintulift;

	
	/// <summary>
	/// Countdown before the open door closes by itself. bukapintulift sets it to 5 and Update
	/// subtracts 0.01 per frame, so it lasts about 500 frames.
	/// </summary>
	private float waktudelay;

	
	public GameObject player;

	
	public GameObject liftygdipilih;

	
	private void Start()
	{
		this.sedangditutup = false;
		this.pintuterbuka = true;
		this.pintutertutup = false;
		MainScript.posliftkiri = 1;
		MainScript.posliftkanan = 1;
		this.suaratutupsiap = true;
		this.suarabukasiap = true;
		this.waktupintulift = 0f;
		this.animasi = GetComponent<Animator>();
		// The queue is a fixed array of 100; initialjalan starts again from slot 0 whenever it is
		// empty.
		this.antrian = new kelasantrian[100];
		this.jumlahantrian = 0;
		this.antrianyangsudah = 0;
		this.antriansekarang = 0;
		// This equals the Y that gamemaster's Q key sends for floor 1, so a first request for that
		// Y is treated as a repeat and only reopens the door.
		this.posisiyperbandingan = 0.08f;
	}

	
	/// <summary>
	/// terimaarah is the target Y, not a direction. Example: with the last stop at 0.08, a call
	/// with 3.929 and floor 3 stores a step of +0.02, lights the floor 3 object pair and makes
	/// 3.929 the new comparison point. Calling again with 3.929 queues nothing and reopens the door
	/// instead.
	/// </summary>
	public void initialjalan(float terimaarah, int terimalantaiygditekan)
	{
		if (terimaarah == this.posisiyperbandingan)
		{
			this.tombolbukatutup(2);
			return;
		}
		// When every queued entry has been served, all three indices restart at 0 so the array is
		// reused from its start.
		if (this.jumlahantrian == this.antrianyangsudah)
		{
			this.jumlahantrian = 0;
			this.antrianyangsudah = 0;
			this.antriansekarang = 0;
		}
		this.antrian[this.jumlahantrian] = new kelasantrian();
		// Direction comes from the previous queued stop, so a chain of requests is resolved in
		// order rather than against where the lift is now.
		if (terimaarah > this.posisiyperbandingan)
		{
			this.antrian[this.jumlahantrian].arah = 0.02f;
		}
		else
		{
			this.antrian[this.jumlahantrian].arah = -0.02f;
		}
		this.antrian[this.jumlahantrian].stoppoint = terimaarah;
		this.antrian[this.jumlahantrian].lantaitujuan = terimalantaiygditekan;
		// Floor 0, or any number outside 1 to 11, lights the dasar pair; hilangkantombol undoes
		// this with the same mapping.
		switch (terimalantaiygditekan)
		{
		case 1:
			this.satu1.SetActive(true);
			this.satu2.SetActive(false);
			break;
		case 2:
			this.dua1.SetActive(true);
			this.dua2.SetActive(false);
			break;
		case 3:
			this.tiga1.SetActive(true);
			this.tiga2.SetActive(false);
			break;
		case 4:
			this.empat1.SetActive(true);
			this.empat2.SetActive(false);
			break;
		case 5:
			this.lima1.SetActive(true);
			this.lima2.SetActive(false);
			break;
		case 6:
			this.enam1.SetActive(true);
			this.enam2.SetActive(false);
			break;
		case 7:
			this.tujuh1.SetActive(true);
			this.tujuh2.SetActive(false);
			break;
		case 8:
			this.delapan1.SetActive(true);
			this.delapan2.SetActive(false);
			break;
		case 9:
			this.sembilan1.SetActive(true);
			this.sembilan2.SetActive(false);
			break;
		case 10:
			this.sepuluh1.SetActive(true);
			this.sepuluh2.SetActive(false);
			break;
		case 11:
			this.sebelas1.SetActive(true);
			this.sebelas2.SetActive(false);
			break;
		default:
			this.dasar1.SetActive(true);
			this.dasar2.SetActive(false);
			break;
		}
		this.posisiyperbandingan = terimaarah;
		this.jumlahantrian++;
	}

	
	/// <summary>
	/// While entries are pending, each frame is in one of three states: waiting for the door to
	/// finish closing so the departure setup can run, arrived and opening the door, or moving. The
	/// door automation runs after that, and it also runs when the queue is empty.
	/// </summary>
	private void Update()
	{
		if (this.jumlahantrian > this.antrianyangsudah)
		{
			if (!this.sudahpersiapan)
			{
				// The lift never starts while the door is open or closing; the close countdown
				// below must finish first.
				if (!this.sedangditutup && !this.pintuterbuka)
				{
					if (this.antrian[this.antriansekarang].arah == 0.02f)
					{
						this.panahatas.SetActive(true);
						this.panahataspanelluar.SetActive(true);
					}
					else
					{
						this.panahbawah.SetActive(true);
						this.panahbawahpanelluar.SetActive(true);
					}
					MainScript.liftsibuk = true;
					this.suarapintulift.GetComponent<pintulift>().tutupliftStop();
					this.suarajalanlift.GetComponent<suaralift>().liftjalansuara();
					this.belllift.SetActive(false);
					// Parenting the player to the lift makes the player ride along. The
					// NavMeshAgent stays off for the trip and is turned back on at arrival.
					if (MainScript.playerdidalamlift)
					{
						this.player.GetComponent<NavMeshAgent>().enabled = false;
						this.player.transform.parent = this.liftygdipilih.transform;
					}
					this.sudahpersiapan = true;
					// Floor number 100 falls into managepintu's default branch, which activates
					// all twelve corridor door objects.
					this.managepintu(100, true);
					// The later opening animation starts from 1.5, so at 0.03 per frame it lasts
					// 50 frames.
					this.waktupintulift = 1.5f;
				}
			}
			else if ((this.liftygdipilih.transform.position.y >= this.antrian[this.antriansekarang].stoppoint && this.antrian[this.antriansekarang].arah == 0.02f) || (this.liftygdipilih.transform.position.y <= this.antrian[this.antriansekarang].stoppoint && this.antrian[this.antriansekarang].arah == -0.02f))
			{
				// Arrival counts once the lift meets or passes the stop in its travel direction,
				// so a step that overshoots still counts. This block runs every frame until the
				// door is open: while pintutertutup is true it keeps stepping bukapintulift, and
				// on the frame after the door opens it takes the else path, which closes out the
				// entry.
				this.hilangkantombol(this.antrian[this.antriansekarang].lantaitujuan);
				this.managepintu(this.antrian[this.antriansekarang].lantaitujuan, false);
				this.suarajalanlift.GetComponent<suaralift>().stopliftjalansuara();
				this.panahbawah.SetActive(false);
				this.panahatas.SetActive(false);
				this.panahataspanelluar.SetActive(false);
				this.panahbawahpanelluar.SetActive(false);
				this.player.GetComponent<NavMeshAgent>().enabled = true;
				this.belllift.SetActive(true);
				this.mainkansuarabuka();
				if (this.pintutertutup)
				{
					this.bukapintulift();
				}
				else
				{
					this.suarapintulift.GetComponent<pintulift>().bukaliftStop();
					this.player.transform.parent = null;
					// Advancing both counters releases the entry. Update then serves the next
					// slot, or initialjalan resets all indices once the counters match.
					this.antrianyangsudah++;
					this.sudahpersiapan = false;
					MainScript.liftsibuk = false;
					this.antriansekarang++;
					this.suarabukasiap = true;
					this.suaratutupsiap = true;
					MainScript.tahan = false;
				}
			}
			else
			{
				// Movement is a fixed 0.02 per frame, so the lift's speed depends on the frame
				// rate. Going from 0.08 to 2.005 takes 97 frames.
				this.liftygdipilih.transform.position = new Vector3(this.liftygdipilih.transform.position.x, this.liftygdipilih.transform.position.y + this.antrian[this.antriansekarang].arah, this.liftygdipilih.transform.position.z);
			}
		}
		// An open door counts down and then closes step by step; a pending reopen request blocks
		// the countdown.
		if (this.pintuterbuka && !this.bukakembali)
		{
			if (this.waktudelay > 0f)
			{
				this.waktudelay -= 0.01f;
			}
			else
			{
				this.mainkansuaratutup();
				this.tutuppintulift();
			}
		}
		if (this.bukakembali)
		{
			this.mainkansuarabuka();
			this.bukapintulift();
		}
	}

	
	/// <summary>
	/// Calls are ignored while the lift is travelling. Input 1 drops the countdown below zero, so
	/// the next Update starts closing. Input 2 rearms the open sound and, if the door is not fully
	/// open (waktupintulift above 0), reverses it through bukakembali.
	/// </summary>
	public void tombolbukatutup(int terimainput)
	{
		if (!MainScript.liftsibuk)
		{
			if (terimainput == 1)
			{
				if (this.pintuterbuka)
				{
					this.suarapintulift.GetComponent<pintulift>().bukaliftStop();
					this.waktudelay = -0.1f;
				}
			}
			else if (terimainput == 2)
			{
				this.suarapintulift.GetComponent<pintulift>().tutupliftStop();
				this.suarabukasiap = true;
				if (this.waktupintulift > 0f)
				{
					this.bukakembali = true;
				}
			}
		}
	}

	
	/// <summary>
	/// Update calls this once per frame, and each call adds 0.03. A close that starts from 0
	/// finishes on the 74th call, when the value reaches about 2.22. Only that final call updates
	/// the door flags and MainScript.jeda.
	/// </summary>
	private void tutuppintulift()
	{
		if (this.waktupintulift < 2.2f)
		{
			this.pertanyaan.SetActive(false);
			this.sedangditutup = true;
			this.waktupintulift += 0.03f;
			this.animasi.SetFloat("pospintulift", this.waktupintulift);
			return;
		}
		this.sedangditutup = false;
		MainScript.jeda = false;
		// NPC5a is switched off only after a full close, when the player is outside the lift,
		// ritualberhasil is set and NPC5a is still active.
		if (!MainScript.playerdidalamlift && MainScript.ritualberhasil && this.NPC5a.activeInHierarchy)
		{
			MainScript.proteksinpclift = false;
			this.NPC5a.SetActive(false);
		}
		this.pintutertutup = true;
		this.pintuterbuka = false;
	}

	
	/// <summary>
	/// Mirror of tutuppintulift: it subtracts 0.03 per call until the value is 0 or below, then
	/// marks the door open and starts the auto-close countdown at 5.
	/// </summary>
	private void bukapintulift()
	{
		if (this.waktupintulift > 0f)
		{
			this.waktupintulift -= 0.03f;
			this.animasi.SetFloat("pospintulift", this.waktupintulift);
			return;
		}
		this.pertanyaan.SetActive(true);
		this.suarapintulift.GetComponent<pintulift>().bukaliftStop();
		this.suaratutupsiap = true;
		this.waktudelay = 5f;
		this.bukakembali = false;
		this.pintutertutup = false;
		this.pintuterbuka = true;
		MainScript.tahan = false;
	}

	
	/// <summary>
	/// Plays the door-open sound through pintulift only when suarabukasiap allows it, then blocks
	/// repeats until the flag is set again.
	/// </summary>
	private void mainkansuarabuka()
	{
		if (this.suarabukasiap)
		{
			this.suarapintulift.GetComponent<pintulift>().bukalift();
			this.suarabukasiap = false;
		}
	}

	
	/// <summary>
	/// Same one-shot pattern for the close sound, guarded by suaratutupsiap.
	/// </summary>
	private void mainkansuaratutup()
	{
		if (this.suaratutupsiap)
		{
			this.suarapintulift.GetComponent<pintulift>().tutuplift();
			this.suaratutupsiap = false;
		}
	}

	
	/// <summary>
	/// Reverses the button lighting done in initialjalan, using the same mapping of 1 to 11 and the
	/// dasar default.
	/// </summary>
	private void hilangkantombol(int nomorlantai)
	{
		switch (nomorlantai)
		{
		case 1:
			this.satu1.SetActive(false);
			this.satu2.SetActive(true);
			return;
		case 2:
			this.dua1.SetActive(false);
			this.dua2.SetActive(true);
			return;
		case 3:
			this.tiga1.SetActive(false);
			this.tiga2.SetActive(true);
			return;
		case 4:
			this.empat1.SetActive(false);
			this.empat2.SetActive(true);
			return;
		case 5:
			this.lima1.SetActive(false);
			this.lima2.SetActive(true);
			return;
		case 6:
			this.enam1.SetActive(false);
			this.enam2.SetActive(true);
			return;
		case 7:
			this.tujuh1.SetActive(false);
			this.tujuh2.SetActive(true);
			return;
		case 8:
			this.delapan1.SetActive(false);
			this.delapan2.SetActive(true);
			return;
		case 9:
			this.sembilan1.SetActive(false);
			this.sembilan2.SetActive(true);
			return;
		case 10:
			this.sepuluh1.SetActive(false);
			this.sepuluh2.SetActive(true);
			return;
		case 11:
			this.sebelas1.SetActive(false);
			this.sebelas2.SetActive(true);
			return;
		default:
			this.dasar1.SetActive(false);
			this.dasar2.SetActive(true);
			return;
		}
	}

	
	/// <summary>
	/// 0 maps to pintukoridorl and 1 to 11 map to their own objects; any other number toggles all
	/// twelve at once.
	/// </summary>
	private void managepintu(int nomorlantai, bool nilai)
	{
		switch (nomorlantai)
		{
		case 0:
			this.pintukoridorl.SetActive(nilai);
			return;
		case 1:
			this.pintukoridor1.SetActive(nilai);
			return;
		case 2:
			this.pintukoridor2.SetActive(nilai);
			return;
		case 3:
			this.pintukoridor3.SetActive(nilai);
			return;
		case 4:
			this.pintukoridor4.SetActive(nilai);
			return;
		case 5:
			this.pintukoridor5.SetActive(nilai);
			return;
		case 6:
			this.pintukoridor6.SetActive(nilai);
			return;
		case 7:
			this.pintukoridor7.SetActive(nilai);
			return;
		case 8:
			this.pintukoridor8.SetActive(nilai);
			return;
		case 9:
			this.pintukoridor9.SetActive(nilai);
			return;
		case 10:
			this.pintukoridor10.SetActive(nilai);
			return;
		case 11:
			this.pintukoridor11.SetActive(nilai);
			return;
		default:
			this.pintukoridor1.SetActive(nilai);
			this.pintukoridor2.SetActive(nilai);
			this.pintukoridor3.SetActive(nilai);
			this.pintukoridor4.SetActive(nilai);
			this.pintukoridor5.SetActive(nilai);
			this.pintukoridor6.SetActive(nilai);
			this.pintukoridor7.SetActive(nilai);
			this.pintukoridor8.SetActive(nilai);
			this.pintukoridor9.SetActive(nilai);
			this.pintukoridor10.SetActive(nilai);
			this.pintukoridor11.SetActive(nilai);
			this.pintukoridorl.SetActive(nilai);
			return;
		}
	}

	
	/// <summary>
	/// Ends the current entry wherever the lift is. The comparison point becomes the live Y, so the
	/// next request picks its direction from here. It always clears the floor 10 button, and unlike
	/// a normal arrival it neither opens the door nor turns the player's NavMeshAgent back on.
	/// </summary>
	public void paksaberhenti()
	{
		this.hilangkantombol(10);
		this.suarajalanlift.GetComponent<suaralift>().stopliftjalansuara();
		this.posisiyperbandingan = this.liftygdipilih.transform.position.y;
		this.panahbawah.SetActive(false);
		this.panahatas.SetActive(false);
		this.panahataspanelluar.SetActive(false);
		this.panahbawahpanelluar.SetActive(false);
		this.player.transform.parent = null;
		this.antrianyangsudah++;
		this.sudahpersiapan = false;
		MainScript.liftsibuk = false;
		this.antriansekarang++;
		this.suarabukasiap = true;
		this.suaratutupsiap = true;
		MainScript.tahan = false;
	}

	
	/// <summary>
	/// One queued stop: the target Y, the signed per-frame step (+0.02 up, -0.02 down) and the
	/// floor number used for the buttons and corridor doors.
	/// </summary>
	private class kelasantrian
	{
		
		public float stoppoint;
		
		public float arah;
		
		public int lantaitujuan;
	}
}
