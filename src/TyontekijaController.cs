/*
 * Runs the workers of a Unity office-building game: the hireable candidates, the hired workers,
 * the rooms three to a floor, and the coroutines that walk a worker in through the doors to a room
 * and back out again. Hired workers are held in parallel lists indexed by worker number, and each
 * room in huoneet stores the number of the worker it holds and a numeric state code. Floors,
 * worker counts and per-worker data are kept in PlayerPrefs, so Awake, SpawnaaOmat and
 * SpawnaaArvotutTyontekijat can rebuild the scene on load. Most panel refreshers read the selected
 * room nHuoneNro or the selected worker nTyoNro, so callers set those first. Prices, work times
 * and pay come from flat tables indexed by prefix and tier, or from the profession and prefix
 * data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Room state codes as the code uses them: 0 for a freshly spawned floor's rooms, 1 for a room a
/// worker can be hired into, 2 for a hired worker standing by, 3 while walking in or out, 4 while
/// working, 5 while resting and 6 during education.
/// </summary>
public class TyontekijaController : MonoBehaviour {

	/// <summary>
	/// Prefabs: hired worker body (SpawnaaOmat), candidate card (SpawnaaMyytavat), own-worker card
	/// and floor background (PaivitaOmatTyoObjektit), and the floor itself (SpawnaaKerros).
	/// </summary>
	public GameObject tyontekijaObject;
	public GameObject tyontekijaObjectFull;
	public GameObject tyontekijaOmaObjectFull;
	public GameObject kerrosTausta;
	public GameObject tarkasteluObject;
	public GameObject kerrosObj;
	/// <summary>
	/// omatTyonTekijat and iOmat are kept in step: index i is worker number i in both, and that
	/// number is what rooms store in tyontekijaNro.
	/// </summary>
	public List<GameObject> omatTyonTekijat = new List<GameObject>();
	/// <summary>
	/// Candidates use the same scheme: myytavatTyonTekijat, iMyytavat and myytavatObjektit share
	/// one index, which PaivitaTyoObjektit writes back into each candidate's tyo.nro.
	/// </summary>
	public List<GameObject> myytavatTyonTekijat = new List<GameObject>();
	public List<Ihminen> iOmat = new List<Ihminen>();
	public List<Ihminen> iMyytavat = new List<Ihminen>();
	List<GameObject> myytavatObjektit = new List<GameObject>();
	/// <summary>
	/// One card per hired worker, at the worker's index; PaivitaOmatTyoObjektit renames and refills
	/// them after the list shifts.
	/// </summary>
	public List<GameObject> omatObjektit = new List<GameObject>();
	public TextMesh[] tyoTehtavaTekstit;
	public TextMesh tyoAikaTeksti;
	public GameObject[] tehtavaUnlockit;
	public GameObject unlockedKirjastoObj;
	/// <summary>
	/// Two door pairs: entries 0 and 1 open for the walk in, entries 2 and 3 for the walk out (see
	/// Ovet).
	/// </summary>
	public LoopClamp[] ovet;
	/// <summary>
	/// Selected worker number, read by the inspection and education panels.
	/// </summary>
	public int nTyoNro;
	/// <summary>
	/// Selected room number; room numbers start at 1, so 0 or less means no room is selected (see
	/// HaeNHuoneTila).
	/// </summary>
	public int nHuoneNro;
	/// <summary>
	/// The list must already hold kerrokset*3+1 entries whenever SpawnaaKerros appends a floor, so
	/// slot 0 plus rooms 1–3 come in before the first spawned floor; floor n owns rooms 1+3n to
	/// 3+3n.
	/// </summary>
	public List <Tyohuone> huoneet = new List <Tyohuone>();
	/// <summary>
	/// Number of floors added above the first; RandPuhe walks floors 0 to kerrokset inclusive.
	/// </summary>
	public int kerrokset;
	public Ammatit[] ammatit;
	public EtuLiitteet[] etuliitteet;

	/// <summary>
	/// Count of owned rooms, starting at two; OstaHuone and TarkistaAchievementit grant
	/// achievements at 3 and 8.
	/// </summary>
	int huoneMaara = 2;
	Transform katto;
	PeliController pc;
	bool viestitAlustettu;
	/// <summary>
	/// Workers currently on the way in or out; AloitaTyot holds a new walker back while more than
	/// three are walking in, and both counters give simultaneous walkers different sorting offsets.
	/// </summary>
	int toihinKavelevat;
	int poisKavelevat;
	int toihinKavelevanIndeksi;
	public Koulutustehtavat[] koulutustehtavat;
	/// <summary>
	/// 0 means nobody is in education, since room numbers start at 1.
	/// </summary>
	int koulutuksessa; // huoneNro
	int nKoulutusTehtava;
	GameObject kirjastoMalli;
	/// <summary>
	/// Prices for the first three floors in HaeKerrosHinta, indexed by the current floor count;
	/// later floors use a formula.
	/// </summary>
	int[] kerroshinnatVC = {10, 25, 50};
	int[] kerroshinnat = {15, 50, 100, 150, 200};
	int[] alennetuthinnat = {5, 20, 40};
	/// <summary>
	/// Coin prices for the first three floors in HaeKerrosHintaCoins, indexed the same way.
	/// </summary>
	int[] kerroshinnatCoins = { 200000, 4000000, 25000000 };
	/// <summary>
	/// Filled by ErotaTyontekija with fired workers' numbers, emptied by PaivitaOmatTyoObjektit
	/// once it destroys their cards.
	/// </summary>
	List<int> poistamattomatObjektit = new List<int>(); // listätään poistettavat objektit

	int spawnatutOTO; // spawnatut omat työobjektit indeksi
	int spawnatutKTaustat; //spawnatut kerrostaustat

	/// <summary>
	/// Until this is set, the first candidate is shown as free and the first two candidates get
	/// professions 0 and 1.
	/// </summary>
	bool tutorialPalkattu;
	bool arvotutSpawnattu;
	int palkkaBoostLevel;
	int expBoostLevel;

	/// <summary>
	/// Hire price table, six prefix rows of five tier columns, read at etuliite*5 + tier; for
	/// example prefix 1 and tier 2 read index 7, which is 400000.
	/// </summary>
	int[] tyoHinnasto = {2500, 15000, 100000, 500000, 120,
							8000, 50000, 400000, 1500000, 180,
							30000, 250000, 1200000, 4000000, 300,
							100000, 800000, 4500000, 15000000, 500,
							500000, 5000000, 20000000, 50000000, 1000,
							2000000, 25000000, 100000000, 500000000, 2000};
	/// <summary>
	/// Endurance upgrade prices, five prefix rows of five tiers, read at etuliite*5 + tier; prefix
	/// 0 with tier 1 reads index 1, 8. Prefix 5 has no row; PaivitaAsetetaanKoulutus shows no price
	/// at that prefix.
	/// </summary>
	int[] endrUpgradeHinnasto = {2, 8, 15, 20, 55,
									5, 17, 28, 37, 110,
									10, 25, 50, 80, 170,
									18, 35, 85, 150, 465,
									30, 50, 120, 400, 950}; // excluding intelligence
	/// <summary>
	/// Prices for floors 0 to 3, read by LaskeHuoneenHinta; higher floors use its formula.
	/// </summary>
	int[] huoneHinnasto = {5000, 15000, 45000, 100000};

	GameObject huonevalo;

	/// <summary>
	/// Each slide-in banner has a mover, a text and a busy flag; the flag lets only one banner of a
	/// kind run at a time.
	/// </summary>
	LoopClamp valmisviesti;
	TextMesh valmisviestiTeksti;
	bool valmisviestiPaalla;

	LoopClamp lepoviesti;
	TextMesh lepoviestiTeksti;
	bool lepoviestiPaalla;

	LoopClamp levelviesti;
	TextMesh levelviestiTeksti;
	bool levelviestiPaalla;

	LoopClamp omaLevelviesti;
	TextMesh omaLevelviestiTeksti;
	bool omaLevelviestiPaalla;

	/// <summary>
	/// Gate for TilastoLisaaRahamaaraAway: open while earnings from one load are being gathered
	/// into a single window.
	/// </summary>
	bool rahamaaraTilastoAvattu;
	int kokTilastoRahamaara;

	/// <summary>
	/// GameObject.Find only returns active objects, so the library model and room light are found
	/// first and then hidden; later code keeps these references instead of searching again.
	/// </summary>
	void Awake () {
		pc = ((PeliController) GameObject.Find("PeliController").GetComponent(typeof(PeliController)));
		if(PlayerPrefs.HasKey("TutorialPalkattu")){
			AsetaTutorialPalkattu();
		}
		kirjastoMalli = GameObject.Find("Kirjasto_Malli");
		kirjastoMalli.SetActive(false);
		katto = ((Transform) GameObject.Find("Katto").GetComponent(typeof(Transform)));

		huonevalo = GameObject.Find("Huonevalo");
		huonevalo.SetActive(false);

		valmisviesti = ((LoopClamp)GameObject.Find("ValmisViesti").GetComponent(typeof(LoopClamp)));
		valmisviestiTeksti = ((TextMesh) GameObject.Find("ValmisViestiTeksti").GetComponent(typeof(TextMesh)));
		lepoviesti = ((LoopClamp)GameObject.Find("LepoViesti").GetComponent(typeof(LoopClamp)));
		lepoviestiTeksti = ((TextMesh) GameObject.Find("LepoViestiTeksti").GetComponent(typeof(TextMesh)));
		levelviesti = ((LoopClamp)GameObject.Find("LevelViesti").GetComponent(typeof(LoopClamp)));
		levelviestiTeksti = ((TextMesh) GameObject.Find("LevelViestiTeksti").GetComponent(typeof(TextMesh)));
		omaLevelviesti = ((LoopClamp)GameObject.Find("OmaLevelViesti").GetComponent(typeof(LoopClamp)));
		omaLevelviestiTeksti = ((TextMesh) GameObject.Find("OmaLevelViestiTeksti").GetComponent(typeof(TextMesh)));

		// Runs last because SpawnaaKerros moves the roof found above and calls pc.
		LataaTiedot();
	}

	void Start () {
		// Every 5 seconds, after a first wait of 5, a working worker may say something.
		InvokeRepeating("RandPuhe", 5, 5);
		nKoulutusTehtava = PlayerPrefs.GetInt("NKoulutusTehtava");
		// Banner coroutines wait on viestitAlustettu, so banners asked for in the first 0.7 s
		// queue until the scene has settled.
		Invoke("ViestitAlustettu", 0.7f);
	}

	void ViestitAlustettu () {
		viestitAlustettu = true;
	}

	/// <summary>
	/// Rebuilds the saved floors one by one, raising kerrokset before each spawn so positions and
	/// room numbers match a live purchase; a saved value of 2 spawns floors at kerrokset 1 and 2,
	/// rooms 4–9.
	/// </summary>
	public void LataaTiedot () {
		int luku = PlayerPrefs.GetInt("Kerrokset");
		for(int i = 0; i < luku; i++){
			kerrokset ++;
			SpawnaaKerros();
		}
	}

	/// <summary>
	/// Starts the walk-in for the selected room nHuoneNro.
	/// </summary>
	public void AloitaTyot (int tehtavaNro) {
		StartCoroutine(AloitaTyot(nHuoneNro, tehtavaNro));
	}

	/// <summary>
	/// Walks the room's worker from the entrance through the doors to the desk in leg after leg,
	/// then seats them with AsetaHuoneeseen. After every wait it checks
	/// tyo.jatkettuKunKaveltyToihin; if set, the flag is cleared through PysaytetaanTyontekija and
	/// the coroutine ends, so a second routine can stop this walk by raising it.
	/// </summary>
	public  IEnumerator AloitaTyot (int huoneNro, int tehtavaNro) {
		int nro = huoneet[huoneNro].tyontekijaNro;
		Ihminen itt = iOmat[nro];
		// Prefix speed factor: prefix 0 gives 0.7, prefix 3 gives 1.6; every leg below is scaled
		// by it.
		float aNopeus = itt.tyo.etuliite * 0.3f + 0.7f;
		// The chosen task is saved at once, keyed by worker number, before any walking.
		PlayerPrefs.SetInt("TehtavaNro" + nro, tehtavaNro);
		int nKavelevanIndeksi = 0;
		huoneet[huoneNro].VaihdaHuonetila(3);
		// Waits until any earlier stop request has been consumed by the walk it was meant for.
		while(itt.tyo.jatkettuKunKaveltyToihin){
			yield return new WaitForSeconds(0);
		}
		// Caps the walk-in at four: the check and the increment below run with no yield between
		// them, so waiting coroutines cannot pass together.
		while(toihinKavelevat > 3){
			yield return new WaitForSeconds(0.5f);
		}
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(nro);
			yield break;
		}

		// Started before the increment, so its sorting offset is the number of others already
		// walking in.
		StartCoroutine(AloitaLayerinMuutos(itt, huoneNro, true));
		toihinKavelevat ++;
		toihinKavelevanIndeksi = toihinKavelevat;
		// 1 means this worker started while nobody else was walking in; only that worker speaks on
		// the way.
		nKavelevanIndeksi = toihinKavelevanIndeksi;
		itt.tyo.toissa = true;
		itt.tyo.nTyoTehtava = tehtavaNro;
		// The work time is set here and set again on arrival in AsetaHuoneeseen, so the walk panel
		// already has a value to show.
		itt.tyo.tyoAika = LaskeHuoneenTyoaika(huoneNro);
		itt.tyo.tyoAikaJaljella = itt.tyo.tyoAika;

		// Fixed entrance point in the local space of the worker's parent.
		omatTyonTekijat[nro].transform.localPosition = new Vector3(-44.2f, -3.161f, 2.7f);

		itt.state = States.kavely;
		itt.muutos1 = new Vector2(2f, 0);
		itt.LaskeKohdat(1f*aNopeus);
		itt.Kaynnista();
		// Each leg sets a move in muutos1, computes its points, starts it and waits for the
		// duration LaskeAika reports.
		yield return new WaitForSeconds(itt.LaskeAika());
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			toihinKavelevat --;
			yield break;
		}
		if(nKavelevanIndeksi == 1){
			// Prefix 0–1 draws a negative remark shown for 5 s, prefix 2–3 a positive one for 3.5
			// s, prefix 4 and up a positive one for 2.5 s.
			if(itt.tyo.etuliite < 2){
				StartCoroutine(itt.Puhu(Tietoja.ArvoNegatKommentti(), 5));
			}
			else if(itt.tyo.etuliite < 4){
				StartCoroutine(itt.Puhu(Tietoja.ArvoPositKommentti(), 3.5f));
			} else {
				StartCoroutine(itt.Puhu(Tietoja.ArvoPositKommentti(), 2.5f));
			}
		}
		itt.state = States.kavely;
		itt.muutos1 = new Vector2(1.6f, 0.4f);
		itt.LaskeKohdat(0.8f*aNopeus);
		itt.Kaynnista();
		yield return new WaitForSeconds(itt.LaskeAika());
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			toihinKavelevat --;
			yield break;
		}
		itt.state = States.kavely;
		itt.muutos1 = new Vector2(0, 1);
		itt.LaskeKohdat(0.5f*aNopeus);
		itt.Kaynnista();
		yield return new WaitForSeconds(itt.LaskeAika());
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			toihinKavelevat --;
			yield break;
		}
		// Ovet opens the entrance doors and returns how long they still need, so the worker
		// reaches them open.
		yield return new WaitForSeconds(Ovet (1));
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			toihinKavelevat --;
			yield break;
		}
		itt.state = States.kavely;
		itt.muutos1 = new Vector2(0, 0.5f);
		itt.LaskeKohdat(0.5f*aNopeus);
		itt.Kaynnista();
		// The half-and-half wait gives one more chance to stop within this leg.
		yield return new WaitForSeconds(itt.LaskeAika()/2);
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			toihinKavelevat --;
			yield break;
		}
		yield return new WaitForSeconds(itt.LaskeAika()/2);
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			toihinKavelevat --;
			yield break;
		}
		itt.state = States.kavely;
		itt.muutos1 = new Vector2(-0.85f, 0);
		// Turns before the last leg so the worker faces the desk while stepping in.
		itt.KaannyVasemmalle();
		itt.LaskeKohdat(0.5f*aNopeus);
		itt.Kaynnista();
		yield return new WaitForSeconds(itt.LaskeAika());
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			toihinKavelevat --;
			yield break;
		}
		// Seats the worker and sets the room to 4, which ends the sorting loop of
		// AloitaLayerinMuutos.
		AsetaHuoneeseen(huoneNro, itt.tyo.nro, false);
		// The slot is released at the end of the walk, or where a resume cuts it short.
		toihinKavelevat --;
	}

	/// <summary>
	/// Clears the stop request; each walk calls this when it honours the request, so the next walk
	/// starts clean.
	/// </summary>
	public void PysaytetaanTyontekija (int nro) {
		iOmat[nro].tyo.jatkettuKunKaveltyToihin = false;
	}

	/// <summary>
	/// Puts the worker at the desk, starts their work and refreshes the room; also used with
	/// jatketaanPelia true to resume work without a walk.
	/// </summary>
	public void AsetaHuoneeseen (int huoneNro, int nro, bool jatketaanPelia) {
		omatTyonTekijat[nro].transform.localPosition = huoneet[huoneNro].myTransform.position;
		Vector3 originalPos;
		// 0.77 below the room's anchor at a fixed depth, the desk spot.
		omatTyonTekijat[nro].transform.localPosition = new Vector3 (omatTyonTekijat[nro].transform.localPosition.x, omatTyonTekijat[nro].transform.localPosition.y-0.77f, 0.04823f);
		iOmat[nro].KaannyOikealle();
		// Captured before the worker's own AloitaTyot and written back after it, so the worker
		// stays on the desk spot whatever that call does to the transform.
		originalPos = omatTyonTekijat[nro].transform.localPosition;
		// -211 is the same seated order AloitaLayerinMuutos falls back to.
		iOmat[nro].AsetaLayer(-211);
		iOmat[nro].tyo.tyoAika = LaskeHuoneenTyoaika(huoneNro);
		iOmat[nro].tyo.AloitaTyot(jatketaanPelia);
		omatTyonTekijat[nro].transform.localPosition = originalPos;
		RandLiike (huoneet[huoneNro].myTransform.position.x, nro);

		huoneet[huoneNro].VaihdaHuonetila(4);
		// Pay and time are both computed from the task just stored, after the prefix and level
		// multipliers.
		huoneet[huoneNro].LisaaPalkka (LaskeHuoneenPalkka(huoneNro), LaskeHuoneenTyoaika(huoneNro));
		// Task sprites are indexed from 0 while tasks are stored from 1; HaeHuoneenTehtavaNro does
		// the conversion.
		huoneet[huoneNro].tyoSprite.sprite = ammatit[HaeHuoneenAmmatti(huoneNro)].tyoTehtavat[HaeHuoneenTehtavaNro(huoneNro)].sprite;
		// In one tutorial step, seating a worker moves the tutorial on.
		if(pc.tutorial == 11 && pc.subTutorial == 0){
			pc.SeuraavaVaihde();
		}
	}

	/// <summary>
	/// Walks a finished worker from the room back out through the exit doors with the same stop
	/// checks as AloitaTyot; only if the walk completes is a rest checked and the pay added to the
	/// worker's earned total.
	/// </summary>
	public IEnumerator LopetaTyot (int huoneNro) {
		float viive = 0.7f;
		if(pc.tutorial == 11 && pc.subTutorial == 1){

			StartCoroutine(pc.AvaaHuoneObjektitViiveella(false, (int)(viive)));
			pc.SeuraavaVaihdeViiveella(1);
		}
		int nro = huoneet[huoneNro].tyontekijaNro;
		Ihminen itt = iOmat[nro];
		// Same prefix speed factor as the walk-in.
		float aNopeus = itt.tyo.etuliite * 0.3f + 0.7f;
		// The task goal only counts while the player's current task is number 4.
		if(pc.nTask == 4 && pc.OnkoTyoTaskSuoritettu(itt.tyo.ammattiNro, itt.tyo.nTyoTehtava)){ // työtask 4: tee 8 työtehtävää millä tahansa ammatilla
			pc.TaskPiste();
		}
		// Reads poisKavelevat before the increment below, giving each leaving walker its own
		// sorting offset.
		StartCoroutine(AloitaLayerinMuutos(itt, huoneNro, false));
		poisKavelevat++;
		huoneet[huoneNro].VaihdaHuonetila(3);
		itt.Pysayta();
		itt.KaannyOikealle();
		omatTyonTekijat[nro].transform.localPosition = new Vector3(-39.33f, -1.24f, 2.7f);
		// A random 0–0.2 s pause so workers finishing together do not move in lockstep.
		yield return new WaitForSeconds (UnityEngine.Random.Range(0, 0.2f));
		// The exit doors: if already at their end they are kept open a further second (see Ovet).
		yield return new WaitForSeconds(Ovet(2));
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			poisKavelevat --;
			yield break;
		}
		itt.state = States.kavely;
		itt.muutos1 = new Vector2(0, -1.4f);
		itt.LaskeKohdat(0.4f*aNopeus);
		itt.Kaynnista();
		// Splitting the leg 10% and 90% adds a stop check early in the walk down.
		yield return new WaitForSeconds(itt.LaskeAika()*0.1f);
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			poisKavelevat --;
			yield break;
		}
		yield return new WaitForSeconds(itt.LaskeAika()*0.9f);
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			poisKavelevat --;
			yield break;
		}
		itt.state = States.kavely;
		itt.muutos1 = new Vector2(0.3f, -0.4f);
		itt.LaskeKohdat(0.4f*aNopeus);
		itt.Kaynnista();
		yield return new WaitForSeconds(itt.LaskeAika());
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			poisKavelevat --;
			yield break;
		}
		itt.state = States.kavely;
		itt.muutos1 = new Vector2(3.3f, 0);
		itt.LaskeKohdat(0.4f*aNopeus);
		itt.Kaynnista();
		yield return new WaitForSeconds(itt.LaskeAika());
		if(itt.tyo.jatkettuKunKaveltyToihin){
			PysaytetaanTyontekija(itt.tyo.nro);
			poisKavelevat --;
			yield break;
		}
		itt.tyo.TarkistaLepo();
		poisKavelevat --;
		// Pay is read after the walk, so it still uses the task stored in the worker; an
		// interrupted walk returns before this and adds nothing.
		int tehtyRaha = LaskeHuoneenPalkka(huoneNro);
		itt.tyo.LisaaRahaaTehty(tehtyRaha);
	}

	/// <summary>
	/// Keeps a walking worker's sorting order in step with its height every 0.1 s while the room is
	/// in state 3, then sets the seated order -211.
	/// </summary>
	public IEnumerator AloitaLayerinMuutos (Ihminen itt, int nro, bool saavutaankoToihin) {
		int tyoindeksi =0;
		if(saavutaankoToihin){
			tyoindeksi = toihinKavelevat;
		} else {
			tyoindeksi = poisKavelevat;
		}
		yield return new WaitForSeconds(0.1f);
		while(huoneet[nro].huonetila == 3){
			// Lower on screen means drawn in front, and the walker index keeps two workers at one
			// height apart; y = -3.161 with index 0 gives (int)(316.1 - 350) = -33.
			itt.AsetaLayer((int)(itt.myTransform.position.y * -100 - 350 + tyoindeksi));
			yield return new WaitForSeconds(0.1f);
		}
		itt.AsetaLayer(-211);
	}

	/// <summary>
	/// Skips the selected room's work: earnings are settled with the skip flag set, then the
	/// worker's work is ended the same way.
	/// </summary>
	public void SkippaaTyot () {
		int nNro = HaeHuoneenTyontekijaNro(nHuoneNro);
		int hNro = nHuoneNro;
		iOmat[nNro].tyo.LaskeAnsaittuRahamaara(true);
		iOmat[nNro].tyo.LopetaTyot(true);
	}

	/// <summary>
	/// Returns how long a door pair still needs before a worker can pass, from the first door's
	/// state: 0 at its end, 0.2 s in the first move phase, 0.7 s in the second, 1.1 s otherwise.
	/// Either way both doors of the pair are started.
	/// </summary>
	public float Ovet (int oviNro) {
		float viive = 0;
		if(oviNro == 1){
			if(ovet[0].OnkoPaadyssa()){
				viive = 0;
			} else if(ovet[0].plTila == plTilat.liikkuu1){
				viive = 0.2f;
			} else if(ovet[0].plTila == plTilat.liikkuu2){
				viive = 0.7f;
			} else {
				viive = 1.1f;
			}
			ovet[0].Kaynnista();
			ovet[1].Kaynnista();
		} else {
			if(ovet[2].OnkoPaadyssa()){
				viive = 0;
				// lisätään ovenaukiololle aikaa hissiä odotellessa
				ovet[2].PidennaAikaa(1f);
				ovet[3].PidennaAikaa(1f);
			} else if(ovet[2].plTila == plTilat.liikkuu1){
				viive = 0.2f;
			} else if(ovet[2].plTila == plTilat.liikkuu2){
				viive = 0.7f;
			} else {
				viive = 1.1f;
			}
			ovet[2].Kaynnista();
			ovet[3].Kaynnista();
		}
		return viive;
	}

	/// <summary>
	/// State 5 is resting; SkippaaLepo acts only in this state.
	/// </summary>
	public void AloitaLepo (int huoneNro) {
		huoneet[huoneNro].VaihdaHuonetila(5);
	}

	/// <summary>
	/// JatkaNormaalisti and LopetaLepo both return the room to 2, standing by.
	/// </summary>
	public void JatkaNormaalisti (int huoneNro) {
		huoneet[huoneNro].VaihdaHuonetila(2);
	}

	public void LopetaLepo (int huoneNro) {
		huoneet[huoneNro].VaihdaHuonetila(2);
	}

	/// <summary>
	/// Does nothing unless the selected room is resting.
	/// </summary>
	public void SkippaaLepo () {
		if(huoneet[nHuoneNro].huonetila != 5){
			return;
		}
		int nNro = HaeHuoneenTyontekijaNro(nHuoneNro);
		iOmat[nNro].tyo.LopetaLepo();
	}

	/// <summary>
	/// Puts the selected worker nTyoNro into education: the task number is saved, the room goes to
	/// 6 and koulutuksessa remembers the room. Task numbers start at 1, so the data is read at
	/// koulutustehtava-1, and 0 changes the room state without starting a course.
	/// </summary>
	public void AloitaKoulutus (int koulutustehtava) {
		nKoulutusTehtava = koulutustehtava;
		PlayerPrefs.SetInt("NKoulutusTehtava", nKoulutusTehtava);
		int huoneNro = HaeTyontekijanHuone(nTyoNro);
		huoneet[huoneNro].VaihdaHuonetila(6);
		koulutuksessa = huoneNro;
		if(koulutustehtava > 0){
			iOmat[nTyoNro].tyo.AloitaKoulutus(
				koulutustehtavat[koulutustehtava-1].aika, 
				koulutustehtavat[koulutustehtava-1].exp);
		}
		pc.AvaaKirjastoNakyma(1);
		kirjastoMalli.SetActive(true);
		AsetaMallinVaatteet(kirjastoMalli, nTyoNro);
	}

	/// <summary>
	/// Restores the education view after a load without changing the room state or the course.
	/// </summary>
	public void JatkaKoulutusta (int tyoNro) {
		koulutuksessa = HaeTyontekijanHuone(tyoNro);
		kirjastoMalli.SetActive(true);
		AsetaMallinVaatteet(kirjastoMalli, tyoNro);
	}

	/// <summary>
	/// Ends education, shows a notice and returns the room to 2; koulutuksessa drops back to 0,
	/// meaning none.
	/// </summary>
	public void LopetaKoulutus (int huoneNro) {
		string tyoTekija = iOmat[HaeHuoneenTyontekijaNro(huoneNro)].tyo.nimi;
		pc.AvaaIkkuna(tyoTekija + "'s education\nhas ended.");
		koulutuksessa = 0;
		huoneet[huoneNro].VaihdaHuonetila(2);
		kirjastoMalli.SetActive(false);
		pc.AvaaKirjastoObjektit(false);
	}

	/// <summary>
	/// Skips through the education room recorded in koulutuksessa rather than the selected room.
	/// </summary>
	public void SkippaaKoulutus () {
		int nNro = HaeHuoneenTyontekijaNro(koulutuksessa);
		iOmat[nNro].tyo.LopetaKoulutus();
	}

	public bool OnkoKoulutuksessa () {
		return koulutuksessa != 0;
	}

	/// <summary>
	/// Fills the library panel for nTyoNro and, as a side effect, moves nHuoneNro to that worker's
	/// room so the room-based getters below read the same worker.
	/// </summary>
	public void PaivitaAsetetaanKoulutus () {
		AsetaMallinVaatteet("Koulutus_Malli", nTyoNro);
		nHuoneNro = HaeTyontekijanHuone(nTyoNro);
		TextMesh t2Text = (TextMesh)GameObject.Find("Kirjasto1_Nimi").GetComponent(typeof(TextMesh));
		t2Text.text = HaeHuoneenTyontekijanNimi();
		((SpriteRenderer)GameObject.Find("Kirjasto1_Valokuva").GetComponent(typeof(SpriteRenderer))).sprite = 
			HaeHuoneenAmmattiValokuva(nHuoneNro);
		TextMesh levelTeksti = (TextMesh)GameObject.Find("Kirjasto1_Levelteksti").GetComponent(typeof(TextMesh));
		StatsBar levelBar = (StatsBar)GameObject.Find("Kirjasto1_Levelbar").GetComponent(typeof(StatsBar));
		levelTeksti.color = HaeHuoneenEtuliiteVari(nHuoneNro);
		levelBar.MuutaVari(HaeHuoneenEtuliiteVari(nHuoneNro));
		levelTeksti.text = "" + HaeHuoneenTyontekijanLevel();
		levelBar.AsetaPituus(HaeHuoneenTyontekijanExpProsentti());
		((SpriteRenderer)GameObject.Find("Kirjasto1_Reunat").GetComponent(typeof(SpriteRenderer))).color = 
			HaeHuoneenEtuliiteVari(nHuoneNro);
		// The endurance upgrade opens at level 10 and stays open until prefix 5; at prefix 5 the
		// panel says max, and below level 10 it shows the level lock.
		if(HaeHuoneenTyontekijanLevel() >= 10 && HaeHuoneenEtuliite(nHuoneNro) < 5){
			unlockedKirjastoObj.SetActive(false);
			TextMesh endrTeksti = (TextMesh)GameObject.Find("kirjastoEndrHinta").GetComponent(typeof(TextMesh));
			endrTeksti.text = "" + LaskeTyontekijanEndrHinta();
		} else if(HaeHuoneenEtuliite(nHuoneNro) == 5){
			unlockedKirjastoObj.SetActive(true);
			((TextMesh)GameObject.Find("unlockedatkirjastoteksti").GetComponent(typeof(TextMesh))).text = "Max endurance";
		} else {
			unlockedKirjastoObj.SetActive(true);
			((TextMesh)GameObject.Find("unlockedatkirjastoteksti").GetComponent(typeof(TextMesh))).text = "Unlocked at\nlevel 10";
		}
		pc.AvaaSubGUI1(false);
	}

	/// <summary>
	/// Fills the education panel and counts the remaining time down once a second while the panel
	/// is visible. The count is a local copy taken at start, not read back from the worker, and the
	/// course data is read at nKoulutusTehtava-1, so a course number of at least 1 must be set.
	/// </summary>
	public IEnumerator PaivitaKoulutuksessa () {
		print (koulutuksessa);
		AsetaMallinVaatteet("Koulutus_Malli2", HaeHuoneenTyontekijaNro(koulutuksessa));
		string aikaTeksti = null;
		int koulutustaJaljella = iOmat[HaeHuoneenTyontekijaNro(koulutuksessa)].tyo.koulutustaJaljella;
		int koulutusAikaAlussa = iOmat[HaeHuoneenTyontekijaNro(koulutuksessa)].tyo.koulutusAika;
		GameObject aikaObj = GameObject.Find("Koulutus_Aika");
		TextMesh aikaTextMesh = ((TextMesh)aikaObj.GetComponent(typeof(TextMesh)));
		TextMesh skipTextMesh = ((TextMesh)GameObject.Find("Koulutus_Skipteksti").GetComponent(typeof(TextMesh)));
		TextMesh nimiTeksti = (TextMesh)GameObject.Find("Koulutus_Nimi").GetComponent(typeof(TextMesh));
		((SpriteRenderer)GameObject.Find("Koulutus_Valokuva").GetComponent(typeof(SpriteRenderer))).sprite = 
			HaeHuoneenAmmattiValokuva(koulutuksessa);
		((SpriteRenderer)GameObject.Find("Koulutus_Sprite").GetComponent(typeof(SpriteRenderer))).sprite = 
			koulutustehtavat[nKoulutusTehtava-1].sprite;
		((TextMesh)GameObject.Find("Koulutus_Tyotehtava").GetComponent(typeof(TextMesh))).text = 
			koulutustehtavat[nKoulutusTehtava-1].nimi;
		StatsBar lBar = (StatsBar)GameObject.Find("Koulutus_Bar").GetComponent(typeof(StatsBar));
		nimiTeksti.text = HaeHuoneenTyontekijanNimi(koulutuksessa);
		while(aikaObj.activeInHierarchy){
			aikaTextMesh.text = "" + LaskeAika(koulutustaJaljella);
			skipTextMesh.text = "" + pc.AikaSeteleiksi3(koulutustaJaljella);
			// Bar length is remaining over starting time; 300 left of 1200 gives 0.25.
			lBar.AsetaPituus((koulutustaJaljella*1f)/koulutusAikaAlussa);
			yield return new WaitForSeconds(1);
			koulutustaJaljella --;
		}
	}

	public void PaivitaLukittu () {
		TextMesh hintaTekstiMesh = (TextMesh)GameObject.Find("Huone_Lukittu_Hinta").GetComponent(typeof(TextMesh));
		hintaTekstiMesh.text = "" + LaskeHuoneenHinta();
	}

	/// <summary>
	/// Fills the selected room's task list: name, time, pay and sprite for each row, where row i
	/// shows task i+1, plus the lock covers and the worker panel.
	/// </summary>
	public void PaivitaTehtavat () {
		int ammattiNro = HaeHuoneenAmmatti(nHuoneNro);
		int tasoNro = HaeHuoneenTyontekijanLevel();
		for(int i = 0; i < tyoTehtavaTekstit.Length; i++){
			string uusiNimi = ammatit[ammattiNro].tyoTehtavat[i].tyotehtava;
			tyoTehtavaTekstit[i].text = uusiNimi;
			TextMesh tuotaika = (TextMesh)GameObject.Find("InfoAika" + (i+1)).GetComponent(typeof(TextMesh));
			TextMesh tuopalkka = (TextMesh)GameObject.Find("InfoPalkka" + (i+1)).GetComponent(typeof(TextMesh));
			string tuotTheksti = null;
			// Each of the first three rows uses its own colour variant of the time text; a row
			// past the third would show an empty time.
			if(i == 0){
				tuotTheksti = "" + LaskeMuotoiltuAika4(LaskeHuoneenTyoaika(nHuoneNro, i+1));
			} else if(i == 1){
				tuotTheksti = "" + LaskeMuotoiltuAika(LaskeHuoneenTyoaika(nHuoneNro, i+1));
			} else if(i == 2){
				tuotTheksti = "" + LaskeMuotoiltuAika5(LaskeHuoneenTyoaika(nHuoneNro, i+1));
			}
			string tuopalkkaTeksti = "" + LaskeHuoneenPalkka(nHuoneNro, i+1);
			tuotaika.text = "" + tuotTheksti;
			tuopalkka.text = "" + pc.MuotoileRaha(LaskeHuoneenPalkka(nHuoneNro, i+1));
			SpriteRenderer s = (SpriteRenderer)GameObject.Find("Tyosprite" + (i+1)).GetComponent(typeof(SpriteRenderer));
			s.sprite = ammatit[ammattiNro].tyoTehtavat[i].sprite;

			((SpriteRenderer)GameObject.Find("Odottaa_Valokuva").GetComponent(typeof(SpriteRenderer))).sprite = 
				ammatit[ammattiNro].valokuva;

			// Task 2 unlocks at level 3 and task 3 at level 8, matching
			// HaeOmienSuurimmatTyotehtavat.
			if(i == 1){
				if(tasoNro >= 3){
					tehtavaUnlockit[0].SetActive(false);
				} else {
					tehtavaUnlockit[0].SetActive(true);
				}
			} else if (i == 2){
				if(tasoNro >= 8){
					tehtavaUnlockit[1].SetActive(false);
				} else {
					tehtavaUnlockit[1].SetActive(true);
				}
			}
		}

		TextMesh nimiTeksti = (TextMesh)GameObject.Find("Odottaa_Nimi").GetComponent(typeof(TextMesh));
		nimiTeksti.text = HaeHuoneenTyontekijanNimi();
		int nNro = HaeHuoneenTyontekijaNro(nHuoneNro);
		AsetaMallinVaatteet("Odottaa_Malli", nNro);

		TextMesh levelTeksti = (TextMesh)GameObject.Find("Odottaa_Levelteksti").GetComponent(typeof(TextMesh));
		StatsBar lBar = (StatsBar)GameObject.Find("Odottaa_Levelbar").GetComponent(typeof(StatsBar));
		levelTeksti.color = HaeHuoneenEtuliiteVari(nHuoneNro);
		lBar.MuutaVari(HaeHuoneenEtuliiteVari(nHuoneNro));
		levelTeksti.text = "" + HaeHuoneenTyontekijanLevel();
		lBar.AsetaPituus(HaeHuoneenTyontekijanExpProsentti());
		((SpriteRenderer)GameObject.Find("Odottaa_Reunat").GetComponent(typeof(SpriteRenderer))).color = 
			HaeHuoneenEtuliiteVari(nHuoneNro);
	}

	/// <summary>
	/// Shows the selected room's work countdown once a second until another room is selected or the
	/// panel hides. Like the other panels it counts a local copy down from the worker's remaining
	/// time at the moment it started.
	/// </summary>
	public IEnumerator PaivitaAika () {
		string aikaTeksti = null;
		int tyotaJaljella = iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.tyoAikaJaljella;
		int tyoAika = iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.tyoAika;
		GameObject aikaObj = GameObject.Find("aikaTeksti");
		int alkuHuoneNro = nHuoneNro;
		StatsBar tyoAikaBar = (StatsBar)GameObject.Find("Kaytossa_Bar").GetComponent(typeof(StatsBar));
		TextMesh skipTextMesh = ((TextMesh)GameObject.Find("Kaytossa_Skipteksti").GetComponent(typeof(TextMesh)));
		TextMesh tyotehtavaTeksti = ((TextMesh)GameObject.Find("Kaytossa_Tyotehtava").GetComponent(typeof(TextMesh)));
		tyotehtavaTeksti.text = HaeHuoneenTehtavaNimi(nHuoneNro);
		TextMesh nimiTeksti = (TextMesh)GameObject.Find("Kaytossa_Nimi").GetComponent(typeof(TextMesh));
		nimiTeksti.text = HaeHuoneenTyontekijanNimi();
		SpriteRenderer nTyoSprite = (SpriteRenderer)GameObject.Find("Kaytossa_Sprite").GetComponent(typeof(SpriteRenderer));
		nTyoSprite.sprite = ammatit[HaeHuoneenAmmatti(nHuoneNro)].tyoTehtavat[HaeHuoneenTehtavaNro(nHuoneNro)].sprite;
		TextMesh levelTeksti = ((TextMesh)GameObject.Find("Kaytossa_Levelteksti").GetComponent(typeof(TextMesh)));
		StatsBar levelBar = ((StatsBar)GameObject.Find("Kaytossa_Levelbar").GetComponent(typeof(StatsBar)));
		levelTeksti.color = HaeHuoneenEtuliiteVari(nHuoneNro);
		levelBar.MuutaVari(HaeHuoneenEtuliiteVari(nHuoneNro));
		((SpriteRenderer)GameObject.Find("Kaytossa_Reunat").GetComponent(typeof(SpriteRenderer))).color = 
			HaeHuoneenEtuliiteVari(nHuoneNro);
		((SpriteRenderer)GameObject.Find("Kaytossa_Valokuva").GetComponent(typeof(SpriteRenderer))).sprite = 
			HaeHuoneenAmmattiValokuva(nHuoneNro);
		AsetaMallinVaatteet("Kaytossa_Malli", HaeHuoneenTyontekijaNro(nHuoneNro));
		while(nHuoneNro == alkuHuoneNro && aikaObj.activeInHierarchy){
			aikaTeksti = LaskeAika(tyotaJaljella);
			tyoAikaTeksti.text = aikaTeksti;
			skipTextMesh.text = "" + pc.AikaSeteleiksi2(tyotaJaljella);
			levelTeksti.text = "" + HaeHuoneenTyontekijanLevel();
			// 30 left of 120 gives a bar of 0.25.
			tyoAikaBar.AsetaPituus((tyotaJaljella*1f)/tyoAika);
			levelBar.AsetaPituus(HaeHuoneenTyontekijanExpProsentti());
			yield return new WaitForSeconds(1);
			tyotaJaljella --;
		}
	}

	/// <summary>
	/// Shows a walking worker's panel and makes the second camera follow them each frame while the
	/// panel is visible.
	/// </summary>
	public IEnumerator PaivitaKavellaan () {

		AsetaMallinVaatteet("Kavellaan_Malli", HaeHuoneenTyontekijaNro(nHuoneNro));
		TextMesh ylempiTeksti = ((TextMesh) GameObject.Find("Kavellaan_Ylateksti").GetComponent(typeof(TextMesh)));
		GameObject tekstiObj = GameObject.Find("ToArriveTeksti");
		TextMesh alempiTeksti = ((TextMesh) tekstiObj.GetComponent(typeof(TextMesh)));
		int tNro = 0;
		string kohdeTeksti = null;
		string tyonimi = iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.nimi;
		TextMesh kavellaanTeksti = ((TextMesh) GameObject.Find("Kavellaan_Tekstia").GetComponent(typeof(TextMesh)));
		// tyo.toissa is set at the start of the walk in, so it tells an arriving worker from one
		// going home.
		if(iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.toissa){
			kohdeTeksti = "Waiting " + tyonimi + "\nto arrive";
		} else {
			ylempiTeksti.text = tyonimi;
			kohdeTeksti = tyonimi + "\nGoing home";
		}
		alempiTeksti.text = kohdeTeksti;
		int tyoNro = HaeHuoneenTyontekijaNro(nHuoneNro);
		Transform kamTr = ((Transform) GameObject.Find("Camera2").GetComponent(typeof(Transform)));
		kavellaanTeksti.text = kohdeTeksti;
		while(tekstiObj.activeInHierarchy){
			kamTr.position = iOmat[tyoNro].myTransform.position;
			kamTr.position = new Vector3(kamTr.position.x, kamTr.position.y, -3.519314f);
			// The camera keeps a fixed depth and is held inside a horizontal band of the street.
			kamTr.position = new Vector3(Mathf.Clamp(kamTr.position.x,-42.73958f,-37.28349f), kamTr.position.y, kamTr.position.z);
			yield return new WaitForSeconds(0);
		}
	}

	/// <summary>
	/// Shows the selected room's rest countdown, starting from the worker's remaining rest and
	/// scaling the bar by the profession's full rest time.
	/// </summary>
	public IEnumerator PaivitaLevataan () {
		AsetaMallinVaatteet("Levataan_Malli", HaeHuoneenTyontekijaNro(nHuoneNro));
		int alkuHuoneNro = nHuoneNro;
		string aikaTeksti = null;
		int lepoaJaljella = HaeHuoneenTyontekijanJaljellaOlevaLepoaika();
		int lepoaAlussa = HaeTyontekijanLepoaika(HaeHuoneenTyontekijaNro(nHuoneNro));
		GameObject aikaObj = GameObject.Find("Levataan_Aika");
		TextMesh aikaTextMesh = ((TextMesh)aikaObj.GetComponent(typeof(TextMesh)));
		TextMesh skipTextMesh = ((TextMesh)GameObject.Find("Levataan_Skipteksti").GetComponent(typeof(TextMesh)));
		TextMesh nimiTeksti = (TextMesh)GameObject.Find("Levataan_Nimi").GetComponent(typeof(TextMesh));
		((SpriteRenderer)GameObject.Find("Lepaa_Valokuva").GetComponent(typeof(SpriteRenderer))).sprite = 
			HaeHuoneenAmmattiValokuva(nHuoneNro);
		StatsBar lBar = (StatsBar)GameObject.Find("Levataan_Bar").GetComponent(typeof(StatsBar));
		nimiTeksti.text = HaeHuoneenTyontekijanNimi();
		while(nHuoneNro == alkuHuoneNro && aikaObj.activeInHierarchy){
			aikaTeksti = LaskeAika(lepoaJaljella);
			aikaTextMesh.text = "" + aikaTeksti;
			skipTextMesh.text = "" + pc.AikaSeteleiksi(lepoaJaljella);
			lBar.AsetaPituus((lepoaJaljella*1f)/lepoaAlussa);
			yield return new WaitForSeconds(1);
			lepoaJaljella --;
		}
	}

	/// <summary>
	/// Writes up to three top earners; with fewer hired workers the loop stops at the first missing
	/// slot.
	/// </summary>
	public void PaivitaTopWorkers () {
		Tyontekija[] topTyontekijat = HaeParhaitenTienaavat();
		for(int i = 0; i < 3; i++){
			if(i >= iOmat.Count){
				return;
			}
			TextMesh t2Text = (TextMesh)GameObject.Find("TopWorkerNimi"+(i+1)).GetComponent(typeof(TextMesh));
			TextMesh t3Text = (TextMesh)GameObject.Find("TopWorkerRaha"+(i+1)).GetComponent(typeof(TextMesh));
			t2Text.text = "" + topTyontekijat[i].nimi;
			t3Text.text = "" + pc.MuotoileRaha((int)topTyontekijat[i].rahaaTehty);
		}
	}

	/// <summary>
	/// huoneMaara starts at 2, so the first room bought brings it to 3 and the first room
	/// achievement.
	/// </summary>
	public void OstaHuone (int huoneNro) {
		huoneet[huoneNro].OstaHuone();
		huoneMaara ++;
		pc.SoitaAani(1);
		if(huoneMaara == 3){
			pc.AsetaAchievement(13);
		} else if(huoneMaara == 8){
			pc.AsetaAchievement(14);
		}
	}

	/// <summary>
	/// Adds a floor and saves the count; the three new rooms are numbered kerrokset*3+1 to +3 as in
	/// SpawnaaKerros, so raising kerrokset to 2 saves state 0 for rooms 7, 8 and 9.
	/// </summary>
	public void OstaKerros () {
		kerrokset ++;
		SpawnaaKerros();
		pc.SoitaAani(1);
		if(kerrokset == 1){
			pc.AsetaAchievement(15);
		} else if(kerrokset == 3){
			pc.AsetaAchievement(16);

		}
		PlayerPrefs.SetInt("Kerrokset", kerrokset);
		PlayerPrefs.SetInt("Huonetila" + (kerrokset*3+1), 0);
		PlayerPrefs.SetInt("Huonetila" + (kerrokset*3+2), 0);
		PlayerPrefs.SetInt("Huonetila" + (kerrokset*3+3), 0);
	}

	/// <summary>
	/// Floor price: the table for the first three floors, then 18·((k+1)^1.8 − k^1.8) − 15
	/// truncated; at k = 3 that is 18·(12.126 − 7.225) − 15 ≈ 73.
	/// </summary>
	public int HaeKerrosHinta () {
		int hinta;
		if(kerrokset < kerroshinnatVC.Length){
			hinta = kerroshinnatVC[kerrokset];
		} else {
			hinta = (int)(18 * Mathf.Pow(kerrokset+1, 1.8f) - 18 * Mathf.Pow(kerrokset, 1.8f) - 15);
		}
		return hinta;
	}

	/// <summary>
	/// Coin price: the table for the first three floors, then 2500000·((k+1)^2.7 − k^2.7), raised
	/// to the next multiple of 10000 one step at a time; at k = 3 that is about 57 million. From 27
	/// floors on a fixed 2000000000 is returned.
	/// </summary>
	public int HaeKerrosHintaCoins () {
		int hinta;

		if(kerrokset < kerroshinnatCoins.Length){
			hinta = kerroshinnatCoins[kerrokset];
		} else {
			int laskettuHinta = (int)(2500000 * Mathf.Pow(kerrokset+1, 2.7f) - 2500000 * Mathf.Pow(kerrokset, 2.7f));
			if(kerrokset >= 27){
				hinta = 2000000000;
			} else {
				while(laskettuHinta % 10000 != 0){
					laskettuHinta++;
				}
				hinta = laskettuHinta;
			}
		}
		return hinta;
	}

	/// <summary>
	/// Spawns the floor for the current kerrokset above the earlier ones, 0.70552 apart, and moves
	/// the roof above it.
	/// </summary>
	public void SpawnaaKerros () {
		GameObject k = (GameObject)Instantiate(kerrosObj, this.transform.position, this.transform.rotation);
		k.transform.localScale = new Vector3(3.128642f, 3.128642f, 1);
		k.transform.parent = (Transform) GameObject.Find("tyopaikka").GetComponent(typeof(Transform));
		k.transform.localPosition = new Vector3(0.01721992f, 0.3837978f + kerrokset * 0.70552f, 0);
		k.name = "Kerros" + (kerrokset + 1);
		katto.localPosition = new Vector3(katto.localPosition.x, 0.8853058f + kerrokset * 0.70552f, katto.localPosition.z);

		Tyohuone[] huoneTs = null;
		// The three rooms are picked by child name, so their order does not depend on the order
		// GetComponentsInChildren returns.
		huoneTs = k.GetComponentsInChildren<Tyohuone>();
		int[] indeksit = new int[3];
		for(int i = 0; i < huoneTs.Length; i++){
			if(huoneTs[i].gameObject.name == "huone1"){
				indeksit[0] = i;
			} else if (huoneTs[i].gameObject.name == "huone2"){
				indeksit[1] = i;
			} else if (huoneTs[i].gameObject.name == "huone3"){
				indeksit[2] = i;
			}
		}
		huoneet.Add(huoneTs[indeksit[0]]);
		huoneet.Add(huoneTs[indeksit[1]]);
		huoneet.Add(huoneTs[indeksit[2]]);
		// After the adds the new rooms sit at kerrokset*3+1..+3, which holds only while the list
		// grew in step with the floor count.
		huoneet[kerrokset*3 + 1].huoneNro = kerrokset*3 + 1;
		huoneet[kerrokset*3 + 2].huoneNro = kerrokset*3 + 2;
		huoneet[kerrokset*3 + 3].huoneNro = kerrokset*3 + 3;
		// Renaming to the global number leaves no two rooms with the same child name across
		// floors.
		huoneet[kerrokset*3 + 1].gameObject.name = "huone" + (kerrokset*3 + 1);
		huoneet[kerrokset*3 + 2].gameObject.name = "huone" + (kerrokset*3 + 2);
		huoneet[kerrokset*3 + 3].gameObject.name = "huone" + (kerrokset*3 + 3);
		huoneet[kerrokset*3 + 1].huonetila = 0;
		huoneet[kerrokset*3 + 2].huonetila = 0;
		huoneet[kerrokset*3 + 3].huonetila = 0;

		pc.AsetaKameranRajat(1, 2.2433f);
	}

	/// <summary>
	/// Hires candidate nro into the selected room, or with palkkausHuoneeseen false into the
	/// lowest-numbered free room (state 1) by selecting it and calling itself; if no room is free
	/// nothing happens.
	/// </summary>
	public void PalkkaaTyontekija (int nro, bool palkkausHuoneeseen) {
		if(palkkausHuoneeseen){
			// A one-time gift for one candidate name and profession, guarded by a PlayerPrefs key
			// so it is paid once per save.
			if(iMyytavat[nro].tyo.nimi == "Pat" && iMyytavat[nro].tyo.ammattiNro == (int)ammnimet.Postin_kantaja && !PlayerPrefs.HasKey("PostmanPat")){
				pc.AvaaIkkuna("# Postman Pat, Postman Pat,\nPostman Pat and his\nblack and white cat,\nEarly in the morning,\nJust as day is dawning,\nHe picks up all the post\nbags in his van. #");
				pc.AvaaIkkuna("# Postman Pat, Postman Pat,\nPostman Pat and his\nblack and white cat,\nAll the birds are singing,\nAnd the day is just beginning,\nPat feels he's a really\nhappy man. #");
				pc.AvaaIkkuna("You received\n"+ 10 +" virtual cards\nfrom Postman Pat!");
				pc.LisaaSeteli(10, Vector3.zero, 4);
				PlayerPrefs.SetInt("PostmanPat", 1);
				pc.AsetaAchievement(33);
			}
			int huoneNro = nHuoneNro;
			// The candidate becomes the last hired worker, so its worker number is the old count.
			omatTyonTekijat.Add(myytavatTyonTekijat[nro]);
			iOmat.Add(iMyytavat[nro]);

			huoneet[huoneNro].AsetaTyontekija(omatTyonTekijat.Count-1);
			huoneet[huoneNro].VaihdaHuonetila(2);
			iOmat[omatTyonTekijat.Count-1].tyo.AsetaNro(omatTyonTekijat.Count-1);
			// Palkkaa runs on the candidate before the candidate lists drop it below.
			iMyytavat[nro].tyo.Palkkaa(huoneNro);
			// Parked far off-screen and scaled like workers spawned by SpawnaaOmat, until walked
			// in.
			myytavatTyonTekijat[nro].transform.position = new Vector3(-80f, 20f, myytavatTyonTekijat[nro].transform.position.z);
			myytavatTyonTekijat[nro].transform.localScale = new Vector3(0.4f, 0.4f, 1.5f);
			myytavatTyonTekijat[nro].transform.parent = (Transform) GameObject.Find("PalkatutTyontekijat").GetComponent(typeof(Transform));
			myytavatTyonTekijat[nro].name = "Tyontekija" + (iOmat.Count-1);
			iMyytavat[nro].AsetaLayer(0);
			int tyojaljella = PlayerPrefs.GetInt("MyynnissaOlevat")-1;
			int omat = PlayerPrefs.GetInt("OmatTyontekijat")+1;
			PlayerPrefs.SetInt("MyynnissaOlevat", tyojaljella);
			PlayerPrefs.SetInt("OmatTyontekijat", omat);
			// Removing the candidate shifts later candidates down one; PaivitaTyoObjektit
			// renumbers and re-saves them.
			myytavatTyonTekijat.RemoveAt(nro);
			iMyytavat.RemoveAt(nro);
			myytavatObjektit[nro].SetActive(false);
			myytavatObjektit.RemoveAt(nro);
			PaivitaTyoObjektit();
			nTyoNro = HaeHuoneenTyontekijaNro(huoneNro);
			pc.AvaaTyo(false);
			pc.AvaaHuoneNakyma(2);
			pc.SoitaAani(1);

			if(iOmat[omatTyonTekijat.Count-1].tyo.etuliite == 5){
				pc.AsetaAchievement(25);
			}
			// The loop breaks on the first profession with nobody hired, so the achievement is
			// given only when every profession has at least one worker.
			int[] test = HaeOmienAmmatit();
			for(int i = 0; i < test.Length; i++){
				if(test[i] == 0){
					break;
				}
				if(i == test.Length -1){
					pc.AsetaAchievement(24);

				}
			}
		} else {
			for(int i = 1; i < huoneet.Count; i++){
				if(huoneet[i].huonetila == 1){
					nHuoneNro = i;
					PalkkaaTyontekija(nro, true);
					pc.AvaaIkkuna("Hired into\nroom " + i + "!");
					break;
				}
			}
		}
		
	}

	/// <summary>
	/// Fires worker nro: frees the room (state 1), drops the worker from the lists and closes the
	/// gap by moving every later worker and their saved keys down one number.
	/// </summary>
	public void ErotaTyontekija (int nro) {
		pc.AvaaTyoNakyma(1);

		int huoneNro = iOmat[nro].tyo.HaeOmaHuoneNro();
		huoneet[huoneNro].VaihdaHuonetila(1);
		PlayerPrefs.SetInt("Koulutettu" + huoneNro, 0);
		// The card object is destroyed later by PaivitaOmatTyoObjektit; only the list entry goes
		// now.
		poistamattomatObjektit.Add(nro);
		pc.AvaaTyoNakyma(1);
		spawnatutOTO--;
		omatObjektit.RemoveAt(nro);

		iOmat[nro].tyo.Erota ();
		omatTyonTekijat.RemoveAt(nro);
		iOmat.RemoveAt(nro);
		// Firing worker 1 of four: workers 2 and 3 become 1 and 2, and their saved data and task
		// keys follow.
		for(int i = nro; i < iOmat.Count; i++){
			iOmat[i].tyo.nro -= 1;
			iOmat[i].tyo.TallennaOmanTiedot();
			PlayerPrefs.SetInt("TehtavaNro" + i, PlayerPrefs.GetInt("TehtavaNro" + (i+1)));
			iOmat[i].tyo.LisaaRahaaTehty(0);
		}
		// The last number is free now; the next worker hired gets it without earnings.
		PlayerPrefs.SetInt("TopWorker" + iOmat.Count, 0);
		// Rooms holding a later worker (state 2 or above) are pointed one number lower and the new
		// mapping is saved; firing 1 makes the room of worker 3 record 2.
		for(int i = 1; i < huoneet.Count; i++){
			if(huoneet[i].tyontekijaNro > nro && huoneet[i].huonetila >= 2){
				huoneet[i].AsetaTyontekija(huoneet[i].tyontekijaNro-1);
				PlayerPrefs.SetInt("Palkattu" + huoneet[i].tyontekijaNro, i);
			}
		}
		PlayerPrefs.SetInt("OmatTyontekijat", PlayerPrefs.GetInt("OmatTyontekijat")-1);
		pc.tyonapit[0].SetActive(true);
		pc.tyonapit[1].SetActive(true);
		pc.tyonapit[2].SetActive(true);
	}

	/// <summary>
	/// The prefix name is read after the upgrade, so the message shows the new endurance.
	/// </summary>
	public void NostaEndurance () {
		int nNro = HaeHuoneenTyontekijaNro(nHuoneNro);
		iOmat[nNro].tyo.NostaEndurance();
		string tyontekijanNimi = HaeHuoneenTyontekijanNimi (nHuoneNro);
		string etuliite = etuliitteet[HaeHuoneenEtuliite(nHuoneNro)].etuLiite;
		pc.AvaaIkkuna("Congratulations,\n\n" + tyontekijanNimi + "'s endurance is now\n" + etuliite + "!");
	}

	/// <summary>
	/// Fills the inspection panel of nTyoNro by child name, then refreshes its experience bar once
	/// a second while the bar is visible.
	/// </summary>
	public IEnumerator PaivitaTarkastelu () {
		int nNro = nTyoNro;
		int ammattiNro = iOmat[nNro].tyo.ammattiNro;
		int huoneNro = HaeTyontekijanHuone(nNro);
		TextMesh[] tekstit = null;
		tekstit = tarkasteluObject.GetComponentsInChildren<TextMesh>();
		for(int i = 0; i < tekstit.Length; i++){
			string nNimi = tekstit[i].gameObject.name;
			if(nNimi == "Nimi"){
				tekstit[i].text = "" + iOmat[nNro].tyo.nimi;
			} else if(nNimi == "Etuliite"){
				tekstit[i].text = "" + etuliitteet[iOmat[nNro].tyo.etuliite].etuLiite;
			} else if (nNimi == "Ammatti"){
				tekstit[i].text = "" + HaeAmmattiNimi(ammattiNro);
			} else if (nNimi == "Levelteksti"){
				tekstit[i].text = "" + iOmat[nNro].tyo.level;
				tekstit[i].color = HaeHuoneenEtuliiteVari(huoneNro);
			}
		}
		AsetaMallinVaatteet("Malli_Tarkastelu", nNro);
		GameObject obj = GameObject.Find("Tarkastelu_Bar");
		StatsBar levelBar = (StatsBar)obj.GetComponent(typeof(StatsBar));
		levelBar.MuutaVari(HaeHuoneenEtuliiteVari(huoneNro));
		((SpriteRenderer)GameObject.Find("Tarkastelu_Reunat").GetComponent(typeof(SpriteRenderer))).color = 
			HaeHuoneenEtuliiteVari(huoneNro);
		while(obj.activeInHierarchy){
			levelBar.AsetaPituus(HaeTyontekijanExpProsentti());
			yield return new WaitForSeconds(1);
		}
	}

	/// <summary>
	/// Brings the own-worker list up to date in three steps: spawn missing floor backgrounds and
	/// cards, refill every card, then destroy cards of fired workers. Spawn counters keep earlier
	/// objects from being spawned again.
	/// </summary>
	public void PaivitaOmatTyoObjektit () {
		// One background per floor 0..kerrokset, stacked downward 3.04658 apart and labelled from
		// 1.
		for(int i = spawnatutKTaustat; i < kerrokset+1; i++){
			GameObject obj2 = (GameObject)Instantiate(kerrosTausta, this.transform.position, this.transform.rotation);
			obj2.name = "Kerrostausta"+i;
			obj2.transform.parent = (Transform)GameObject.Find("Omat").GetComponent(typeof(Transform));
			obj2.transform.localPosition = new Vector3(1.82304f, 0.47487f - i * 3.04658f, -3);
			TextMesh tData = obj2.GetComponentInChildren<TextMesh>();
			tData.text = "" + (i+1);
			spawnatutKTaustat++;
		}
		for(int i = spawnatutOTO; i < omatTyonTekijat.Count; i++){
			GameObject obj = (GameObject)Instantiate(tyontekijaOmaObjectFull, this.transform.position, this.transform.rotation);
			obj.name = "OmaTyoObject"+i;
			// Card position from the worker's room: floor (room−1)/3 and column 0, 1, 2 for rooms
			// 1, 2, 3 of a floor; room 5 gives floor 1, and 5 % 3 = 2 gives column 1.
			int huoneTila = (HaeTyontekijanHuone(i)-1)/3;
			int paikkaNro = (int)(HaeTyontekijanHuone(i)*1f)%3;
			if(paikkaNro == 0){
				paikkaNro = 2;
			} else if (paikkaNro == 1){
				paikkaNro = 0;
			} else {
				paikkaNro = 1;
			}
			Transform owner = ((Transform) GameObject.Find("Kerrostausta" + huoneTila).GetComponent(typeof(Transform)));
			obj.transform.parent = owner;
			obj.transform.localPosition = new Vector3(39.89f + 1.83f*paikkaNro, -1.84f, 0);
			omatObjektit.Add(obj);

			// The model inside the new card is renamed at once so the next search by the plain
			// name cannot return this copy.
			GameObject objMalli = GameObject.Find("MalliMyytava");
			objMalli.name = "MalliMyytava" + i;
			AsetaMallinVaatteet(objMalli, i);
			spawnatutOTO++;
		}
		for(int i = 0; i < omatTyonTekijat.Count; i++){
			// A fire moves the workers after it down one place, and their cards with them.
			omatObjektit[i].name = "OmaTyoObject" + i;
			int ammattiNro = iOmat[i].tyo.ammattiNro;
			string etuliite = etuliitteet[iOmat[i].tyo.etuliite].etuLiite;
			TextMesh[] tekstit = null;
			tekstit = omatObjektit[i].GetComponentsInChildren<TextMesh>();
			for(int n = 0; n < tekstit.Length; n++){
				string textNimi = tekstit[n].gameObject.name;
				if(textNimi == "Nimi"){
					tekstit[n].text = "" + iOmat[i].tyo.nimi;
				} else if(textNimi == "Omat_Levelteksti"){
					tekstit[n].text = "" + iOmat[i].tyo.level;
					tekstit[n].color = HaeHuoneenEtuliiteVari(HaeTyontekijanHuone(i));
				}
			}
			SpriteRenderer[] sRenderts = null;
			sRenderts = omatObjektit[i].GetComponentsInChildren<SpriteRenderer>();
			for(int n = 0; n < sRenderts.Length; n++){
				string nimi = sRenderts[n].gameObject.name;
				if(nimi == "Omat_Valokuva"){
					sRenderts[n].sprite = HaeHuoneenAmmattiValokuva(HaeTyontekijanHuone(i));
				} else if(nimi == "Omat_Reunat"){
					sRenderts[n].color = HaeHuoneenEtuliiteVari(HaeTyontekijanHuone(i));
				}
			}
			StatsBar lBar = (StatsBar)omatObjektit[i].GetComponentInChildren(typeof(StatsBar));
			lBar.MuutaVari(HaeHuoneenEtuliiteVari(HaeTyontekijanHuone(i)));
			lBar.AsetaPituus(HaeTyontekijanExpProsentti(i));
			OnMouseMyytava mouseMyy = omatObjektit[i].GetComponentInChildren<OnMouseMyytava>();
			mouseMyy.omaTyontekija = true;
			mouseMyy.myyntiNro = i;
		}
		// Fired workers' cards, queued by ErotaTyontekija, are found by name and destroyed, and
		// the queue is emptied.
		if(poistamattomatObjektit.Count > 0){
			for(int i = 0; i < poistamattomatObjektit.Count; i++){
				int nro = poistamattomatObjektit[i];
				print(nro);
				Destroy(GameObject.Find("OmaTyoObject" + nro));
			}
			poistamattomatObjektit.Clear();
		}
	}

	/// <summary>
	/// Refills every candidate card, renumbers and saves each candidate, and stacks the cards 2.53
	/// apart with the end piece below; seven cards put it at y = -0.5 − 7·2.53 = -18.21.
	/// </summary>
	public void PaivitaTyoObjektit () {
		for(int i = 0; i < myytavatTyonTekijat.Count; i++){
			int ammattiNro = iMyytavat[i].tyo.ammattiNro;
			string etuliite = etuliitteet[iMyytavat[i].tyo.etuliite].etuLiite;
			TextMesh[] tekstit = null;
			tekstit = myytavatObjektit[i].GetComponentsInChildren<TextMesh>();
			for(int u = 0; u < tekstit.Length; u++){
				string textNimi = tekstit[u].gameObject.name;
				if(textNimi == "Nimi"){
					tekstit[u].text = "" + iMyytavat[i].tyo.nimi;
				} else if (textNimi == "Etuliite"){
					tekstit[u].text = "" + etuliite;
				} else if (textNimi == "Ammatti"){
					tekstit[u].text = "" + HaeAmmattiNimiMuotoiltu(ammattiNro);
				} else if (textNimi == "Cost"){
					tekstit[u].text = "" + pc.MuotoileRaha(LaskeTyontekijanHinta(i));
				} else if (textNimi == "NappiTeksti"){
					tekstit[u].text = "Hire";
				}
				// Before the tutorial hire, the first candidate's price reads FREE.
				if(i == 0 && !tutorialPalkattu && textNimi == "Cost"){
					tekstit[u].text = "FREE";
				}
			}
			SpriteRenderer[] sRenderts = null;
			sRenderts = myytavatObjektit[i].GetComponentsInChildren<SpriteRenderer>();
			for(int u = 0; u < sRenderts.Length; u++){
				if(sRenderts[u].gameObject.name == "Tyo_Valokuva"){
					sRenderts[u].sprite = ammatit[ammattiNro].valokuva;
				}
				// The coin icon on the card differs for ammnimet.Varainhoitaja.
				if(sRenderts[u].gameObject.name == "kolikkoMyytavassa"){
					if(ammattiNro == (int)ammnimet.Varainhoitaja){
						sRenderts[u].sprite = pc.rndSpritet[2];
					} else {
						sRenderts[u].sprite = pc.rndSpritet[1];
					}
				}
			}
			OnMouseMyytava mouseMyy = myytavatObjektit[i].GetComponentInChildren<OnMouseMyytava>();
			mouseMyy.myyntiNro = i;
			iMyytavat[i].tyo.nro = i;
			iMyytavat[i].tyo.TallennaMyytavanTiedot();
			myytavatObjektit[i].transform.localPosition = new Vector3(27.366f, -0.5f - i * 2.53f, -1.5f);
		}
		GameObject.Find("LoppuPala").transform.localPosition = new Vector3(27.366f, -0.5f - myytavatTyonTekijat.Count * 2.53f, -1.5f);
	}

	public void AsetaTutorialPalkattu () {
		tutorialPalkattu = true;
	}

	/// <summary>
	/// Draws seven new candidates: how many come from each profession tier, a shuffled list of
	/// values handed to AsetaAmmatti, and gender and name. The mix depends on pc.ymparistolevel.
	/// </summary>
	public void ArvoTyoObjektit () {
		pc.AvaaTyoNakyma(0);
		int tyoaikaia = 7;
		int japaniLevel = pc.ymparistolevel;
		int[] tierit = new int[5];
		// Tier 4 always gets one; each branch below adds the rest so the counts sum to seven.
		tierit[4] = 1;
		if(japaniLevel == 0){
			tierit[0] = 2;
			tierit[1] = 2;
			tierit[2] = 0;
			tierit[3] = 0;
			// Level 0: base 2, 2, 0, 0, 1 plus one each for two different tiers among 0–3.
			int arvottuNro = UnityEngine.Random.Range(0,4);
			int arvottuNro2 = UnityEngine.Random.Range(0,4);
			while(arvottuNro2 == arvottuNro){
				arvottuNro2 = UnityEngine.Random.Range(0, 4);
			}
			tierit[arvottuNro] += 1;
			tierit[arvottuNro2] += 1;
		} else if(japaniLevel == 1){
			tierit[0] = 1;
			tierit[1] = 3;
			tierit[2] = 0;
			tierit[3] = 0;
			int arvottuNro = UnityEngine.Random.Range(0,4);
			int arvottuNro2 = UnityEngine.Random.Range(0,4);
			while(arvottuNro2 == arvottuNro){
				arvottuNro2 = UnityEngine.Random.Range(0, 4);
			}
			// From level 1, if neither draw hit tier 2, the second draw is moved to tier 2 three
			// times in four.
			if(arvottuNro2 != 2 && arvottuNro != 2 && UnityEngine.Random.Range(0,4) > 0){
				arvottuNro2=2;
			}
			tierit[arvottuNro] += 1;
			tierit[arvottuNro2] += 1;
		} else if(japaniLevel == 2){
			tierit[0] = 0;
			tierit[1] = 2;
			tierit[2] = 0;
			tierit[3] = 1;
			int arvottuNro = UnityEngine.Random.Range(0,4);
			int arvottuNro2 = UnityEngine.Random.Range(0,4);
			// Level 2 adds a third draw, which may repeat a tier already drawn.
			int arvottuNro3 = UnityEngine.Random.Range(0,4);
			while(arvottuNro2 == arvottuNro){
				arvottuNro2 = UnityEngine.Random.Range(0, 4);
			}
			if(arvottuNro2 != 2 && arvottuNro != 2 && UnityEngine.Random.Range(0,4) > 0){
				arvottuNro2=2;
			}
			tierit[arvottuNro] += 1;
			tierit[arvottuNro2] += 1;
			tierit[arvottuNro3] += 1;
		} else if(japaniLevel >= 3){
			tierit[0] = 0;
			tierit[1] = 1;
			tierit[2] = 0;
			tierit[3] = 1;
			// Level 3 and up: the first draw is limited to tiers 0–2, the third to 2–3 and the
			// fourth to 3–4, so tier 4 can get a second candidate.
			int arvottuNro = UnityEngine.Random.Range(0,3);
			int arvottuNro2 = UnityEngine.Random.Range(0,4);
			int arvottuNro3 = UnityEngine.Random.Range(2,4);
			int arvottuNro4 = UnityEngine.Random.Range(3,5);
			while(arvottuNro2 == arvottuNro){
				arvottuNro2 = UnityEngine.Random.Range(0, 4);
			}
			if(arvottuNro2 != 2 && arvottuNro != 2 && UnityEngine.Random.Range(0,4) > 0){
				arvottuNro2=2;
			}
			tierit[arvottuNro] += 1;
			tierit[arvottuNro2] += 1;
			tierit[arvottuNro3] += 1;
			tierit[arvottuNro4] += 1;
		}
		int[] tyoAikaa = new int[7];
		List<int> arvottavat = new List<int>();
		if(japaniLevel == 0){
			arvottavat.Add(0);
			arvottavat.Add(0);
			arvottavat.Add(0);
			arvottavat.Add(0);
			arvottavat.Add(UnityEngine.Random.Range(0, 2));
			arvottavat.Add(UnityEngine.Random.Range(0, 3));
			arvottavat.Add(UnityEngine.Random.Range(1, 5));
		} else if(japaniLevel == 1){
			arvottavat.Add(0);
			arvottavat.Add(0);
			arvottavat.Add(0);
			arvottavat.Add(1);
			arvottavat.Add(UnityEngine.Random.Range(0, 2));
			arvottavat.Add(UnityEngine.Random.Range(0, 3));
			arvottavat.Add(UnityEngine.Random.Range(1, 5));
		} else if(japaniLevel == 2){
			arvottavat.Add(UnityEngine.Random.Range(0, 2));
			arvottavat.Add(UnityEngine.Random.Range(0, 2));
			arvottavat.Add(UnityEngine.Random.Range(0, 3));
			arvottavat.Add(UnityEngine.Random.Range(0, 5));
			arvottavat.Add(UnityEngine.Random.Range(1, 3));
			arvottavat.Add(UnityEngine.Random.Range(2, 4));
			arvottavat.Add(UnityEngine.Random.Range(2, 6));
		} else if(japaniLevel >= 3){
			arvottavat.Add(UnityEngine.Random.Range(0, 4));
			arvottavat.Add(UnityEngine.Random.Range(0, 4));
			arvottavat.Add(UnityEngine.Random.Range(0, 5));
			arvottavat.Add(UnityEngine.Random.Range(1, 4));
			arvottavat.Add(UnityEngine.Random.Range(2, 5));
			arvottavat.Add(UnityEngine.Random.Range(2, 6));
			arvottavat.Add(UnityEngine.Random.Range(4, 6));
		}
		// Drawing and removing from the seven-value pool uses each pool value exactly once, in
		// random order.
		for(int i = 0; i < 7; i++){
			int arvottu = UnityEngine.Random.Range(0, arvottavat.Count);
			tyoAikaa[i] = arvottavat[arvottu];
			arvottavat.RemoveAt(arvottu);
		}
		if(japaniLevel == 0 && pc.tutorial < 40){ // työaikafix
			tyoAikaa[0] = 2;
		}

		// hlöiden määrä, hlön ominaisuudet
		SpawnaaMyytavat(tyoaikaia);
		if(PlayerPrefs.HasKey("TutorialPalkattu")){
			tutorialPalkattu = true;
		}
		for(int i = 0; i < myytavatTyonTekijat.Count; i++){
			int ammattiNro;
			if(i == 0 && !tutorialPalkattu){
				ammattiNro = 0; // tutorialia varten
			} else if(i == 1 && !tutorialPalkattu){
				ammattiNro = 1;
			} else if(i < tierit[0]){
				ammattiNro = ArvoTierista(0);
			} else if(i < tierit[0] + tierit[1]){
				ammattiNro = ArvoTierista(1);
			} else if(i < tierit[0] + tierit[1] + tierit[2]){
				ammattiNro = ArvoTierista(2);
			} else if(i < tierit[0] + tierit[1] + tierit[2] + tierit[3]){
				ammattiNro = ArvoTierista(3);
			} else {
				ammattiNro = ArvoTierista(4);
			}
			string ammattiNimi = HaeAmmattiNimi(ammattiNro);
			int tyoAika = tyoAikaa[i];
			bool nainen;
			if(UnityEngine.Random.Range(0, 2) == 1){
				nainen = true;
			} else {
				nainen = false;
			}

			// Gender adjustments: Varainhoitaja women become men one time in three, Neuvottelija
			// candidates are always men, and Opettaja men become women one time in three.
			if((ammattiNro == (int)ammnimet.Varainhoitaja) && nainen != false){
				int rndNro = UnityEngine.Random.Range(0, 3);
				if(rndNro == 0){
					nainen = false;
				}
			} else if ( (ammattiNro == (int)ammnimet.Neuvottelija) && nainen != false ){
				nainen = false;
			} else if((ammattiNro == (int)ammnimet.Opettaja) && nainen == false){
				if(UnityEngine.Random.Range(0, 3) == 0){ // enemmän naispuolisia
					nainen = true;
				}
			}

			iMyytavat[i].tyo.nro = i;
			iMyytavat[i].nainen = nainen;
			iMyytavat[i].VaihdaVaateKokonaisuus(ammattiNimi);
			iMyytavat[i].tyo.AsetaAmmatti(ammattiNimi, tyoAika);

			if(!nainen){
				iMyytavat[i].tyo.nimi = Tietoja.ArvoNimi();
			} else {
				iMyytavat[i].tyo.nimi = Tietoja.ArvoNimiN();
			}
		}
		// The saved count lets SpawnaaArvotutTyontekijat respawn the same number after a restart.
		PlayerPrefs.SetInt("MyynnissaOlevat", tyoaikaia);
		PaivitaTyoObjektit();
		pc.AvaaTyo(false);
		arvotutSpawnattu = true;
	}

	/// <summary>
	/// Builds candidates and hired workers from saved data once; after ArvoTyoObjektit or a first
	/// run of this it returns at once.
	/// </summary>
	public void TarkistaSpawnataankoArvotut () {
		if(arvotutSpawnattu){
			return;
		}
		
		SpawnaaArvotutTyontekijat();
		SpawnaaOmat();
	}

	public void SpawnaaMyytavat (int maara) {
		SpawnaaMyytavat(maara, false);
	}

	/// <summary>
	/// Spawns maara candidate cards, each holding a model, then wraps every model in the list as an
	/// Ihminen. Since it appends one Ihminen per model in the list, iMyytavat must be empty
	/// beforehand; with eiUusiPaiva the saved candidate data is loaded back in.
	/// </summary>
	public void SpawnaaMyytavat (int maara, bool eiUusiPaiva) {
		for(int i = 0; i < maara; i++){
			GameObject myytavaObj = 
				(GameObject)Instantiate(tyontekijaObjectFull, new Vector3(-42f, 2.85f - i * 2, -6f), this.transform.rotation);
			myytavaObj.name = "TyontekijaObject" + i;
			myytavaObj.transform.parent = (Transform)GameObject.Find("Hire").GetComponent(typeof(Transform));

			// Renamed at once so the next search by the plain name finds the next card's model.
			GameObject malli = GameObject.Find("MalliMyytava");
			malli.name = "MalliMyytava" + i;

			myytavatObjektit.Add(myytavaObj);
			myytavatTyonTekijat.Add(malli);
		}
		for(int i = 0; i < myytavatTyonTekijat.Count; i++){
			iMyytavat.Add((Ihminen)myytavatTyonTekijat[i].GetComponent(typeof(Ihminen)));
			if(eiUusiPaiva){
				iMyytavat[i].tyo.nro = i;
				iMyytavat[i].tyo.LataaMyytavanTiedot();
			}
		}
		PaivitaTyoObjektit();
	}

	public void SpawnaaArvotutTyontekijat () {
		int maara = PlayerPrefs.GetInt("MyynnissaOlevat");
		pc.AvaaTyoNakyma(0);
		SpawnaaMyytavat(maara, true);
		arvotutSpawnattu = true;
		pc.AvaaTyo(false);
	}

	/// <summary>
	/// Throws away the current candidates and draws a fresh set.
	/// </summary>
	public void TyontekijaRefresh () {
		// nappia painettu
		for(int i = 0; i < myytavatObjektit.Count; i ++) {
			Destroy(myytavatObjektit[i]);
		} 
		iMyytavat.Clear();
		myytavatTyonTekijat.Clear();
		myytavatObjektit.Clear();
		ArvoTyoObjektit();
		pc.AvaaTyoNakyma(0);
	}

	/// <summary>
	/// Respawns the saved number of hired workers off-screen and loads each one's data by index;
	/// the lists must start empty for omatTyonTekijat[i] to be the new object.
	/// </summary>
	public void SpawnaaOmat () {
		int amaara = PlayerPrefs.GetInt("OmatTyontekijat");

		for(int i = 0; i < amaara; i++){
			GameObject omaTyontekija 
				= (GameObject)Instantiate(tyontekijaObject, new Vector3(-80f,50f,-6f), this.transform.rotation);
			omaTyontekija.name = "Tyontekija" + i;
			omatTyonTekijat.Add(omaTyontekija);
			iOmat.Add((Ihminen)omatTyonTekijat[i].GetComponent(typeof(Ihminen)));
			omatTyonTekijat[i].transform.localScale = new Vector3(0.4f, 0.4f, 1.5f);
			omatTyonTekijat[i].transform.parent = (Transform)GameObject.Find("PalkatutTyontekijat").GetComponent(typeof(Transform));
			iOmat[i].tyo.tyonTekija = true;
			iOmat[i].tyo.nro = i;
			iOmat[i].tyo.LataaOmanTiedot();
		}
	}

	public void JatkaOmienPelia () {  // jatketaan pelejä jotka ovat kesken
		for(int i = 0; i < iOmat.Count; i++){
			iOmat[i].tyo.JatkaPelia(false);
		}
	}

	/// <summary>
	/// Uniform pick among professions of the given tier.
	/// </summary>
	public int ArvoTierista (int haluttuTier) {
		List<int> tArvot = new List<int>();
		for(int i = 0; i < ammatit.Length; i++){
			if(ammatit[i].tier == haluttuTier){
				tArvot.Add(i);
			}
		}
		int indeksi = UnityEngine.Random.Range(0, tArvot.Count);
		return tArvot[indeksi];
	}

	public int ArvoKaikista () {
		return UnityEngine.Random.Range(0, ammatit.Length);
	}

	public int ArvoEtuliite () {
		return UnityEngine.Random.Range (0, etuliitteet.Length);
	}

	public void RandLiike (float alkupiste, int nro) {
		StartCoroutine(iOmat[nro].tyo.AloitaRandLiike(alkupiste, 4));
	}

	/// <summary>
	/// Rooms are counted from 1; slot 0 is not a room.
	/// </summary>
	public void AloitaPalkkaBoost () {
		for(int i = 1; i < huoneet.Count; i++){
			huoneet[i].AloitaPalkkaBoost(palkkaBoostLevel);
		}
	}

	public void LopetaPalkkaBoost () {
		for(int i = 1; i < huoneet.Count; i++){
			huoneet[i].LopetaPalkkaBoost();
		}
	}

	public void AsetaPalkkaBoostLevel (int puLevel) {
		palkkaBoostLevel = puLevel;
	}

	/// <summary>
	/// Uses the level last set with AsetaExpBoostLevel, so that is called first.
	/// </summary>
	public void AloitaExpBoost () {
		for(int i = 0; i < iOmat.Count; i++){
			iOmat[i].tyo.AloitaExpBoost(expBoostLevel);
		}
	}

	public void LopetaExpBoost () {
		for(int i = 0; i < iOmat.Count; i++){
			iOmat[i].tyo.LopetaExpBoost();
		}
	}

	public void AsetaExpBoostLevel (int puLevel) {
		expBoostLevel = puLevel;
	}

	public void SytytaHuonevalo () {
		huonevalo.SetActive(true);
		pc.SoitaAani(7);
	}

	/// <summary>
	/// The light stays on while any room has a worker standing by (state 2).
	/// </summary>
	public void SammutaHuonevalo () {
		for(int i = 1; i < huoneet.Count; i++){
			if(huoneet[i].huonetila == 2){
				return;
			}
		}
		huonevalo.SetActive(false);
	}

	/// <summary>
	/// Waits for any running ready banner and for start-up, then shows this one; the busy flag is
	/// set synchronously inside the started coroutine, so a second waiter sees it before resuming.
	/// </summary>
	public IEnumerator ValmisViesti (int nro) {
		while(valmisviestiPaalla || !viestitAlustettu){
			yield return new WaitForSeconds(0);
		}
		StartCoroutine(KaynnistaValmisViesti(nro));
	}

	/// <summary>
	/// Slides the banner in by 3.6, holds 2.5 s, slides it back and frees the flag after 0.4 s.
	/// </summary>
	public IEnumerator KaynnistaValmisViesti (int nro) {
		valmisviestiPaalla = true;
		string tyoNimi = iOmat[nro].tyo.nimi;
		valmisviestiTeksti.text = tyoNimi + " is ready";
		valmisviesti.muutos1.x = -3.6f;
		valmisviesti.LaskeKohdat();
		valmisviesti.Kaynnista();
		yield return new WaitForSeconds(2.5f);
		valmisviesti.muutos1.x = 3.6f;
		valmisviesti.LaskeKohdat();
		valmisviesti.Kaynnista();
		yield return new WaitForSeconds(0.4f);
		valmisviestiPaalla = false;
	}

	/// <summary>
	/// The sound plays at request time; the banner may show later.
	/// </summary>
	public IEnumerator LepoViesti (int nro) {
		pc.SoitaAani(10);
		while(lepoviestiPaalla || !viestitAlustettu){
			yield return new WaitForSeconds(0);
		}
		StartCoroutine(KaynnistaLepoViesti(nro));
	}

	public IEnumerator KaynnistaLepoViesti (int nro) {
		lepoviestiPaalla = true;
		string tyoNimi = iOmat[nro].tyo.nimi;
		// 0 shows resting, 2 tired, and 1 fell asleep.
		int rndNro = UnityEngine.Random.Range(0, 3);
		if(rndNro == 0){
			lepoviestiTeksti.text = tyoNimi + " is resting";
		} else if(rndNro == 2){
			lepoviestiTeksti.text = tyoNimi + " got tired";
		} else {
			lepoviestiTeksti.text = tyoNimi + " fell asleep";
		}
		lepoviesti.muutos1.x = -4.45f;
		lepoviesti.LaskeKohdat();
		lepoviesti.Kaynnista();
		yield return new WaitForSeconds(2.5f);
		lepoviesti.muutos1.x = 4.45f;
		lepoviesti.LaskeKohdat();
		lepoviesti.Kaynnista();
		yield return new WaitForSeconds(0.4f);
		lepoviestiPaalla = false;
	}

	public IEnumerator LevelViesti (int nro, int nLevel) {
		pc.SoitaAani(8);
		while(levelviestiPaalla || !viestitAlustettu){
			yield return new WaitForSeconds(0);
		}
		StartCoroutine(KaynnistaLevelViesti(nro, nLevel));
	}

	public IEnumerator KaynnistaLevelViesti (int nro, int nLevel) {
		levelviestiPaalla = true;
		string tyoNimi = iOmat[nro].tyo.nimi;
		if(UnityEngine.Random.Range(0, 2) == 0){
			levelviestiTeksti.text = tyoNimi + " reached level " + nLevel + "!";
		} else {
			levelviestiTeksti.text = tyoNimi + " is now level " + nLevel + "!";
		}
		levelviesti.muutos1.x = -4.45f;
		levelviesti.LaskeKohdat();
		levelviesti.Kaynnista();
		yield return new WaitForSeconds(2.5f);
		levelviesti.muutos1.x = 4.45f;
		levelviesti.LaskeKohdat();
		levelviesti.Kaynnista();
		yield return new WaitForSeconds(0.4f);
		levelviestiPaalla = false;
	}

	/// <summary>
	/// Unlike the other banners this one does not wait for start-up.
	/// </summary>
	public IEnumerator OmaLevelViesti (int nLevel) {
		pc.SoitaAani(6);
		while(omaLevelviestiPaalla){
			yield return new WaitForSeconds(0);
		}
		StartCoroutine(KaynnistaOmaLevelViesti(nLevel));
	}

	public IEnumerator KaynnistaOmaLevelViesti (int nLevel) {
		omaLevelviestiPaalla = true;
		if(UnityEngine.Random.Range(0, 2) == 0){
			omaLevelviestiTeksti.text = "You reached level " + nLevel + "!";
		} else {
			omaLevelviestiTeksti.text = "You are now level " + nLevel + "!";
		}
		omaLevelviesti.muutos1.x = -4.45f;
		omaLevelviesti.LaskeKohdat();
		omaLevelviesti.Kaynnista();
		yield return new WaitForSeconds(2.5f);
		omaLevelviesti.muutos1.x = 4.45f;
		omaLevelviesti.LaskeKohdat();
		omaLevelviesti.Kaynnista();
		yield return new WaitForSeconds(0.4f);
		omaLevelviestiPaalla = false;
	}

	/// <summary>
	/// Checks floor by floor; a floor with nobody at work is passed over. One
	/// busy worker with more than 4 s left may speak: with three candidates the odds are 1 in 2,
	/// otherwise 1 in 3.
	/// </summary>
	public void RandPuhe () {
		// The local list hides the field of the same name, so the field is reached through
		// this.huoneet.
		for(int n = 0; n < kerrokset+1; n++){ //tarkastetaan kerros kerrallaan
			List <int> huoneet = new List<int>();
			for(int i = 1 + n*3; i < 4 + n*3; i++){
				if(this.huoneet[i].huonetila == 4 && iOmat[HaeHuoneenTyontekijaNro(i)].tyo.tyoAikaJaljella > 4){
					huoneet.Add(i);
				}
			}
			if(huoneet.Count == 0){
				continue;
			}
			bool phpuhu = false;
			if(huoneet.Count > 2){
				if(UnityEngine.Random.Range(0, 2) == 0){
					phpuhu = true;
				}
			} else {
				if(UnityEngine.Random.Range(0, 3) == 0){
					phpuhu = true;
				}
			}
			
			if(phpuhu){
				int hNro = HaeHuoneenTyontekijaNro(huoneet[UnityEngine.Random.Range(0, huoneet.Count)]);
				int ammat = HaeOmanAmmatti(hNro);
				StartCoroutine(iOmat[hNro].Puhu(Tietoja.ArvoTyontekijanKommentti(ammat), 5));
			}
		}
	}

	/// <summary>
	/// Gathers earnings reported right after loading into one window: the first call opens a
	/// one-second window and later calls only add to the total. After the second, a window is shown
	/// if anything was earned and pc.HaeAikaEro() is over 40, then the total and gate reset.
	/// </summary>
	public IEnumerator TilastoLisaaRahamaaraAway (int rahamaara) {
		kokTilastoRahamaara += rahamaara;
		if(rahamaaraTilastoAvattu){
			yield break;
		} else {
			rahamaaraTilastoAvattu = true;
		}
		yield return new WaitForSeconds(1);
		if(kokTilastoRahamaara > 0 && pc.HaeAikaEro() > 40){
			pc.AvaaIkkuna("While you were away\nyour workers gained\n" + pc.MuotoileRaha(kokTilastoRahamaara) + " coins\nfor you.");
		}
		kokTilastoRahamaara = 0;
		rahamaaraTilastoAvattu = false;
	}

	/// <summary>
	/// Finds the longest remaining work time among workers at work, 0 if none, and hands it to the
	/// game controller by message.
	/// </summary>
	public void TarkistaPisinTyoaika () {
		int pisinAika = 0;
		for(int i = 0; i < iOmat.Count; i++){
			if(iOmat[i].tyo.toissa){
				int aika = iOmat[i].tyo.tyoAikaJaljella;
				if(aika > pisinAika){
					pisinAika = aika;
				}
			}
		}
		GameObject pcObject = GameObject.Find("PeliController");
		pcObject.SendMessage("AsetaPisinTyoAika", pisinAika);
	}

	/// <summary>
	/// Grants the room achievements by count, for saves that passed the thresholds without a
	/// purchase event.
	/// </summary>
	public void TarkistaAchievementit () {
		if(huoneMaara >= 3){
			pc.AsetaAchievement(13);
		}
		if(huoneMaara >= 8){
			pc.AsetaAchievement(14);
		}

	}

	/// <summary>
	/// Base time of a given task (numbered from 1) times the prefix time multiplier, truncated; a
	/// base of 100 with a multiplier of 0.8 gives 80.
	/// </summary>
	public int LaskeHuoneenTyoaika (int huoneNro, int tehtavaNro) {
		int ajanPerus = HaeHuoneenTietynTehtavanTyoaika(huoneNro, tehtavaNro);
		float kerroin = HaeHuoneenTyoaikaKerroin(huoneNro);
		int laskettuAika = (int)(ajanPerus*1f*kerroin);
		return laskettuAika;
	}

	/// <summary>
	/// Same, for the task the room's worker has stored.
	/// </summary>
	public int LaskeHuoneenTyoaika (int huoneNro) {
		int ajanPerus = HaeHuoneenTyoaika(huoneNro);
		float kerroin = HaeHuoneenTyoaikaKerroin(huoneNro);
		int laskettuAika = (int)(ajanPerus*1f*kerroin);
		return laskettuAika;
	}

	/// <summary>
	/// Base pay × level multiplier × prefix pay multiplier, truncated; base 200 at level 5 (1.2)
	/// with a multiplier of 1.5 gives 360.
	/// </summary>
	public int LaskeHuoneenPalkka (int huoneNro, int tehtavaNro) {
		int palkanPerus = HaeHuoneenTietynTehtavanPalkka(huoneNro, tehtavaNro);
		float kerroin = HaeHuoneenPalkkaKerroin(huoneNro);
		float levelKerroin = LaskeHuoneenLevelKerroin(huoneNro);
		int laskettuPalkka = (int)(palkanPerus*levelKerroin*1f*kerroin);
		return laskettuPalkka;
	}

	public int LaskeHuoneenPalkka (int huoneNro) {
		int palkanPerus = HaeHuoneenTehtavaPalkka(huoneNro);
		float kerroin = HaeHuoneenPalkkaKerroin(huoneNro);
		float levelKerroin = LaskeHuoneenLevelKerroin(huoneNro);
		int laskettuPalkka = (int)(palkanPerus*levelKerroin*1f*kerroin);
		return laskettuPalkka;
	}

	public int LaskeHuoneenTyoaika () { //Tässä alkuperäinen huonenro
		return LaskeHuoneenTyoaika (nHuoneNro);
	}

	public int LaskeHuoneenPalkka () { //Tässä alkuperäinen huonenro
		return LaskeHuoneenPalkka (nHuoneNro);
	}

	public int LaskeHuoneenSaatavaPalkka () { //Tässä alkuperäinen huonenro
		int nro = HaeHuoneenTyontekijaNro (nHuoneNro);
		return iOmat[nro].tyo.LaskeAnsaittavaRahamaara();
	}

	/// <summary>
	/// Candidate price from tyoHinnasto at etuliite*5 + tier.
	/// </summary>
	public int LaskeTyontekijanHinta (int tyoNro) {
		int ammNro = iMyytavat[tyoNro].tyo.ammattiNro;
		int tier = ammatit[ammNro].tier;
		int etuLiite = iMyytavat[tyoNro].tyo.etuliite;
		return tyoHinnasto[etuLiite*5 + tier];
	}

	/// <summary>
	/// Endurance price for the selected room's worker from endrUpgradeHinnasto at etuliite*5 +
	/// tier.
	/// </summary>
	public int LaskeTyontekijanEndrHinta () {
		int nNro = HaeHuoneenTyontekijaNro(nHuoneNro);
		int ammNro = iOmat[nNro].tyo.ammattiNro;
		int tier = ammatit[ammNro].tier;
		int etuliite = iOmat[nNro].tyo.etuliite;
		return endrUpgradeHinnasto[etuliite*5 + tier];
	}

	/// <summary>
	/// Price of the selected room by floor: (int)(n/3 − 0.1) maps rooms 1–3 to floor 0 and 4–6 to
	/// floor 1. Floors 0–3 use the table; higher floors up to 1350 pay 80000·((f+1)^1.9 − f^1.9),
	/// about 588000 at f = 4, and beyond that a flat 100000000.
	/// </summary>
	public float LaskeHuoneenHinta () {
		int huoneenLukitus = (int)(nHuoneNro*1f/3 - 0.1f);
		if(huoneenLukitus >= huoneHinnasto.Length){
			if(huoneenLukitus <= 1350){
				return 80000*Mathf.Pow(huoneenLukitus+1, 1.9f) - 80000*Mathf.Pow(huoneenLukitus, 1.9f);
			} else {
				return 100000000; // maksimi kunnes isommat hinnat
			}
		}
		return huoneHinnasto[huoneenLukitus];
	}

	/// <summary>
	/// Level multiplier 0.95 + 0.05·level: level 1 gives 1.0, level 10 gives 1.45.
	/// </summary>
	public float LaskeHuoneenLevelKerroin (int huoneNro) { //Tässä alkuperäinen puretaan nro
		int nro = HaeHuoneenTyontekijaNro (huoneNro);
		int level = iOmat[nro].tyo.level;

		return 0.95f + level * 0.05f;
	}

	/// <summary>
	/// Splits seconds into days, hours, minutes and seconds and shows the two largest non-zero
	/// units: 3725 gives 1h 2m and 90061 gives 1d 1h.
	/// </summary>
	public string LaskeAika (int sekunnit) {
		int paivat = Mathf.FloorToInt(sekunnit/86400);
		sekunnit -= paivat*86400;
		int tunnit = Mathf.FloorToInt(sekunnit/3600);
		sekunnit -= tunnit*3600;
		int minuutit = Mathf.FloorToInt(sekunnit/60);
		sekunnit -= minuutit*60;

		string tekstinaUlos = null;

		if(paivat > 0){
			tekstinaUlos = "" + paivat + "d " + tunnit + "h";
		} else if(tunnit > 0){
			tekstinaUlos = "" + tunnit + "h " + minuutit + "m";
		} else if(minuutit > 0){
			tekstinaUlos = "" + minuutit + "m " + sekunnit +"s";
		} else {
			tekstinaUlos = "" + sekunnit +"s";
		}

		return tekstinaUlos;
	}

	/// <summary>
	/// Same split as LaskeAika, with the unit letters wrapped in a rich-text colour tag; the
	/// numbered variants below differ only in that colour.
	/// </summary>
	public string LaskeMuotoiltuAika (int sekunnit) {
		int paivat = Mathf.FloorToInt(sekunnit/86400);
		sekunnit -= paivat*86400;
		int tunnit = Mathf.FloorToInt(sekunnit/3600);
		sekunnit -= tunnit*3600;
		int minuutit = Mathf.FloorToInt(sekunnit/60);
		sekunnit -= minuutit*60;

		string tekstinaUlos = null;

		if(paivat > 0){
			tekstinaUlos = "" + paivat + "<color=#6899bf>d</color> " + tunnit + "<color=#6899bf>h</color>";
		} else if(tunnit > 0){
			tekstinaUlos = "" + tunnit + "<color=#6899bf>h</color> " + minuutit + "<color=#6899bf>m</color>";
		} else if(minuutit > 0){
			tekstinaUlos = "" + minuutit + "<color=#6899bf>m</color> " + sekunnit +"<color=#6899bf>s</color>";
		} else {
			tekstinaUlos = "" + sekunnit +"<color=#6899bf>s</color>";
		}

		return tekstinaUlos;
	}

	public string LaskeMuotoiltuAika2 (int sekunnit) {
		int paivat = Mathf.FloorToInt(sekunnit/86400);
		sekunnit -= paivat*86400;
		int tunnit = Mathf.FloorToInt(sekunnit/3600);
		sekunnit -= tunnit*3600;
		int minuutit = Mathf.FloorToInt(sekunnit/60);
		sekunnit -= minuutit*60;

		string tekstinaUlos = null;

		if(paivat > 0){
			tekstinaUlos = "" + paivat + "<color=#d9cca8>d</color> " + tunnit + "<color=#d9cca8>h</color>";
		} else if(tunnit > 0){
			tekstinaUlos = "" + tunnit + "<color=#d9cca8>h</color> " + minuutit + "<color=#d9cca8>m</color>";
		} else if(minuutit > 0){
			tekstinaUlos = "" + minuutit + "<color=#d9cca8>m</color> " + sekunnit +"<color=#d9cca8>s</color>";
		} else {
			tekstinaUlos = "" + sekunnit +"<color=#d9cca8>s</color>";
		}

		return tekstinaUlos;
	}

	public string LaskeMuotoiltuAika3 (int sekunnit) {
		int paivat = Mathf.FloorToInt(sekunnit/86400);
		sekunnit -= paivat*86400;
		int tunnit = Mathf.FloorToInt(sekunnit/3600);
		sekunnit -= tunnit*3600;
		int minuutit = Mathf.FloorToInt(sekunnit/60);
		sekunnit -= minuutit*60;

		string tekstinaUlos = null;

		if(paivat > 0){
			tekstinaUlos = "" + paivat + "<color=#dec789>d</color> " + tunnit + "<color=#dec789>h</color>";
		} else if(tunnit > 0){
			tekstinaUlos = "" + tunnit + "<color=#dec789>h</color> " + minuutit + "<color=#dec789>m</color>";
		} else if(minuutit > 0){
			tekstinaUlos = "" + minuutit + "<color=#dec789>m</color> " + sekunnit +"<color=#dec789>s</color>";
		} else {
			tekstinaUlos = "" + sekunnit +"<color=#dec789>s</color>";
		}

		return tekstinaUlos;
	}

	public string LaskeMuotoiltuAika4 (int sekunnit) {
		int paivat = Mathf.FloorToInt(sekunnit/86400);
		sekunnit -= paivat*86400;
		int tunnit = Mathf.FloorToInt(sekunnit/3600);
		sekunnit -= tunnit*3600;
		int minuutit = Mathf.FloorToInt(sekunnit/60);
		sekunnit -= minuutit*60;

		string tekstinaUlos = null;

		if(paivat > 0){
			tekstinaUlos = "" + paivat + "<color=#8fb383>d</color> " + tunnit + "<color=#8fb383>h</color>";
		} else if(tunnit > 0){
			tekstinaUlos = "" + tunnit + "<color=#8fb383>h</color> " + minuutit + "<color=#8fb383>m</color>";
		} else if(minuutit > 0){
			tekstinaUlos = "" + minuutit + "<color=#8fb383>m</color> " + sekunnit +"<color=#8fb383>s</color>";
		} else {
			tekstinaUlos = "" + sekunnit +"<color=#8fb383>s</color>";
		}

		return tekstinaUlos;
	}

	public string LaskeMuotoiltuAika5 (int sekunnit) {
		int paivat = Mathf.FloorToInt(sekunnit/86400);
		sekunnit -= paivat*86400;
		int tunnit = Mathf.FloorToInt(sekunnit/3600);
		sekunnit -= tunnit*3600;
		int minuutit = Mathf.FloorToInt(sekunnit/60);
		sekunnit -= minuutit*60;

		string tekstinaUlos = null;

		if(paivat > 0){
			tekstinaUlos = "" + paivat + "<color=#ab8f79>d</color> " + tunnit + "<color=#ab8f79>h</color>";
		} else if(tunnit > 0){
			tekstinaUlos = "" + tunnit + "<color=#ab8f79>h</color> " + minuutit + "<color=#ab8f79>m</color>";
		} else if(minuutit > 0){
			tekstinaUlos = "" + minuutit + "<color=#ab8f79>m</color> " + sekunnit +"<color=#ab8f79>s</color>";
		} else {
			tekstinaUlos = "" + sekunnit +"<color=#ab8f79>s</color>";
		}

		return tekstinaUlos;
	}


	/// <summary>
	/// Picks a random task that some hired worker can do: a profession owned by someone, then a
	/// task from 1 up to the highest unlocked for it. With nobody hired it returns (-1, -1); a
	/// maximum of 2 gives Range(1, 3), so 1 or 2.
	/// </summary>
	public AmmattiTehtava ArvoOmienTyotehtavista  () {
		if(iOmat.Count == 0){
			return new AmmattiTehtava(-1,-1);
		}
		int[] taitotasotArray = HaeOmienSuurimmatTyotehtavat();
		List<int> suuremmat = new List<int>();
		for(int i = 0; i < taitotasotArray.Length; i++){
			if(taitotasotArray[i] != 0){
				suuremmat.Add(i);
			}
		}

		int ammattiNro = suuremmat[UnityEngine.Random.Range(0, suuremmat.Count)];
		int tehtavaNro = UnityEngine.Random.Range(1, taitotasotArray[ammattiNro]+1);

		AmmattiTehtava lahja = new AmmattiTehtava(ammattiNro, tehtavaNro);
		return lahja;
	}

	public void AsetaMallinVaatteet (string malliNimi, int omaNro) {
		GameObject malli = GameObject.Find(malliNimi);
		
		AsetaMallinVaatteet(malli, omaNro);
	}

	/// <summary>
	/// Dresses a display model like worker omaNro by copying that worker's clothing code.
	/// </summary>
	public void AsetaMallinVaatteet (GameObject malliObj, int omaNro) {
		string vaateKoodi = iOmat[omaNro].HaeVaateKoodi();
		Ihminen ttMalli = (Ihminen)malliObj.GetComponent(typeof(Ihminen));
		ttMalli.VaihdaVaatteetKoodilla(vaateKoodi);
	}

	public void AsetaNTyoNro (int hNro) {
		nTyoNro = HaeHuoneenTyontekijaNro(hNro);
	}

	/// <summary>
	/// Linear search by name; -1 when no profession matches.
	/// </summary>
	public int HaeAmmattiNro (String aNimi) {
		for(int i = 0; i < ammatit.Length; i++){
			if(ammatit[i].nimi == aNimi){
				return i;
			}
		}
		return -1;
	}

	public string HaeAmmattiNimi (int aNro) {
		return ammatit[aNro].nimi;
	}

	public string HaeAmmattiNimiMuotoiltu (int aNro) {
		return ammatit[aNro].nimi;
	}

	/// <summary>
	/// Number of hired workers per profession, indexed by profession.
	/// </summary>
	public int[] HaeOmienAmmatit () {
		int[] ammattimaarat = new int[ammatit.Length];
		for(int i = 0; i < iOmat.Count; i++){
			ammattimaarat[iOmat[i].tyo.ammattiNro] = ammattimaarat[iOmat[i].tyo.ammattiNro] + 1;
		}
		return ammattimaarat;
	}

	/// <summary>
	/// Highest task number unlocked per profession across hired workers: 1, 2 from level 3, 3 from
	/// level 8; 0 for professions nobody has.
	/// </summary>
	public int[] HaeOmienSuurimmatTyotehtavat () {
		int[] vapaaTyotehtavat = new int[ammatit.Length];
		for(int i = 0; i < iOmat.Count; i++){
			int tehtavaMaara = 1;
			if(iOmat[i].tyo.level >= 8){
				tehtavaMaara = 3;
			} else if(iOmat[i].tyo.level >= 3){
				tehtavaMaara = 2;
			}
			if(vapaaTyotehtavat[iOmat[i].tyo.ammattiNro] < tehtavaMaara){
				vapaaTyotehtavat[iOmat[i].tyo.ammattiNro] = tehtavaMaara;
			}
		}
		return vapaaTyotehtavat;
	}

	/// <summary>
	/// Three passes, each taking the highest earner not chosen in an earlier pass; &gt;= hands ties
	/// to the later index. Earnings 50, 80, 80 give workers 2, 1 and 0; slots past the worker count
	/// stay null.
	/// </summary>
	public Tyontekija[] HaeParhaitenTienaavat () {
		Tyontekija[] parhaimmat = new Tyontekija[3];
		int[] aiemmatParhaimmat = new int[]{-1,-1,-1};
		long isoin = 0;
		
		for(int n = 0; n < 3; n++){ // eka kierros ensimmäinen kolmonen, toinen 2. kolmonen jne
			for(int i = 0; i < iOmat.Count; i ++) { // katotaanko kaikki ja löytyykö isompi jota ei ole aiemmissa
				if(iOmat[i].tyo.rahaaTehty >= isoin &&  i != aiemmatParhaimmat[0] && i != aiemmatParhaimmat[1]){
					isoin = iOmat[i].tyo.rahaaTehty; // pitää isoin kierroksen sisällä
					aiemmatParhaimmat[n] = i; // Tämä laitetaan listaan täällä sisällä
				}
			}
			isoin = 0; // tyhjennetään kierroksen loputtua
			if(n < iOmat.Count){
				parhaimmat[n] = iOmat[aiemmatParhaimmat[n]].tyo; // laitetaan parhaat palkansaaajat joksikin aikaa talteen
			}
		}

		return parhaimmat;
	}

	public bool OnkoMyytavaNainen (int nro) {
		return iMyytavat[nro].nainen;
	}

	public int HaeMyytavanAmmatti (int nro) {
		return iMyytavat[nro].tyo.ammattiNro;
	}

	public int HaeOmanAmmatti (int nro) {
		return iOmat[nro].tyo.ammattiNro;
	}

	public int HaeHuoneenAmmatti (int huoneNro) {
		int tyontekijaNro = huoneet[huoneNro].tyontekijaNro;
		return HaeOmanAmmatti(tyontekijaNro);
	}

	public int HaeHuoneenAmmatti () {
		return HaeHuoneenAmmatti(nHuoneNro);
	}

	public Sprite HaeHuoneenAmmattiValokuva (int huoneNro) {
		int aNro = HaeHuoneenAmmatti(huoneNro);
		return ammatit[aNro].valokuva;
	}

	public int HaeHuoneenTyontekijaNro (int huoneNro) {
		return huoneet[huoneNro].tyontekijaNro;
	}

	public int HaeTyontekijanHuone (int nro) {
		return iOmat[nro].tyo.HaeOmaHuoneNro();
	}

	public int HaeHuoneenTila (int nro) {
		return huoneet[nro].huonetila;
	}

	/// <summary>
	/// Returns the stored task number minus one, the 0-based index used for sprite and task tables.
	/// </summary>
	public int HaeHuoneenTehtavaNro (int huoneNro) {
		return iOmat[HaeHuoneenTyontekijaNro(huoneNro)].tyo.nTyoTehtava - 1;
	}

	public string HaeHuoneenTehtavaNimi (int huoneNro) {
		int tehtavaNro = iOmat[HaeHuoneenTyontekijaNro(huoneNro)].tyo.nTyoTehtava;
		return ammatit[HaeHuoneenAmmatti(huoneNro)].tyoTehtavat[tehtavaNro-1].tyotehtava;
	}

	/// <summary>
	/// This and the sprite lookup below take a 0-based task index; the name, pay and time lookups
	/// by task number take it from 1.
	/// </summary>
	public string HaeHuoneenTietynTehtavanNimi (int huoneNro, int tehtavaNro) {
		return ammatit[HaeHuoneenAmmatti(huoneNro)].tyoTehtavat[tehtavaNro].tyotehtava;
	}

	public string HaeAmmatinTietynTehtavanNimi (int ammattiNro, int tehtavaNro) {
		return ammatit[ammattiNro].tyoTehtavat[tehtavaNro-1].tyotehtava;
	}

	public Sprite HaeHuoneenTietynTehtavanSprite (int huoneNro, int tehtavaNro) {
		return ammatit[HaeHuoneenAmmatti(huoneNro)].tyoTehtavat[tehtavaNro].sprite;
	}

	public int HaeHuoneenTehtavaPalkka (int huoneNro) {
		int tehtavaNro = iOmat[HaeHuoneenTyontekijaNro(huoneNro)].tyo.nTyoTehtava;
		return (int)ammatit[HaeHuoneenAmmatti(huoneNro)].tyoTehtavat[tehtavaNro-1].palkka;
	}

	public int HaeHuoneenTietynTehtavanPalkka (int huoneNro, int tehtavaNro) {
		return (int)ammatit[HaeHuoneenAmmatti(huoneNro)].tyoTehtavat[tehtavaNro-1].palkka;
	}

	public int HaeHuoneenTyoaika (int huoneNro) {
		int tehtavaNro = iOmat[HaeHuoneenTyontekijaNro(huoneNro)].tyo.nTyoTehtava;
		return ammatit[HaeHuoneenAmmatti(huoneNro)].tyoTehtavat[tehtavaNro-1].tyoaika;
	}

	public int HaeHuoneenTietynTehtavanTyoaika (int huoneNro, int tehtavaNro) {
		return ammatit[HaeHuoneenAmmatti(huoneNro)].tyoTehtavat[tehtavaNro-1].tyoaika;
	}

	public int HaeTyontekijanLepoaika (int nro) {
		int ammatti = iOmat[nro].tyo.ammattiNro;
		return ammatit[ammatti].lepoaika;
	}

	public int HaeTyontekijanJaljellaOlevaTyoaika () {
		return iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.tyoAikaJaljella;
	}

	public int HaeHuoneenTyontekijanJaljellaOlevaLepoaika () {
		return iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.lepoJaljella;
	}

	public int HaeHuoneenTyontekijanLevel () {
		return iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.level;
	}

	public float HaeHuoneenTyontekijanExpProsentti () {
		return iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.expPr;
	}

	public float HaeTyontekijanExpProsentti (int nro) {
		return iOmat[nro].tyo.expPr;
	}

	public float HaeTyontekijanExpProsentti () {
		return iOmat[nTyoNro].tyo.expPr;
	}

	public string HaeHuoneenTyontekijanNimi () {
		return iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.nimi;
	}

	public string HaeHuoneenTyontekijanNimi (int huoneNro) {
		return iOmat[HaeHuoneenTyontekijaNro(huoneNro)].tyo.nimi;
	}

	public string HaeMyytavanNimi (int nro) {
		return iMyytavat[nro].tyo.nimi;
	}

	public int HaeHuoneenEtuliite () {
		return iOmat[HaeHuoneenTyontekijaNro(nHuoneNro)].tyo.etuliite;
	}

	public int HaeHuoneenEtuliite (int huoneNro) {
		return iOmat[HaeHuoneenTyontekijaNro(huoneNro)].tyo.etuliite;
	}

	public string HaeHuoneenEtuliiteNimi (int huoneNro) {
		return etuliitteet[HaeHuoneenEtuliite(huoneNro)].etuLiite;
	}

	public float HaeHuoneenTyoaikaKerroin (int huoneNro) {
		return etuliitteet[HaeHuoneenEtuliite(huoneNro)].tyoaikaKerroin;
	}

	public float HaeHuoneenPalkkaKerroin (int huoneNro) {
		return etuliitteet[HaeHuoneenEtuliite(huoneNro)].palkkaKerroin;
	}

	public int HaeHuoneenVasymysKerroin (int huoneNro) {
		return etuliitteet[HaeHuoneenEtuliite(huoneNro)].vasymysKerrat;
	}

	public Color HaeHuoneenEtuliiteVari (int huoneNro) {
		return etuliitteet[HaeHuoneenEtuliite(huoneNro)].vari;
	}

	public int HaeTyontekijanLepokerrat (int nro) {
		int listaNro = iOmat[nro].tyo.etuliite;
		return etuliitteet[listaNro].vasymysKerrat;
	}

	public int HaeKoulutusHinta () {
		return HaeKoulutusHinta(nKoulutusTehtava);
	}

	public int HaeKoulutusHinta (int kNro) {
		return koulutustehtavat[kNro-1].hinta;
	}

	public int HaeJaljellaOlevaKoulutusAika () {
		return iOmat[HaeHuoneenTyontekijaNro(koulutuksessa)].tyo.koulutustaJaljella;
	}

	/// <summary>
	/// Room numbers start at 1, so a selection below 1 reports state 1 instead of reading slot 0 or
	/// a negative index.
	/// </summary>
	public int HaeNHuoneTila () {
		if(nHuoneNro < 1){
			return 1; // negatoidaan nollan paikalla oleva vahinko
		}
		return huoneet[nHuoneNro].huonetila;
	}

	/// <summary>
	/// True if any room from 1 up is free to hire into (state 1).
	/// </summary>
	public bool OnkoVapaataHuonetta () {
		for(int i = 1; i < huoneet.Count; i++){
			if(huoneet[i].huonetila == 1){
				return true;
			}
		}
		return false;
	}

}
