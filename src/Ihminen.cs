/*
 * Drives one animated walking figure: it moves along a straight route, cycles leg poses, blinks,
 * shows queued speech bubbles and dresses itself from sprite catalogues. Awake caches named child
 * sprite renderers and the scene controllers, and Start then runs the repeating Invoke timers for
 * leg frames and blinking. Each Update lerps the figure between two points fixed by LaskeKohdat
 * once Kaynnista is called, and arrival reports back to the spawner. Every clothing change goes
 * through VaihdaVaate, which draws sprites and colours from the PelaajaController and records the
 * chosen index in the seven-slot vaateKoodi. That array round-trips as a comma string through
 * PlayerPrefs under a key built from the worker's number.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ihminen : MonoBehaviour
{
	/// <summary>
	/// The Tyontekija on the same object, fetched in Awake; Pysayta, the bubble placement code and
	/// the save keys read it without a null check, so the component must be present.
	/// </summary>
	public Tyontekija tyo;
	public bool npc = true;
	public bool kerjalainen;
	public bool nainen;
	
	/// <summary>
	/// Drives VaihdaObjekti: idle shows the first leg pair, kavely cycles through all pairs, and
	/// other states leave the legs as they are. Pysayta and HeitaRahaa both set it.
	/// </summary>
	public States state;
	/// <summary>
	/// Seconds between leg-frame switches as scheduled in Start; MuutaSpriteNopeus later replaces
	/// that schedule with its own interval.
	/// </summary>
	public float animNopeus = 0.05f;
	public bool alaRapayta;
	/// <summary>
	/// Index of the leg pair VaihdaObjekti shows next while walking, reset to 0 on idle; AsetaLayer
	/// leaves only pair k active.
	/// </summary>
	int k = 0;
	
	public Transform myTransform;
	SpriteRenderer mySprite;
	
	public GameObject heittoKolikko;
	
	public GameObject kuplaObj;
	public GameObject oPKupla;														//Puhekuplan oma objekti
	TextMesh pKupla;																//Puhekuplan kohdalla oleva objekti, joka on lapsi sitä ympäröivälle objektille
	
	/// <summary>
	/// Leg pose objects of which one is shown at a time. At least one entry is required, because
	/// VaihdaObjekti reads index 0 unconditionally.
	/// </summary>
	public GameObject[] JalkaParit;
	
	PeliController pc;
	PelaajaController pec;
	
	/// <summary>
	/// Three slots per array, one per leg pose, filled in Awake from the child names without
	/// suffix, with "2" and with "3"; VaihdaVaate writes all three slots, so each of those children
	/// must exist.
	/// </summary>
	SpriteRenderer[] sVasJalka = new SpriteRenderer[3];
	SpriteRenderer[] sOikJalka = new SpriteRenderer[3];
	SpriteRenderer[] sVasKenka = new SpriteRenderer[3];
	SpriteRenderer[] sOikKenka = new SpriteRenderer[3];
	SpriteRenderer sYlaJalka;
	SpriteRenderer sPaita;
	SpriteRenderer sParta;
	SpriteRenderer sHattu;
	SpriteRenderer sSilmat;
	SpriteRenderer sLasit;
	
	Transform hattuTr;
	Transform paaTr;
	
	/// <summary>
	/// Handed back with linja to the spawner in Pysayta when a non-worker NPC reaches its route
	/// end.
	/// </summary>
	public int indNro;										//Indeksin number, seura, double line traffic -moodeille pakollinen muuttuja
	
	public bool varattuLiikkumaan = false;					//Muuttujaa käytetään virheiden välttämiseksi joissain tilanteissa
	
	public int indeksi;
	public float nopeus = 1;
	public bool linearLiike = true;
	
	/// <summary>
	/// Offsets added to localPosition when LaskeKohdat runs; the walk starts at the muutos2 point
	/// and ends at the muutos1 point.
	/// </summary>
	public Vector2 muutos1;
	public Vector2 muutos2;
	public bool liikkuu = false;
	public int linja;										//0 = rautatie, 1 = maantie

	public bool rndLiikeAlussa;
	public bool elokuvassa;
	public bool tuhoaJosEiEkaScene;
	
	public int intensiteetti = 4;
	
	/// <summary>
	/// Progress along the route from 0 to 1, clamped in Liikuta and compared against heittoKohta
	/// for the money throw.
	/// </summary>
	float timer = 0;
	
	Vector2 kohta1;
	Vector2 kohta2;
	
	SpawnIhmiset spawner;
	
	/// <summary>
	/// Armed by AlustaHeitto and cleared as soon as HeitaRahaa starts, so each arming throws once.
	/// </summary>
	bool rahanHeittaja;
	float heittoKohta;
	float heittoArvo;
	
	bool heittaaSetelin;
	bool heittaaSakin;
	
	/// <summary>
	/// Tracks whether the head is currently lowered so LiikutaPaata alternates between dropping and
	/// raising it.
	/// </summary>
	bool paaAlhaalla;
	
	/// <summary>
	/// True for the whole run of one PuheKupla, fade-out included; Puhu waits on it and
	/// TarkistaKaannetaankokupla does nothing while it is false.
	/// </summary>
	bool puhutaan;
	
	/// <summary>
	/// Latch so the idle branch of VaihdaObjekti resets the legs once instead of on every tick;
	/// walking clears it.
	/// </summary>
	bool jalka0;
	
	/// <summary>
	/// Outfit names accepted by the first branch chain of VaihdaVaateKokonaisuus.
	/// </summary>
	string[] rndAsusteet = {"Magee", "Jonne", "Sotilas", "Vanki", "Kingi"};
	
	/// <summary>
	/// Slots in fixed order paita, housut, hattu, silmat, lasit, kengat, parta, matching
	/// AsetaVaateKoodi, the string form and both VaihdaVaatteetKoodilla overloads; -1 in the hattu
	/// or lasit slot means none.
	/// </summary>
	int[] vaateKoodi = { 57, 17, 29, 0, -1, 1, 5};
	
	/// <summary>
	/// Resolves everything later methods touch without checks; a figure flagged tuhoaJosEiEkaScene
	/// outside the "peli" scene is destroyed before any lookup runs.
	/// </summary>
	public virtual void Awake()
	{
		if(tuhoaJosEiEkaScene && Application.loadedLevelName != "peli")
		{
			Destroy(gameObject);
			return;
		}
	
		myTransform = gameObject.GetComponent<Transform>();
		
		pKupla = oPKupla.GetComponent<TextMesh>();
		
		mySprite = GetComponent<SpriteRenderer>();
		
		// GameObject.Find returns null when no object has the name, and the chained GetComponent
		// then throws, so the scene needs objects named PeliController and Spawner.
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		pec = (PelaajaController)GameObject.Find("PeliController").GetComponent(typeof(PelaajaController));
		spawner = (SpawnIhmiset)GameObject.Find("Spawner").GetComponent(typeof(SpawnIhmiset));
		tyo = (Tyontekija)GetComponent(typeof(Tyontekija));
		
		SpriteRenderer[] s = null;
		// The parameterless GetComponentsInChildren skips inactive children and includes this
		// object's own renderer.
		s = GetComponentsInChildren<SpriteRenderer>();
		
		
		// Renderers are matched on exact child names only; any renderer with another name is left
		// alone.
		for(int i = 0; i < s.Length; i++)
		{
			if(s[i].name == "vas_jalka")
				sVasJalka[0] = s[i];
			else if(s[i].name == "oik_jalka")
				sOikJalka[0] = s[i];
			else if(s[i].name == "vas_kenka")
				sVasKenka[0] = s[i];
			else if(s[i].name == "oik_kenka")
				sOikKenka[0] = s[i];
			else if(s[i].name == "vas_jalka2")
				sVasJalka[1] = s[i];
			else if(s[i].name == "oik_jalka2")
				sOikJalka[1] = s[i];
			else if(s[i].name == "vas_kenka2")
				sVasKenka[1] = s[i];
			else if(s[i].name == "oik_kenka2")
				sOikKenka[1] = s[i];
			else if(s[i].name == "vas_jalka3")
				sVasJalka[2] = s[i];
			else if(s[i].name == "oik_jalka3")
				sOikJalka[2] = s[i];
			else if(s[i].name == "vas_kenka3")
				sVasKenka[2] = s[i];
			else if(s[i].name == "oik_kenka3")
				sOikKenka[2] = s[i];
			else if(s[i].name == "yla_jalka")
				sYlaJalka = s[i];
			else if(s[i].name == "paita")
				sPaita = s[i];
			else if(s[i].name == "parta")
				sParta = s[i];
			else if(s[i].name == "hattu")
				sHattu = s[i];
			else if(s[i].name == "silmat")
				sSilmat = s[i];
			else if(s[i].name == "lasit")
				sLasit = s[i];
			else if(s[i].name == "puhekuplasprite")
			{
				// Workers get their bubble sprite drawn above sorting order 0.
				if(tyo.tyonTekija)
					s[i].sortingOrder = 1;					
			}
			else if(s[i].name == "paa")
			{
				// The head transform is cached only for these two kinds, matching Start, which
				// schedules LiikutaPaata (the only user of paaTr) just for them.
				if(kerjalainen || elokuvassa)
					paaTr = (Transform)s[i].gameObject.GetComponent(typeof(Transform));
			}
		}
		
		// Needs a child renderer named "hattu"; without one sHattu is null and this line throws.
		hattuTr = (Transform)sHattu.gameObject.GetComponent(typeof(Transform));
		
		// Sets the idle leg pose right away so the figure does not show every pair before the
		// first timer tick.
		VaihdaObjekti();
	}
		
	public virtual void Start()
	{
		// Leg animation runs on a fixed timer independent of frame rate; MuutaSpriteNopeus cancels
		// and replaces it.
		InvokeRepeating("VaihdaObjekti", animNopeus, animNopeus);
		// OnEnable has already scheduled the blinking; this replaces it so only one schedule runs.
		CancelInvoke("SilmanRapaytys");
		InvokeRepeating("SilmanRapaytys", 5, 5);
		
		// The bubble stays hidden until PuheKupla activates it, after Awake has already found its
		// renderer.
		kuplaObj.SetActive(false);
		
		if(rndLiikeAlussa)
			StartCoroutine(tyo.AloitaRandLiike(myTransform.position.x, intensiteetti));
		
		// Beggars start three self-rescheduling loops: comments, turning and nodding. Random.Range
		// with integers gives a first nod after 1 to 14 whole seconds, and 1 or 2 seconds for the
		// elokuvassa case.
		if(kerjalainen)
		{
			ArvoKommentti();
			ArvoKaantyminen();
			Invoke("LiikutaPaata", Random.Range(1, 15));
		}
		else if(elokuvassa)
			Invoke("LiikutaPaata", Random.Range(1, 3));
	}
	
	public virtual void Update()
	{
		Liikuta();
	}
		
	/// <summary>
	/// Linear motion only: timer grows by deltaTime × nopeus. With nopeus 0.5 and a 0.02 s frame it
	/// gains 0.01 per frame and reaches 1 after about 2 s. With linearLiike false this method never
	/// advances timer.
	/// </summary>
	public virtual void Liikuta()
	{	
		if(liikkuu == true)
		{
			if(linearLiike)
			{
				timer = Mathf.Clamp(timer + Time.deltaTime * nopeus, 0.0f, 1.0f);
				
				// Timer 0 is kohta2 and timer 1 is kohta1, so the walk runs from the muutos2 point
				// to the muutos1 point.
				myTransform.position = Vector2.Lerp(kohta2, kohta1, timer);
				
				// Pysayta resets timer to 0 before the throw check below, so heittoKohta must be
				// below 1 for a throw to fire.
				if(timer >= 1)
					Pysayta();
			}
			
			// The check repeats every frame, but HeitaRahaa clears rahanHeittaja at once, so only
			// one coroutine starts per arming.
			if(rahanHeittaja)
			{
				if(timer > heittoKohta)
					StartCoroutine(HeitaRahaa());
			}
		}
	}
	
	/// <summary>
	/// Ends a walk and rewinds progress, so the next Kaynnista starts again from kohta2 unless
	/// LaskeKohdat is run first.
	/// </summary>
	public virtual void Pysayta()
	{
		liikkuu = false;
		timer = 0;
		state = States.idle;
		
		// Only non-worker NPCs report arrival to the spawner, identified by their line and index.
		if(!tyo.tyonTekija && npc)
 			spawner.Perilla(linja, indNro);
	}
	
	public virtual void Kaynnista()
	{
		liikkuu = true;
	}
	
	/// <summary>
	/// Must run after the figure is placed and before Kaynnista, because both endpoints are fixed
	/// relative to the current localPosition.
	/// </summary>
	public virtual void LaskeKohdat()																//Laskee uudelleen kulkureitin alku ja loppukohdat
	{
		kohta1 = myTransform.localPosition + (Vector3)muutos1;
		kohta2 = myTransform.localPosition + (Vector3)muutos2;
	}
	
	public virtual void LaskeKohdat(float vakioNopeus)												//Laskee uudelleen kulkureitin alku ja loppukohdat
	{
		
		// Speed is scaled by the larger component of muutos1 alone. For muutos1 = (4, 1) and
		// vakioNopeus 2, nopeus = 1/4 × 2 = 0.5 and LaskeAika gives 2 s. If both components are 0
		// the float division yields infinity and the move finishes on its first frame.
		if(Mathf.Abs(muutos1.x) > Mathf.Abs(muutos1.y))
			nopeus = 1.0f / Mathf.Abs(muutos1.x) * vakioNopeus;
		else
			nopeus = 1.0f / Mathf.Abs(muutos1.y) * vakioNopeus;
		 		
		
		LaskeKohdat();
	}
	
	/// <summary>
	/// Timer covers 0 to 1 at nopeus per second, so the duration is its reciprocal; nopeus 0.25
	/// gives 4 s.
	/// </summary>
	public virtual float LaskeAika()																//Laskee liikkeeneen kuluvan ajan
	{
		return 1 / nopeus;
	}
	
	public virtual void Kaanny()																	//Kääntää hahmon
	{
		// Mirroring the x scale flips every child, including the speech bubble, which is why the
		// bubble placement is checked right after.
		myTransform.localScale = (new Vector3(myTransform.localScale.x * -1, myTransform.localScale.y, 
		                                                     myTransform.localScale.z));
		
		TarkistaMuutetaankoKuplanPaikka();
		
		// Beggars shift 0.15 sideways with each flip, +0.15 when turning to negative scale and
		// −0.15 when turning back, so two flips cancel out.
		if(kerjalainen)
		{
			if(myTransform.localScale.x < 0)
				myTransform.position = new Vector3(myTransform.position.x + 0.15f, myTransform.position.y, 
		                                                     myTransform.position.z);
			else
				myTransform.position = new Vector3(myTransform.position.x - 0.15f, myTransform.position.y, 
		                                                     myTransform.position.z);
		}
	}
	
	public virtual void KaannyVasemmalle()															//Kääntää hahmon, jos tämä ei ole jo valmiiksi vasemmalle päin
	{
		if(myTransform.localScale.x > 0)
			Kaanny();
	}
	
	public virtual void KaannyOikealle()															//Kääntää hahmon, jos tämä ei ole jo valmiiksi oikealle päin
	{
		if(myTransform.localScale.x < 0)
			Kaanny();
	}
	
	/// <summary>
	/// Turning and the next roll share the same delay of 0.25 to 15 s, so one turn happens per
	/// cycle. The loop runs until something cancels these invokes.
	/// </summary>
	public virtual void ArvoKaantyminen()															//Arpoo vain kerjäläisille, kääntyykö se
	{
		float aika = Random.Range(0.25f, 15);
	
		Invoke("Kaanny", aika);
		Invoke("ArvoKaantyminen", aika);
	}
	
	/// <summary>
	/// Each nod lowers paaTr by 0.07 for 0.25 s and then raises it again. The pause before the next
	/// nod is 0.4 to 25 s for beggars and 0.4 to 3.5 s in the elokuvassa case. paaTr exists only
	/// for those two kinds.
	/// </summary>
	public virtual void LiikutaPaata()																//Liikuttaa laitaan kerjäläisille tarvittavan easter eggin, eli hahmon aina välillä nyökkäävän paätänsä
	{
		if(paaAlhaalla)
		{
			paaTr.localPosition = new Vector3(paaTr.localPosition.x, paaTr.localPosition.y + 0.07f, paaTr.localPosition.z);
			
			paaAlhaalla = false;
			
			if(!elokuvassa)
				Invoke("LiikutaPaata", Random.Range(0.4f, 25));
			else
				Invoke("LiikutaPaata", Random.Range(0.4f, 3.5f));
		}
		else
		{
			paaTr.localPosition = new Vector3(paaTr.localPosition.x, paaTr.localPosition.y - 0.07f, paaTr.localPosition.z);
			
			paaAlhaalla = true;
			
			Invoke("LiikutaPaata", 0.25f);
		}
	}
	
	/// <summary>
	/// Pauses the walk, spawns the thrown object, hands it the value and flags, then resumes the
	/// walk about 2 s later.
	/// </summary>
	public virtual IEnumerator HeitaRahaa()														//Luo Heittokolikko-objektin ja antaa sille arvon
	{
		rahanHeittaja = false;
		
		// Timer is not reset, so when liikkuu returns to true the lerp continues from the point
		// where the figure stopped.
		liikkuu = false;
		state = States.idle;
		
		yield return new WaitForSeconds(1);
		
		// Speech comes with one throw in five (Random.Range(0,5) gives 0–4), and always when a
		// banknote or a fine is thrown.
		if(Random.Range(0,5) == 0 || heittaaSetelin || heittaaSakin)
			StartCoroutine(Puhu(Tietoja.ArvoKohteliaisuus(), 2));
		
		// The prefab must carry a Seteli component, because the next line casts and calls it
		// without a check.
		GameObject instance = (GameObject)Instantiate(heittoKolikko, transform.position, transform.rotation);
		
		((Seteli)instance.GetComponent(typeof(Seteli))).Alusta((int)heittoArvo, heittaaSetelin, heittaaSakin);
		
		yield return new WaitForSeconds(1);
		
		liikkuu = true;
		state = States.kavely;
	}
	
	/// <summary>
	/// Arms one throw: hKohta is the route fraction (0 to below 1) where it happens, and hArvo is
	/// stored as float but later passed to Seteli as int.
	/// </summary>
	public virtual void AlustaHeitto(float hKohta, int hArvo, bool heittaakoSetelin, bool heittaakoSakin)
	{
		//Aliohjelma Ihmisten rahaheitolle
		
		heittoKohta = hKohta;
		rahanHeittaja = true;
		heittoArvo = hArvo;
		
		if(heittaakoSetelin)
			heittaaSetelin = true;
		else
			heittaaSetelin = false;
		
		if(heittaakoSakin)
			heittaaSakin = true;
		else
			heittaaSakin = false;
	}
	
	/// <summary>
	/// Leg pairs are switched on first because the parameterless GetComponentsInChildren would skip
	/// the inactive ones. The bubble sprite is included only if kuplaObj is active at that moment.
	/// </summary>
	public virtual void AsetaLayer(int uusiLr)														//Määrää renderöinnin laitetun kohdan
	{
		//Aliohjelma, joka antaa hahmon osille Layerin laittamalla kuvan renderöitävään kohtaan
		
		for(int i = 0; i < JalkaParit.Length; i++)
			JalkaParit[i].SetActive(true);
		
		SpriteRenderer[] sp = null;
		sp = GetComponentsInChildren<SpriteRenderer>();
		
		for(int i = 0; i < sp.Length; i++)
			sp[i].sortingOrder = uusiLr;

		// Restores the one-visible-pair rule, keeping pair k.
		for(int i = 0; i < JalkaParit.Length; i++)
			if(i != k) JalkaParit[i].SetActive(false);
	}
	
	/// <summary>
	/// Sets the walking speed and the leg frame interval together at 0.0125 / uusiNopeus seconds.
	/// uusiNopeus 0.25 gives 0.05 s, which equals the default animNopeus.
	/// </summary>
	public virtual void MuutaSpriteNopeus(float uusiNopeus)											//Muuttaa jalkakuvien vaihtumisen nopeutta
	{
		nopeus = uusiNopeus;
		

		float time = (1 / uusiNopeus) * 0.0125f;
		
		
		// Cancelling first keeps a single repeating schedule; without it both intervals would
		// drive the legs.
		CancelInvoke("VaihdaObjekti");
		InvokeRepeating("VaihdaObjekti", time, time);
	}
	
	/// <summary>
	/// With three pairs, walking goes k=0: hide 2, show 0 → k=1: hide 0, show 1 → k=2: hide 1, show
	/// 2 → k=0. Any state other than idle or kavely leaves the legs unchanged.
	/// </summary>
	public virtual void VaihdaObjekti()																//Vaihtaa jalkakuvaa
	{
		if(state == States.idle)
		{
			if(jalka0) return;
			
			for(int i = 1; i < JalkaParit.Length; i++)
				JalkaParit[i].SetActive(false);
			JalkaParit[0].SetActive(true);
			jalka0 = true;
			k = 0;
		}
		else if(state == States.kavely)
		{
			jalka0 = false;
			
			// At k 0 the previous frame is the last pair, so the cycle wraps around.
			if(k == 0)
				JalkaParit[JalkaParit.Length-1].SetActive(false);
			else
				JalkaParit[k-1].SetActive(false);
			
			JalkaParit[k].SetActive(true);
			
			if(k == JalkaParit.Length - 1)
				k = 0;
			else
				k++;
		}
	}
	
	/// <summary>
	/// Called every 5 s; alaRapayta stops the repeating call for good until OnEnable schedules it
	/// again.
	/// </summary>
	public virtual void SilmanRapaytys()															//Rävyttää silmäänsä
	{
		
		
		if(alaRapayta)
			CancelInvoke("SilmanRapaytys");
		else
		{
			// The integer range gives 0, 1 or 2, so a blink happens on about one call in three.
			int x = Random.Range(0, 3);
			
			if(x == 2)
				StartCoroutine(Rapaytys());
		}
	}
	
	/// <summary>
	/// Hides the eye sprite for 0.15 s.
	/// </summary>
	public IEnumerator Rapaytys()
	{
		sSilmat.enabled = false;
		
		yield return new WaitForSeconds(0.15f);
		
		sSilmat.enabled = true;
	}
	
	/// <summary>
	/// Queues speech: it waits frame by frame until the current bubble, fade included, has
	/// finished, then starts its own PuheKupla.
	/// </summary>
	public IEnumerator Puhu(string teksti, float aika)
	{
		while(puhutaan)			//Odottaa, että muu puhe loppuu, ennen kuin se aloittaa puhumisen
			yield return new WaitForSeconds(0);
		
		StartCoroutine(PuheKupla(teksti, aika));				//Kutsuu puhekupla-rutinin, jota pystyy kutsumaan samaan aikaan useaan kertaan (eri hahmoille)
	}
	
	/// <summary>
	/// Deactivating the object stops a running Rapaytys, which can leave sSilmat disabled;
	/// re-enabling restores the eyes, and cancel-then-schedule keeps exactly one blink timer.
	/// </summary>
	public virtual void OnEnable()																//Yrittää estää ikävän bugin eli sielunsilmäsiä
	{
		CancelInvoke("SilmanRapaytys");
		InvokeRepeating("SilmanRapaytys", 5, 5);
		// Awake returns before finding the eyes when the object is destroyed outside "peli".
		if(sSilmat != null) sSilmat.enabled = true;
	}
	
	public virtual void OnDisable()																//Yrittää estää ikävän bugin eli sielunsilmäsiä
	{
		CancelInvoke("SilmanRapaytys");
	}
	
	/// <summary>
	/// Total time on screen is aika seconds: with aika 2 the bubble fades in and holds for 1 s,
	/// then fades out for 1 s and is hidden. kuplaObj and oPKupla must respond to the FadeIn and
	/// Fade messages.
	/// </summary>
	public IEnumerator PuheKupla(string teksti, float aika)
	{
		puhutaan = true;													
		
		pKupla.text = teksti;													//Päivittää puhekuplan tekstin tekstiksi
		
		TarkistaMuutetaankoKuplanPaikka();										//Tarkistaa, onko puhekuplan järkevää olla seisovien hahmojen renderöinnin edessä
		
		kuplaObj.SetActive(true);												//Ottaa puhekuplan käyttöön
		
		kuplaObj.SendMessage("FadeIn", 1f);										//Fadettaa puhekuplan näkymään
		oPKupla.SendMessage("FadeIn", 1f);
		
		yield return new WaitForSeconds(aika - 1);								//Odottaa aikaa ennen kuin fadettaa puhekuplan pois
	
		kuplaObj.SendMessage("Fade");
		oPKupla.SendMessage("Fade");
		
		yield return new WaitForSeconds(1);										//Odottaa fadeuksen ja deaktivoi puhekupla-objektin

		kuplaObj.SetActive(false);
		
		puhutaan = false;
	}
	
	/// <summary>
	/// Pushes the bubble to a fixed z of −2.48 and sorting order 0.
	/// </summary>
	public IEnumerator SiirraPuhekupla()											//Siirtää puhekupla renderöinnissä taakse, jotta se ei osu muiden ihmisten päälle
	{
		kuplaObj.transform.localPosition = new Vector3(kuplaObj.transform.localPosition.x, 
				kuplaObj.transform.localPosition.y, -2.48f);
		
		((SpriteRenderer)kuplaObj.GetComponent(typeof(SpriteRenderer))).sortingOrder = 0;
		
			
		yield return new WaitForSeconds(1);
		
		((SpriteRenderer)kuplaObj.GetComponent(typeof(SpriteRenderer))).sortingOrder = 0;
	}
	
	
	/// <summary>
	/// Sets the sign of the bubble's local x scale and position, and of the text's x scale,
	/// according to role, facing (x &gt; 0 means scale positive) and position. A figure that is
	/// none of worker, beggar or non-worker NPC is left unchanged.
	/// </summary>
	public virtual void TarkistaMuutetaankoKuplanPaikka()									//Tarkistaa, onko puhekupla järkevä laittaa renderöinnin edessä oleville ihmisille ja korjata tämän mukaan hahmon kääntymistä
	{
		float x = myTransform.localScale.x;															//Hahmon skaala, karkeasti joko 1 tai -1, 1 = katsoo oikealle
		
		float PuheX = kuplaObj.transform.localScale.x;												//Puhekuplan hahmon lapsi-objektin skaala, joko 1 tai -1
		float PuhePaikkaX = kuplaObj.transform.localPosition.x;									//Puhekuplan paikka hahmoon nähden
		float yx = oPKupla.transform.localScale.x;
		
		if(tyo.tyonTekija)
		{
			//Hienostuneempi tapa määrätä se
			

			if(myTransform.position.x < -41.2f)								//X-Positiot sekä skaala tarkistetaan, koska Paikan rajoilla hahmot ovat jo menossa ulos ruudulta, eli kätevämpää on 
			{																//laittaa puhekupla ulos ruudulta, eikä sekoittaa hahmon matkaa
				// Workers left of world x −41.2: the bubble sign follows facing (positive when x >
				// 0, otherwise negative) and the text is made positive.
				if(x > 0)
				{
					kuplaObj.transform.localScale = new Vector3(Mathf.Abs(PuheX), //Laittaa puhekuplan oikealle
				                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
		            
					kuplaObj.transform.localPosition = new Vector3(Mathf.Abs(PuhePaikkaX), //Siirtää puhekuplaa
				                                                      kuplaObj.transform.localPosition.y, kuplaObj.transform.localPosition.z);
					
					if(yx < 0)
						oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx), oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
				}	
				else
				{
					kuplaObj.transform.localScale = new Vector3(Mathf.Abs(PuheX) * -1, 
				                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
		            
					kuplaObj.transform.localPosition = new Vector3(Mathf.Abs(PuhePaikkaX) * -1, 
				                                                      kuplaObj.transform.localPosition.y, kuplaObj.transform.localPosition.z);
					
					if(yx < 0)
						oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx), oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);				
				}
			}
			else if(myTransform.position.x > -38.92f)								//X-Positiot sekä skaala tarkistetaan, koska Paikan rajoilla hahmot ovat jo menossa ulos ruudulta, eli kätevämpää on 
			{																//laittaa puhekupla ulos ruudulta, eikä sekoittaa hahmon matkaa
				// Workers right of world x −38.92 get the opposite of the left case: the bubble
				// sign is the reverse of facing and the text is made negative.
				if(x > 0)
				{
					kuplaObj.transform.localScale = new Vector3((Mathf.Abs(PuheX) * -1), 
				                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
		            
					kuplaObj.transform.localPosition = new Vector3((Mathf.Abs(PuhePaikkaX) * -1), //Siirtää puhekuplaa
				                                                      kuplaObj.transform.localPosition.y, kuplaObj.transform.localPosition.z);
					
					if(yx > 0)
						oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx) * -1, oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);	
				}	
				else
				{	

					kuplaObj.transform.localScale = new Vector3(Mathf.Abs(PuheX), 
				                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
		            
					kuplaObj.transform.localPosition = new Vector3(Mathf.Abs(PuhePaikkaX), 
				                                                      kuplaObj.transform.localPosition.y, kuplaObj.transform.localPosition.z);
					
					if(yx > 0)
						oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx) * -1, oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);	
				}
			}
			else
			{
				// Between the two limits the bubble stays as it is and only the text's sign is
				// flipped to match facing.
				if(x > 0 && yx < 0)
				{
					oPKupla.transform.localScale = new Vector3((oPKupla.transform.localScale.x) * -1, 
				                                                      oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
				}
				else if(x < 0 && yx > 0)
				{
					oPKupla.transform.localScale = new Vector3((oPKupla.transform.localScale.x) * -1, 
				                                                oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
				}
			}
		}
		else if(kerjalainen)
		{
			// Beggars always put the bubble on the facing side with positive text, whatever their
			// position.
			if(x > 0)
					{
						kuplaObj.transform.localScale = new Vector3(Mathf.Abs(PuheX), //Laittaa puhekuplan oikealle
					                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
				
						kuplaObj.transform.localPosition = new Vector3(Mathf.Abs(PuhePaikkaX), //Siirtää puhekuplaa
					                                                      kuplaObj.transform.localPosition.y, 
					                                                      kuplaObj.transform.localPosition.z);
						
						if(yx < 0)
							oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx), oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
						
					}	
					else
					{
						kuplaObj.transform.localScale = new Vector3(Mathf.Abs(PuheX) * -1, 
					                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
				
						kuplaObj.transform.localPosition = new Vector3(Mathf.Abs(PuhePaikkaX) * -1, 
					                                                      kuplaObj.transform.localPosition.y, 
					                                                      kuplaObj.transform.localPosition.z);
						
						if(yx < 0)
							oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx), oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
					}
		}
		else if(!tyo.tyonTekija && npc)
		{
			// The local x limits −1.85 and −1.9 overlap, so in that narrow band facing alone
			// decides the branch. Both branches set the bubble negative.
			if(myTransform.localPosition.x < -1.85f && x < 0)
				{
					kuplaObj.transform.localScale = new Vector3(Mathf.Abs(PuheX) * -1, 
				                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
		            
					kuplaObj.transform.localPosition = new Vector3(Mathf.Abs(PuhePaikkaX) * -1, 
				                                                      kuplaObj.transform.localPosition.y, kuplaObj.transform.localPosition.z);
					
					if(yx < 0)
						oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx), oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);					
				}	
				else if(myTransform.localPosition.x > -1.9f && x > 0)
				{
					kuplaObj.transform.localScale = new Vector3(Mathf.Abs(PuheX) * -1, 
				                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
		            
					kuplaObj.transform.localPosition = new Vector3(Mathf.Abs(PuhePaikkaX) * -1, 
				                                                      kuplaObj.transform.localPosition.y, kuplaObj.transform.localPosition.z);
					
					if(yx > 0)
						oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx) * -1, oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
	
				}	
			else if(x > 0)
			{
				// Outside those zones the bubble is set positive in both facing branches; x
				// exactly 0 changes nothing.
				kuplaObj.transform.localScale = new Vector3(Mathf.Abs(PuheX), 
				                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
		            
				kuplaObj.transform.localPosition = new Vector3(Mathf.Abs(PuhePaikkaX), 
				                                                      kuplaObj.transform.localPosition.y, kuplaObj.transform.localPosition.z);
				
				if(yx < 0)
					oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx), oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
			}
				
			else if(x < 0)
			{
				kuplaObj.transform.localScale = new Vector3(Mathf.Abs(PuheX), 
				                                            kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
		            
				kuplaObj.transform.localPosition = new Vector3(Mathf.Abs(PuhePaikkaX), 
				                                                      kuplaObj.transform.localPosition.y, kuplaObj.transform.localPosition.z);
				
				if(yx > 0)
					oPKupla.transform.localScale = new Vector3(Mathf.Abs(yx) * -1, oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
			}
		}			
	}
	
	/// <summary>
	/// Runs only while a bubble is showing. After placement, a negative bubble is left as is;
	/// otherwise the text sign is aligned with the figure's facing.
	/// </summary>
	public virtual void TarkistaKaannetaankokupla()
	{
		//Aliohjelma, joka tarkistaa, onko puhekuplan kääntäminen tarpeellista, jos hahmo kääntyy 
		
		if(!puhutaan) return;
		
		TarkistaMuutetaankoKuplanPaikka();
		
		// A negative bubble scale means placement already mirrored it, and the text is left alone.
		if(kuplaObj.transform.localScale.x < 0)
			return;
		
			
		if(myTransform.localScale.x > 0)
		{
			if(oPKupla.transform.localScale.x < 0)
			{
				oPKupla.transform.localScale = new Vector3(oPKupla.transform.localScale.x * -1, 
			                                      oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
				return;
			}
		}
		
		if(myTransform.localScale.x < 0)
		{
			if(oPKupla.transform.localScale.x > 0)
			{
				oPKupla.transform.localScale = new Vector3(oPKupla.transform.localScale.x * -1, 
			                                      oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
			}
		}
	}
	
	/// <summary>
	/// Mirrors the bubble's position and scale, then, only when the bubble ends up positive, aligns
	/// the text sign with the figure's facing.
	/// </summary>
	public virtual void KaannaKupla()																//Kääntää puhekuplan koko hahmon kääntämisen yhteydessä
	{
		kuplaObj.transform.localPosition = new Vector3(kuplaObj.transform.localPosition.x * -1, 
				kuplaObj.transform.localPosition.y, kuplaObj.transform.localPosition.z);
		
		kuplaObj.transform.localScale = new Vector3(kuplaObj.transform.localScale.x * -1, 
				kuplaObj.transform.localScale.y, kuplaObj.transform.localScale.z);
		
		if(myTransform.localScale.x > 0)
		{
			if(oPKupla.transform.localScale.x < 0)
			{
				if(kuplaObj.transform.localScale.x > 0)
				{
					oPKupla.transform.localScale = new Vector3(oPKupla.transform.localScale.x * -1, 
				                                      oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
					return;
				}
			}
		}
		
		if(myTransform.localScale.x < 0)
		{
			if(oPKupla.transform.localScale.x > 0)
			{
				if(kuplaObj.transform.localScale.x > 0)
				{
					oPKupla.transform.localScale = new Vector3(oPKupla.transform.localScale.x * -1, 
				                                      oPKupla.transform.localScale.y, oPKupla.transform.localScale.z);
				}
			}
		}
	}
	
	/// <summary>
	/// Flips only when the bubble faces right, so repeated calls have no further effect;
	/// KuplaOikealle is the mirror case.
	/// </summary>
	public virtual void KuplaVasemmalle()															//Kääntää puhekuplan vasemmalle, jos puhekupla on oikealle päin
	{
		if(kuplaObj.transform.localScale.x > 0)
			KaannaKupla();
		return;
	}
	
	public virtual void KuplaOikealle()																//Kääntää puhekuplan oikealle, jos puhekupla on vasemmalle päin
	{
		if(kuplaObj.transform.localScale.x < 0)
			KaannaKupla();
		return;
	}
	
	/// <summary>
	/// A 5 s request every 10 to 60 s. Because Puhu queues on puhutaan, a comment never overlaps
	/// another bubble.
	/// </summary>
	public virtual void ArvoKommentti()																			//Arpoo kerjäläisille kommentin
	{
		StartCoroutine(Puhu(Tietoja.ArvoPyynto(), 5));
		
		Invoke("ArvoKommentti", Random.Range(10f, 60f));
	}
	
	/// <summary>
	/// Records nro in vaateKoodi first, then applies the sprite. Unknown tyyppi strings change
	/// nothing. Each index must be inside the matching catalogue array in pec.
	/// </summary>
	public virtual void VaihdaVaate(string tyyppi, int nro)															//Vaihtaa vaatteen tietyn indeksin perusteella. Kutsuu myös muutosta vaatekoodissa
	{ 		
		bool t = true;
		
		// One colour is rolled per call, so every part changed in that call shares it when its
		// catalogue entry allows colouring.
		int r = Random.Range(0,pec.varit.Length);
		
		AsetaVaateKoodi(tyyppi, nro);
		
		switch(tyyppi)
		{
				
		//Vaihtaa paidan
			case "paita":
				sPaita.sprite = pec.paidat[nro].sprite;
				
				if(pec.paidat[nro].variMahdollisuus == t)
				sPaita.color = pec.varit[r];
				else
					sPaita.color = Color.white;
				break;
		
		//Vaihtaa housut
			case "housut":
				// Trouser and shoe sprites are written to all three leg poses so every walk frame
				// matches.
				for(int i = 0; i < sVasJalka.Length; i++)
				{
					sVasJalka[i].sprite = pec.housut[nro].sprite;
					sOikJalka[i].sprite = pec.housut[nro].sprite;
					
					if(pec.housut[nro].variMahdollisuus == t)
					{
						sVasJalka[i].color = pec.varit[r];
						sOikJalka[i].color = pec.varit[r];
					}
					else
					{
						sVasJalka[i].color = Color.white;
						sOikJalka[i].color = Color.white;
					}
				}
				
				// The upper-leg sprite comes from ylaHousut at the same index, but whether it gets
				// coloured follows the housut entry.
				sYlaJalka.sprite = pec.ylaHousut[nro].sprite;
				
				if(pec.housut[nro].variMahdollisuus == t)
					sYlaJalka.color = pec.varit[r];
				else
					sYlaJalka.color = Color.white;
				break;
		
		//Vaihtaa kengät
			case "kengat":
				for(int i = 0; i < sVasKenka.Length; i++)
				{
					sVasKenka[i].sprite = pec.kengat[nro].sprite;
					sOikKenka[i].sprite = pec.kengat[nro].sprite;
					
					if(pec.kengat[nro].variMahdollisuus == t)
					{
						sVasKenka[i].color = pec.varit[r];
						sOikKenka[i].color = pec.varit[r];
					}
					else
					{
						sVasKenka[i].color = Color.white;
						sOikKenka[i].color = Color.white;
					}
				}
				break;

			case "hattu":
			
				// Index −1 removes the hat; other negative values are not handled here and go to
				// the array lookup.
				if(nro == -1)sHattu.sprite = null;
				else
				{
					//Vaihtaa hatun	
					
					if(nro > 31 && nro < 42)				//Poikkeustapaus hatuille, jotka hahmot pitävät kädessä. Määräsin vain yhden spriten kaikkien käsien alle niissä
					{
						// Indices 32–41 are hand-held hats and sit at y 0.0597; every other hat
						// sits at 0.02.
						hattuTr.localPosition = new Vector3(hattuTr.localPosition.x, 0.0597f, hattuTr.localPosition.z);
					}
					else
					{
						hattuTr.localPosition = new Vector3(hattuTr.localPosition.x, 0.02f, hattuTr.localPosition.z);
					}
					
					sHattu.sprite = pec.hatut[nro].sprite;
					
					if(pec.hatut[nro].variMahdollisuus == t)
					sHattu.color = pec.varit[r];
					else
						sHattu.color = Color.white;
				}
				
				break;
			
			//Vaihtaa silmät
			case "silmat":
				// Maps the index to four eye colours: below 1 → 0, 1–5 → 1, 6–10 → 2, above 10 →
				// 3. ArvoVaate rolls −70 to 11, so 71 of 82 values give colour 0, five each give
				// colours 1 and 2, and one gives colour 3.
				if(nro < 1)
					sSilmat.color = pec.silmaVarit[0];
				else if(nro >= 1 && nro <= 5)
				 	sSilmat.color = pec.silmaVarit[1];
				else if(nro >= 6 && nro <= 10)
				 	sSilmat.color = pec.silmaVarit[2];
				else
				 	sSilmat.color = pec.silmaVarit[3];
				break;
			
			//Vaihtaa lasit
			case "lasit":
				// Any negative index removes the glasses.
				if(nro < 0)
					sLasit.sprite = null;
				else
				{
			            sLasit.sprite = pec.lasit[nro].sprite;
						
						if(pec.lasit[nro].variMahdollisuus == t)
							sLasit.color = pec.varit[r];
						else
							sLasit.color = Color.white;
				}
				break;
			
			//Vaihtaa partaa
			case "parta":
				if(nro < 0)
					sParta.sprite = null;
				else
				{
					// For women, men-only beards are re-rolled and each roll is recorded again, so
					// vaateKoodi keeps the beard actually shown.
					if(nainen)
						while(pec.parrat[nro].vainMiehille)
						{
							nro = Random.Range(0,pec.parrat.Length);
				
							AsetaVaateKoodi(tyyppi, nro);
						}
			            sParta.sprite = pec.parrat[nro].sprite;
				}
				break;
		}
	}
	
	/// <summary>
	/// Picks one of the five names with equal odds.
	/// </summary>
	public virtual void VaihdaRndAsuste()																					//Random vaateasuste
	{
		string r = rndAsusteet[Random.Range(0,rndAsusteet.Length)];
		
		VaihdaVaateKokonaisuus(r);
	}
	
	/// <summary>
	/// Everything is randomised first, so any part an outfit does not name stays random. The names
	/// are checked in two separate chains, and an unknown name just leaves the random clothes.
	/// </summary>
	public virtual void VaihdaVaateKokonaisuus(string asu)															//Vaihtaa hahmolle tietyn asusteen eli vaatteet, mutta ei myyjiä tai ihmisiä jotka toimivat tietyn toiminnan yhteydessä, kuten siivooja tai tähtitieteilijä
	{
		ArvoVaatteet();
		
		if(asu == "Magee")
		{		
			if(!nainen)
				VaihdaVaate("hattu", 29);
			else
				VaihdaVaate("hattu", 6);
			
			VaihdaVaate("paita", 58);
			VaihdaVaate("housut", 13);
			VaihdaVaate("kengat", 7);
			VaihdaVaate("lasit", 8);
			
			if(!nainen)
				VaihdaVaate("parta", 15);
		}
		else if(asu == "Jonne")
		{
			if(!nainen)
			{
				VaihdaVaate("hattu", 5);
			}
			else
			{
				VaihdaVaate("hattu", 31);
			}
			
			VaihdaVaate("paita", 3);
			
			if(Random.Range(0,3) == 0)
				VaihdaVaate("lasit", 8);
			else if(Random.Range(0,2) == 0)
				VaihdaVaate("lasit", 0);
			else
				VaihdaVaate("lasit", -1);
			
			VaihdaVaate("parta", 4);
		}
		else if(asu == "Sotilas")
		{
			if(Random.Range(0,2) == 0)
				VaihdaVaate("hattu", -1);
			
			VaihdaVaate("paita", 35);
			VaihdaVaate("housut", 11);
			
			if(Random.Range(0,2) == 0)
				VaihdaVaate("kengat", 0);
			else
				VaihdaVaate("kengat", 2);
			
			if(Random.Range(0,2) == 0)
				VaihdaVaate("parta", 4);
		}
		else if(asu == "Vanki")
		{
			if(Random.Range(0,2) == 0)
				VaihdaVaate("hattu", -1);
			else
				VaihdaVaate("hattu", 12);
			
			VaihdaVaate("paita", 40);
			VaihdaVaate("housut", 12);
			VaihdaVaate("kengat", 1);
		}
		else if(asu == "Kingi")
		{
			VaihdaVaate("hattu", 11);
			VaihdaVaate("paita", 5);
			VaihdaVaate("housut", 1);
			VaihdaVaate("lasit", -1);
		} 
		
		// Work outfits are handled by a second chain after the random-outfit one; a name matches
		// at most one branch across both chains.
		if(asu == "Construction Worker")
		{
			if(!nainen)
					VaihdaVaate("hattu", 0);
			else
					VaihdaVaate("hattu", 26);
			
					VaihdaVaate("paita", 6);
					VaihdaVaate("housut", 6);
					VaihdaVaate("kengat", 9);
		}
		else if(asu == "Postman")
		{
			if(!nainen)
					VaihdaVaate("hattu", 10);
			else
					VaihdaVaate("hattu", 18);
			
					VaihdaVaate("paita", 9);
					VaihdaVaate("housut", 5);
					VaihdaVaate("kengat", 2);
		}
		else if(asu == "Cook")
		{			
			if(!nainen)
					VaihdaVaate("hattu", 40);
			else
					VaihdaVaate("hattu", 41);
			
					VaihdaVaate("paita", 62);
					VaihdaVaate("housut", 16);
					VaihdaVaate("kengat", 12);
		}
		else if(asu == "Magician")
		{
			if(!nainen)
					VaihdaVaate("hattu", 36);
			else
					VaihdaVaate("hattu", 37);
			
					VaihdaVaate("paita", 26);
					VaihdaVaate("housut", 14);
					VaihdaVaate("kengat", 17);
		}
		else if(asu == "Artist")
		{
			if(!nainen)
					VaihdaVaate("hattu", 9);
			else
					VaihdaVaate("hattu", 30);
			
					VaihdaVaate("paita", 8);
					VaihdaVaate("housut", 7);
					VaihdaVaate("parta", 3);
		}
		else if(asu == "Scientist")
		{		
			if(!nainen)
					VaihdaVaate("hattu", 3);
			else
					VaihdaVaate("hattu", 14);
			
					VaihdaVaate("paita", 64);
					VaihdaVaate("housut", 0);
					VaihdaVaate("lasit", 5);
					VaihdaVaate("kengat", 11);
		}
		else if(asu == "Doctor")
		{
			if(!nainen)
					VaihdaVaate("hattu", 19);
			else
					VaihdaVaate("hattu", 20);
			
					VaihdaVaate("paita", 65);
					VaihdaVaate("housut", 16);
					VaihdaVaate("kengat", 7);
		}
		else if(asu == "Computer Engineer")
		{
			if(Random.Range(0,2) == 0)
				VaihdaVaate("paita", 37);
			else
				VaihdaVaate("paita", 36);
			
					VaihdaVaate("lasit", 10);
					VaihdaVaate("housut", 15);
					
					if(!nainen)
						VaihdaVaate("hattu", 17);
					else
						VaihdaVaate("hattu", 24);
		}
		else if(asu == "Businessman")
		{		
			if(!nainen)
					VaihdaVaate("hattu", 2);
			else
					VaihdaVaate("hattu", 13);
			
					VaihdaVaate("paita", 11);
					VaihdaVaate("housut", 9);
					VaihdaVaate("kengat", 17);
		}
		else if(asu == "Gardener")
		{		
			if(!nainen)
					VaihdaVaate("hattu", 43);
			else
					VaihdaVaate("hattu", 42);
			
					VaihdaVaate("paita", 67);
					VaihdaVaate("housut", 24);
					VaihdaVaate("kengat", 2);
		}
		else if(asu == "Journalist")
		{
			if(!nainen)
			{
				if(Random.Range(0,2) == 0)
					VaihdaVaate("hattu", -1);
				else
					VaihdaVaate("hattu", 16);
			}
			else
			{
					VaihdaVaate("hattu", 6);
			}
			
					VaihdaVaate("paita", 66);
					
					if(Random.Range(0,2) == 0)
						VaihdaVaate("housut", 7);
					else
						VaihdaVaate("housut", 9);
		
		}
		else if(asu == "Santa")
		{		
			VaihdaVaate("hattu", 35);
			VaihdaVaate("paita", 30);
			VaihdaVaate("housut", 21);
			VaihdaVaate("parta", 0);
		}
		
		// Only hired workers persist their look, under the non-sale key.
		if(tyo.tyonTekija && tyo.palkattu)
			TallennaVaateKoodi(false);
	}
	
	/// <summary>
	/// Rolls an index for one slot and applies it. The integer Random.Range excludes its upper
	/// bound, so every result except the deliberate negatives is a valid catalogue index.
	/// </summary>
	public virtual void ArvoVaate(string tyyppi)																//Arpoo tietyn vaatteen jollekulle hahmolle
	{
		int nro = 0;
		
		switch(tyyppi)
		{
			case "paita":
				nro = Random.Range(0,pec.paidat.Length);
				break;
			
			case "housut":
				nro = Random.Range(0,pec.housut.Length);
				break;
			
			case "hattu":
				// −1 (no hat) is one of the outcomes; index 22 is always re-rolled and never
				// chosen.
				nro = Random.Range(-1,pec.hatut.Length);
			
				while(nro == 22)
					nro = Random.Range(-1,pec.hatut.Length);

				break;
			
			case "silmat":
				nro = Random.Range(-70,12);
				break;
			
			case "lasit":
				// Values −10 to −1 all mean no glasses, so with n catalogue entries the chance of
				// none is 10/(10+n).
				nro = Random.Range(-10,pec.lasit.Length);
				break;
			
			case "kengat":
				nro = Random.Range(0,pec.kengat.Length);
				break;
			
			case "parta":
				// The range starts at 0, so a random pick always gives a beard; only explicit
				// negative indices remove it.
				nro = Random.Range(0,pec.parrat.Length);
				break;
		}
		
		VaihdaVaate(tyyppi, nro);
	}
	
	/// <summary>
	/// Applies all seven slots in vaateKoodi order, each with its own random colour.
	/// </summary>
	public virtual void ArvoVaatteet()																			//Arpoo kaikki vaatteet, kuten GUI:ssä
	{
		ArvoVaate("paita");	
		ArvoVaate("housut");	
		ArvoVaate("hattu");	
		ArvoVaate("silmat");	
		ArvoVaate("lasit");	
		ArvoVaate("kengat");	
		ArvoVaate("parta");
	}
	
	/// <summary>
	/// The slot index here must match the order that HaeVaateKoodi writes and
	/// VaihdaVaatteetKoodilla reads.
	/// </summary>
	public virtual void AsetaVaateKoodi(string tyyppi, int nro)														//Asettaa vaatekoodiin tietyn lainen koodi, esim paidaksi 37. Jokainen ihminen sisällään omansa pelaajaa lukuunottamatta
	{
		switch(tyyppi)
		{
			case "paita":
				vaateKoodi[0] = nro;
				break; 
			
			case "housut":
				vaateKoodi[1] = nro;
				break; 
				
			case "hattu":
				vaateKoodi[2] = nro;
				break; 
				
			case "silmat":
				vaateKoodi[3] = nro;
				break; 
				
			case "lasit":
				vaateKoodi[4] = nro;
				break; 
				
			case "kengat":
				vaateKoodi[5] = nro;
				break; 
					
			case "parta":
				vaateKoodi[6] = nro;
				break; 
		}
	}
	
	/// <summary>
	/// Keys combine a prefix with tyo.nro, and myytava chooses between two separate keys so both
	/// looks can be saved side by side.
	/// </summary>
	public virtual void TallennaVaateKoodi(bool myytava)															//Tallentaa vaatteiden koodin, jotta seuralaisten koodit säilyvät vaikka peli loppuisikin, ja hahmot näyttäisivät samalta myös jälkikäteen
	{
		string v = HaeVaateKoodi();
		
		if(myytava)
			PlayerPrefs.SetString("MyytavaVaatekoodi" + tyo.nro, v);
		else
			PlayerPrefs.SetString("Vaatekoodi" + tyo.nro, v);
		
		if(!myytava && tyo.nro == 1)
			print(v);
	}
	
	/// <summary>
	/// Joins the seven slots with commas; the initial values give "57,17,29,0,-1,1,5".
	/// </summary>
	public virtual string HaeVaateKoodi()																			//Hae kokonaisen vaatteen koodin merkkijonona
	{
		string vC = "" + vaateKoodi[0];
		
		for(int i = 1; i < vaateKoodi.Length; i++)
			vC += "," + vaateKoodi[i];
		
		return vC;
	}
	
	/// <summary>
	/// Returns the field itself, not a copy, so writes to the result change this figure's code.
	/// </summary>
	public virtual int[] HaeVaateKoodiInt()																			//Hae kokonaisen vaatteen koodin inttinä
	{
		return vaateKoodi;
	}
	
	/// <summary>
	/// A code must already be saved under the key: for a missing key GetString returns an empty
	/// string, and the parser then finds no number to read.
	/// </summary>
	public virtual void LataaVaatteet(bool myytava)																	//Lataa vaatekoodin tallennuksesta ja laitta sen mukaisesti vaatteet
	{
		string vC = null;
		
		if(myytava)
			vC = PlayerPrefs.GetString("MyytavaVaatekoodi" + tyo.nro);
		else
			vC = PlayerPrefs.GetString("Vaatekoodi" + tyo.nro);
		
		if(!myytava && tyo.nro == 1)
			print(vC);
		
		VaihdaVaatteetKoodilla(vC);
	}
	
	/// <summary>
	/// Expects at least seven comma-separated integers in vaateKoodi order; int.Parse throws on
	/// anything else.
	/// </summary>
	public virtual void VaihdaVaatteetKoodilla(string koodi)														//Vaihtaa vaatteet vaatekoodin perusteella
	{
		string[] nrot = koodi.Split(","[0]);
		
		VaihdaVaate("paita", 		int.Parse(nrot[0]));
		VaihdaVaate("housut", 		int.Parse(nrot[1]));
		VaihdaVaate("hattu", 		int.Parse(nrot[2]));
		VaihdaVaate("silmat", 		int.Parse(nrot[3]));
		VaihdaVaate("lasit", 		int.Parse(nrot[4]));
		VaihdaVaate("kengat", 		int.Parse(nrot[5]));
		VaihdaVaate("parta", 		int.Parse(nrot[6]));
		
		// Copies the parsed numbers into vaateKoodi after all slots are applied.
		for(int i = 0; i < vaateKoodi.Length; i++)
			vaateKoodi[i] = int.Parse(nrot[i]);
	}
	
	/// <summary>
	/// Needs at least seven entries. vaateKoodi is updated through VaihdaVaate's own
	/// AsetaVaateKoodi calls.
	/// </summary>
	public virtual void VaihdaVaatteetKoodilla(int[] koodi)															//Vaihtaa vaatteet vaatekoodin perusteella
	{
		VaihdaVaate("paita", 		koodi[0]);
		VaihdaVaate("housut", 		koodi[1]);
		VaihdaVaate("hattu", 		koodi[2]);
		VaihdaVaate("silmat", 		koodi[3]);
		VaihdaVaate("lasit", 		koodi[4]);
		VaihdaVaate("kengat", 		koodi[5]);
		VaihdaVaate("parta", 		koodi[6]);
	}
	
	/// <summary>
	/// Shortcut for saving under the non-sale key; LataaVaatteet below reads the same key.
	/// </summary>
	public virtual void TallennaVaateKoodi()
	{
			TallennaVaateKoodi(false);
	}
	
	public virtual void LataaVaatteet()
	{
		LataaVaatteet(false);
	}
}
