/*
 * Runs the player-progression and panel-switching side of the game controller: it grants and
 * counts experience toward levels capped at 40, builds and sells shop upgrades across tabs, opens
 * and closes the worker, room, floor, library and shop panels, and runs the lottery and pong
 * mini-games, powerups, pet, environment and clothing changes. Most panels share one pattern:
 * showing a panel hides subGUI1 and sets cc2.paalla false, closing does the reverse, and cc.tila
 * is set to the camera mode for that view. The tutorial counter both blocks panels until a step is
 * reached and is advanced through SeuraavaVaihde when the matching action happens. Shop tabs are
 * rebuilt lazily through the kauppaPaivitetty flags. Yes/no dialogs are answered by coroutines
 * polling YNVastaus. AlustaKauppaObjektit has to run before PaivitaKauppa, because it fills the
 * lock-object lists that PaivitaKauppa indexes.
 */
using UnityEngine;
using System.Collections;

public partial class PeliController : MonoBehaviour
{
	/// <summary>
	/// Spawns kpl coins at paikka, one instantiation per loop pass, each initialised through its
	/// Seteli component.
	/// </summary>
	public virtual void SpawnaaRahaa (int kpl, Vector3 paikka, bool onkoVC){
		for(int a=0;a<kpl;a++){
			// Defaults apply when onkoVC is true: each coin is worth 1 and gets the narrower
			// -15..15 bounds.
			int rahanArvo = 1;
			float mX = -15;
			float pX = 15;

			//heittokolikko miinus ja plus säännöt
			if(!onkoVC){
			// Thrown coins take their value from sIhmiset.ArvoHeitonArvo and the wider -50..50
			// bounds, passed as the mX and pX arguments of Alusta.
			rahanArvo = sIhmiset.ArvoHeitonArvo();
			mX = -50;
			pX = 50;
			}
			GameObject heittoO = Instantiate(heittoKolikko, paikka, transform.rotation) as GameObject;
			((Seteli)heittoO.GetComponent(typeof(Seteli))).Alusta(rahanArvo, onkoVC, false, mX, pX);
		}
	}
	
	/// <summary>
	/// Adds experience and then re-checks the level; with expBoost on the amount is added twice, so
	/// 10 exp becomes 20.
	/// </summary>
	public virtual void LisaaExp (int maara){									//Lisää exp
		exp = exp + maara;
		if(expBoost)																		//Exp boost tuplaa
		exp = exp + maara;
		TarkastaLevelUp();
	}
	
	/// <summary>
	/// exp holds lifetime experience, and aiempienExpSumma holds the exp spent on all earlier
	/// levels, so progress within the current level is exp minus that sum.
	/// </summary>
	public virtual void TarkastaLevelUp(){										//Tutkii levelin nousun
		// A zero sum above level 1 means the sum was never computed, as after loading, so it is
		// rebuilt before comparing; at level 1 a zero sum is left as it is.
		if(aiempienExpSumma == 0 && level != 1){
			LaskeAiempienExpSumma();
		}
		
		// Levels up once the in-level exp reaches expTaulukko[level] (greater than the value minus
		// one); level never passes 40, so expTaulukko and lvlUnlock are read with indexes up to
		// 40.
		if(exp-aiempienExpSumma > expTaulukko[level]-1 && level < 40){		//Jos pelaaja ansaitsee tarpeeksi niin lvl up, max lvl on 40
			level += 1;																//Nousee pelaajan nykyistä levelia yhdellä ylös
			((TextMesh)GameObject.Find("LevelTeksti").GetComponent(typeof(TextMesh))).text = "" + level;//Päivittää levelin
			
			// Moves the fireworks object to the camera's x plus a random offset of up to 2 units
			// either way before playing its particles.
			GameObject ilo = GameObject.Find("Ilotulitukset");							//Millät tulitukset aktivoidaan effektiin
			System.Single ilotulitusPaikkaX = cc.HaeKameranPaikkaX() + Random.Range(-2f,2f);
			Vector3 paikka2 = ilo.transform.position;
			paikka2.x = ilotulitusPaikkaX;
			ilo.transform.position = paikka2;
			((ParticleSystem)ilo.GetComponent(typeof(ParticleSystem))).Play();
			
			// Each level-up also grants one virtual card.
			LisaaSeteli(1); //lvl upit ekstra seteli
			
			
			StartCoroutine (tc.OmaLevelViesti(level));
			
			// Must come after level is raised, so the next comparison uses the new level's
			// starting exp.
			LaskeAiempienExpSumma();													//Uusi laskelma uudelle skaalalle

			// Clears the refresh flags so every shop tab rebuilds on next view, since level-based
			// locks may now be lifted.
			kauppaPaivitetty[0] = 0;
			kauppaPaivitetty[1] = 0;
			kauppaPaivitetty[2] = 0;
			kauppaPaivitetty[3] = 0;
			//VAATEKAPPALE ALKAA TÄSTÄ
			if(lvlUnlock[level].vaatekappale != string.Empty) //Jos levelille on määritelty vaatekappale, avataan se
			{
				//Vaatekappaleen taulukko, indeksin nro, apulaisfunktio (pec) ja kuva määritellään ensin
				string vaatekappale = lvlUnlock[level].vaatekappale;
				// A non-empty vaatekappale entry for the new level unlocks that clothing piece and
				// shows its name and sprite in a window.
				int indeksi = lvlUnlock[level].vaateInd;
				string nimi = pec.HaeVaatteenNimi(vaatekappale, indeksi);
				Sprite kuva =  pec.HaeVaatteenSprite(vaatekappale, indeksi);

				//Avataan vaatekappale ja ilmoitetaan pelaajalla
				pec.AvaaVaate(vaatekappale, indeksi);
				AvaaIkkuna("You unlocked\n"+nimi+"!", kuva);

			}
			//VAATEKAPPALE LOPPUU TÄSTÄ
			
			if(level == 10)
				AsetaAchievement(30);
			else if(level == 25)
				AsetaAchievement(31);
			else if(level == 40)
				AsetaAchievement(32);
			
			// Recursing lets one large exp gain climb several levels; it stops once the remaining
			// exp is below the next requirement or level 40 is reached.
			TarkastaLevelUp();
		}
		// Recomputed after any level-up so the bar and text reflect the final level.
		int exp1 = expTaulukko[level]; 												//Nykyisen levelin vaatima exp
		int exp2 = exp-aiempienExpSumma;
		// Bar fill ratio, e.g. 150 exp into a level needing 200 gives 0.75.
		float barX = System.Convert.ToSingle(Mathf.Floor(1*exp2)/exp1);				//statsbar tyylinen palkki
		
		// At the cap the bar is shown full regardless of the ratio.
		if(level == 40)
			barX = 1;
		
		LevelBar.AsetaPituus(barX);
		expMaaraText.text = "" + MuotoileRaha(exp2);
	}
	
	
	/// <summary>
	/// Shows a window with either current-level progress or, at level 40, total exp.
	/// </summary>
	public virtual void LevelTarkastelu(){												//Näytetään levelin edistyminen
		
		// Nothing opens while the camera is at x -120, where the pong game is placed, or while
		// another window is open.
		if(cc.HaeKameranPaikkaX() == -120 || ikkunaAuki == true) //Jos pongissa tai ikkuna auki
			return;
		
		int maksExp = expTaulukko[level];
		int levelExp = exp-aiempienExpSumma;
		
		if(level == 40)
			AvaaIkkuna("You're at\nMax level!\n\nTotal exp gained:\n" + MuotoileRaha(exp));
		else
			AvaaIkkuna("Level Progress:\n" + MuotoileRaha(levelExp) + "/" + MuotoileRaha(maksExp));
		
	}
	
	/// <summary>
	/// Sums the requirements of every level below the current one, e.g. level 3 adds
	/// expTaulukko[0], [1] and [2].
	/// </summary>
	public virtual void LaskeAiempienExpSumma(){								//Lasketaan exp tähän asti pelaajalla on
		aiempienExpSumma = 0;
		for(int i=0; i < level ; i++){
			aiempienExpSumma += expTaulukko[i];
		}
	}
	
	/// <summary>
	/// Adds to the per-minute income slicesMin.
	/// </summary>
	public virtual void LisaaPalkka(float minuuttiLisa){
		slicesMin += minuuttiLisa;
	}
	
	/// <summary>
	/// Removes per-minute income, clamped so slicesMin never goes below zero.
	/// </summary>
	public virtual void PoistaPalkka(float minuuttiLisa){
		slicesMin -= minuuttiLisa;
		if(slicesMin < 0){
			slicesMin = 0;
		}
	}
	
	/// <summary>
	/// Grants cMaaraPowerUp coins only when powerUpAika has run out (zero or below).
	/// </summary>
	public virtual void PowerUp(){													//Klikkaus powerup
		// Convert.ToInt32 rounds halves to even, so 60.5 becomes 60.
		System.Double powerupAikaKesto = 60.5;
		if(powerUpAika <= 0){
			LisaaSiivu(cMaaraPowerUp, new Vector3(0,0,0));							//lisää siivut
		powerUpAika = System.Convert.ToInt32(powerupAikaKesto);
		}
	}
	
	
	/// <summary>
	/// Toggles the shop based on whether its object is currently active.
	/// </summary>
	public virtual void AvaaKauppa(){												//Avataan kauppaikkuna
		if(kauppaObject.activeInHierarchy)
			AvaaKauppa(false);
		else
			AvaaKauppa(true);
	}
	
	/// <summary>
	/// Refused with a message until tutorial reaches 3; at exactly 3 opening the shop advances the
	/// tutorial.
	/// </summary>
	public virtual void AvaaKauppa(bool avaa){
		if(tutorial < 3)
		AvaaIkkuna("Complete the tutorial first!");
		else
		{
			if(tutorial == 3)
			SeuraavaVaihde();
			
			// Activating or hiding the shop root first; each branch then also sets the GUI and
			// camera-rotation state that goes with it.
			kauppaObject.SetActive(avaa);
			if(avaa){
				kauppaObject.SetActive(true);
				subGUI1.SetActive(false);						//Piilotetaan normaali GUI
				// Opening always lands on tab 0.
				AvaaKauppaNakyma(0);
				cc2.paalla = false;									//Ei saa syttäää kameran kiertoa
			}
			else{
				kauppaObject.SetActive(false);
				subGUI1.SetActive(true);					//Normaali GUI takaisin näkyviin
				cc2.paalla = true;									//Saa syttää kameran kiertoa
				
				// Closing the shop at tutorial step 4, sub-step 1 advances the tutorial.
				if(tutorial == 4 && subTutorial == 1)
					SeuraavaVaihde();
			}
		}
	}
	
	/// <summary>
	/// Opens the shop from the menu by closing the menu, moving the camera home, then opening the
	/// shop on a delay.
	/// </summary>
	public virtual void AvaaKauppaMenusta(){											//Avataan kauppa menusta
		if(tutorial < 3)
		AvaaIkkuna("Complete the tutorial first!");
		else
		{
			StartCoroutine (AvaaMenu());
			SiirraKamera("Home");
			// Invoke calls methods without parameters, so the toggling AvaaKauppa overload runs
			// here.
			Invoke("AvaaKauppa", 0.11f);
			// Runs at 0.20 s, after the 0.11 s open; if the shop is up by then, the main GUI is
			// hidden and camera rotation locked again.
			Invoke("VarmistaNapit", 0.20f);
		}
	}
	
	public virtual void VarmistaNapit(){												//Varmistetaan napit kaupan avauksen jälkeen
		if(kauppaObject.activeInHierarchy){
			subGUI1.SetActive(false);						//Normaali GUI pysyy piilossa
			cc2.paalla = false;									//Ei saa syttäää kameran kiertoa
		}
	}
	
	/// <summary>
	/// Acts only when the requested state differs from the current one, so repeated calls leave the
	/// GUI untouched.
	/// </summary>
	public virtual void AvaaKirjastoObjektit(bool avaa){
		if(kirjastoObject.activeInHierarchy != avaa){
			kirjastoObject.SetActive(avaa);
			subGUI1.SetActive(!avaa);
			// On close with the camera at x -40 the camera mode returns to 1.
			if(!avaa && cc.HaeKameranPaikkaX() == -40f)
				cc.tila = 1;
		}
	}
	
	/// <summary>
	/// Guards for entering the library: only one worker may be training, and the selected worker's
	/// room must be in state 2.
	/// </summary>
	public virtual void AvaaKirjastoObjektitJosVoi(){
		if(tc.OnkoKoulutuksessa())
			AvaaIkkuna("Only one worker\ncan study at a time.");
		else if(tc.HaeHuoneenTila(tc.HaeTyontekijanHuone(tc.nTyoNro)) != 2)
			AvaaIkkuna("Worker must be ready\nin order you\ncan train him/her.");
		else{
			// Stores the camera's y before moving to the library.
			kameranEdellinenY = cc.HaeKameranPaikkaY();
			SiirraKamera("Kirjasto");
			AvaaKirjastoNakyma(0);
		}
	}
	
	/// <summary>
	/// In the library, shows the training view if someone is already training; otherwise opens the
	/// worker list in pick-for-training mode.
	/// </summary>
	public virtual void AvaaKirjastoObjektitJosVoiKirjastossa(){
		if(tc.OnkoKoulutuksessa())
			AvaaKirjastoNakyma(1);
		else{
			AvaaTyoNakyma(1);
			// With this flag set, AvaaTarkastelu sends a picked worker to the training checks
			// instead of the worker detail view.
			koulutusValintaPaalla = true;
			// The work button closes the list in the library too.
			tyoIkkunaNappi.SetActive(true);
		}
	}
	
	public virtual void AvaaTyo(){
		if(tyoObject.activeInHierarchy)
			AvaaTyo(false);
		else
			AvaaTyo(true);
	}
	
	/// <summary>
	/// Opening requires tutorial step 8 (step 8 itself advances the tutorial); closing resets the
	/// hiring and training flags and shows every worker button again.
	/// </summary>
	public virtual void AvaaTyo(bool avaa){
		if(avaa && tutorial < 8)
			AvaaIkkuna("Complete the tutorial first!");
		else if(avaa){
			if(tutorial == 8)
				SeuraavaVaihde();
			// The worker list is refreshed only when uudetTyontekijat marks new workers, and the
			// flag is cleared first.
			if(uudetTyontekijat){
				uudetTyontekijat = false;
				tc.TyontekijaRefresh();
			}
			AvaaTyoNakyma(0);
			cc2.paalla = false;
		}
		else{
			tyoObject.SetActive(false);
			subGUI1.SetActive(true);
			cc2.paalla = true;
			palkkausHuoneeseen = false;
			koulutusValintaPaalla = false;
			for(int i=0; i < tyonapit.Length; i++){
				tyonapit[i].SetActive(true);
			}
			// Camera mode after closing depends on the position: 1 at x -40, otherwise 0 with the
			// work-window button hidden.
			if(cc.HaeKameranPaikkaX() == -40f)
				cc.tila = 1;
			else{
				cc.tila = 0;
				tyoIkkunaNappi.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Shows exactly one worker sub-view by hiding all of them and enabling the requested index.
	/// </summary>
	public virtual void AvaaTyoNakyma(int uusiNakyma){
		tyoObject.SetActive(true);
		subGUI1.SetActive(false);
		for(int i=0; i < tyoNakymat.Length; i++){
			tyoNakymat[i].SetActive(false);
		}
		tyoNakymat[uusiNakyma].SetActive(true);
		cc2.paalla = false;
		// View 0 switches camera mode to 2 and starts the refresh-timer coroutine; view 1
		// refreshes the player's workers and sets camera limits from the floor count.
		if(uusiNakyma == 0){
			cc.VaihdaTila(2);
			StartCoroutine(PaivitaRefreshAika());
		}
		else if(uusiNakyma == 1){
			tc.PaivitaOmatTyoObjektit();
			cc.tila = 3;
			// e.g. 4 floors gives a limit value of 4 × 3.04658 = 12.18632.
			cc.LaskeUudetRajat(tc.kerrokset * 3.04658f);
		}
	}
	
	/// <summary>
	/// Same delayed-open pattern as AvaaKauppaMenusta, gated at tutorial step 8 and moving the
	/// camera to the work area.
	/// </summary>
	public virtual void AvaaTyoMenusta(){
		if(tutorial < 8)
			AvaaIkkuna("Complete the tutorial first!");
		else
		{
			StartCoroutine (AvaaMenu());
			SiirraKamera("Tyot");
			Invoke("AvaaTyo", 0.11f);
		}
	}
	
	public virtual void AsetaPalkkausHuoneeseen(bool huoneeseen){
		palkkausHuoneeseen = huoneeseen;
	}
	
	/// <summary>
	/// Opens the detail view of a worker, either picked from a room (huoneesta) or from the worker
	/// list.
	/// </summary>
	public virtual void AvaaTarkastelu(bool huoneesta){
		// List picks are ignored while kameraLiikkunut is set; room picks are not.
		if(!huoneesta && kameraLiikkunut)
			return;
		// In training-pick mode the pick goes to the library checks instead.
		if(koulutusValintaPaalla){
			AvaaKirjastoObjektitJosVoi();
			return;
		}
		// Remembered so TarkasteluBack returns to the same place.
		avattuHuoneesta = huoneesta;
		if(huoneesta){
			// From a room, the selected worker index is set from the current room number and the
			// room panel is closed first.
			tc.AsetaNTyoNro(tc.nHuoneNro);
			AvaaHuoneObjektit(false);
		}
		AvaaTyoNakyma(2);
		cc.tila = 0;
		// Worker buttons are hidden while the detail view is up; TarkasteluBack and AvaaTyo(false)
		// turn them back on.
		for(int i=0; i < tyonapit.Length; i++){
			tyonapit[i].SetActive(false);
		}
		StartCoroutine(tc.PaivitaTarkastelu());
	}
	
	/// <summary>
	/// Back from the detail view: to the room view matching the room's state, or to the worker list
	/// with buttons re-shown.
	/// </summary>
	public virtual void TarkasteluBack(){
		if(avattuHuoneesta){
			AvaaTyo(false);
			AvaaHuoneNakyma(tc.HaeHuoneenTila(tc.nHuoneNro));
		}
		else{
			for(int i=0; i < tyonapit.Length; i++){
				tyonapit[i].SetActive(true);
			}
			AvaaTyoNakyma(1);
		}
	}
	
	public virtual void AvaaHuoneObjektit(){
		if(huoneObject.activeInHierarchy)
			AvaaHuoneObjektit(false);
		else
			AvaaHuoneObjektit(true);
	}
	
	/// <summary>
	/// Room panel open sets camera mode 0 and locks rotation; closing sets mode 1 and unlocks it.
	/// </summary>
	public virtual void AvaaHuoneObjektit(bool avaa){
		huoneObject.SetActive(avaa);
		subGUI1.SetActive(!avaa);
		cc2.paalla = !avaa;
		if(avaa)
			cc.tila = 0;
		else
			cc.tila = 1;
	}
	
	/// <summary>
	/// Room state 6 is shown as the library training view; other states pick one room sub-view and
	/// refresh its content.
	/// </summary>
	public virtual void AvaaHuoneNakyma(int uusiNakyma){
		if(uusiNakyma == 6)
			AvaaKirjastoNakyma(1);
		else{
			AvaaHuoneObjektit(true);
			// All sub-views are hidden before one is shown, so only one is active.
			for(int i=0; i < huoneNakymat.Length; i++){
				huoneNakymat[i].SetActive(false);
			}
			huoneNakymat[uusiNakyma].SetActive(true);
			if(uusiNakyma == 0)
				tc.PaivitaLukittu();
			else if(uusiNakyma == 2)
				tc.PaivitaTehtavat();
			else if(uusiNakyma == 3)
				StartCoroutine(tc.PaivitaKavellaan());
			else if(uusiNakyma == 4)
				StartCoroutine(tc.PaivitaAika());
			else if(uusiNakyma == 5)
				StartCoroutine(tc.PaivitaLevataan());
		}
	}
	
	/// <summary>
	/// Starts task tehtava for the current room and switches to the in-progress view 3; tutorial
	/// step 10 advances here.
	/// </summary>
	public virtual void AloitaTyot(int tehtava){
		tc.AloitaTyot(tehtava);
		AvaaHuoneNakyma(3);
		if(tutorial == 10)
			SeuraavaVaihde();
	}
	
	/// <summary>
	/// Opens the first room, from index 1 upward, whose state is 2; if none is in that state
	/// nothing happens.
	/// </summary>
	public virtual void HuonevaloPainettu(){
		for(int i=1; i < tc.huoneet.Count; i++){
			if(tc.HaeHuoneenTila(i) == 2){
				SiirraKamera("Tyot");
				tc.nHuoneNro = i;
				AvaaHuoneNakyma(2);
				return;
			}
		}
	}
	
	/// <summary>
	/// Toggles the floor view; ignored while kameraLiikkunut is set.
	/// </summary>
	public virtual void AvaaKerrosNakyma(){
		if(kameraLiikkunut)
			return;
		if(kerrosNakyma.activeInHierarchy){
			kerrosNakyma.SetActive(false);
			subGUI1.SetActive(true);
			cc2.paalla = true;
			cc.tila = 1;
		}
		else{
			kerrosNakyma.SetActive(true);
			subGUI1.SetActive(false);
			cc2.paalla = false;
			cc.tila = 0;
		}
	}
	
	/// <summary>
	/// Tutorial steps 3 through 49 allow only tab 0; before 3 or from 50 on every tab opens.
	/// </summary>
	public virtual void AvaaKauppaNakyma(int uusiNakyma){									//Vaihdetaan kaupan näkymä
		if(tutorial < 50 && tutorial > 2 && uusiNakyma != 0)
			AvaaIkkuna("Complete the tutorial first!");
		else
		{
			for(int i=0; i < kauppaNakymat.Length; i++){
				kauppaNakymat[i].SetActive(false);
			}
			kauppaNakymat[uusiNakyma].SetActive(true);
			kauppaNakyma = uusiNakyma;
			// Each tab is rebuilt only the first time it is viewed after its flag was cleared.
			if(kauppaPaivitetty[uusiNakyma] == 0){
				PaivitaKauppa(uusiNakyma);
				kauppaPaivitetty[uusiNakyma] = 1;
			}
			//Kameran paikkojen automaattisuus
			if(uusiNakyma == 0)
				cc.tila = 4;
			else if(uusiNakyma == 1)
				cc.tila = 5;
			else if(uusiNakyma == 2)
				cc.tila = 6;
		}
	}
	
	/// <summary>
	/// GameObject.Find only returns active objects, so the shop and every tab are activated briefly
	/// to collect the lock objects named by index.
	/// </summary>
	public virtual void AlustaKauppaObjektit(){
		/*
		 * Objektit laitetaan hetkeksi näkyviin, jotta lukko-objektit löytyvät
		 * 
		 * */
		kauppaObject.SetActive(true);
		for(int i=0; i < kauppaNakymat.Length; i++){
				kauppaNakymat[i].SetActive(true);
		}
		// The lists are appended to, so entry i lines up with upgrade i only if they start empty.
		for(int i=0; i < cpmUpgrades.Length; i++) {
			CPMLockedObjektit.Add(GameObject.Find("CPMLocked"+i));
			CPMLockedObjektit[i].SetActive(false);	}
		for(int i=0; i < powerupUpgrades.Length; i++) {
			powerupLockedObjektit.Add(GameObject.Find("PowerupLocked"+i));
			powerupLockedObjektit[i].SetActive(false);	}
		for(int i=0; i < ymparistoUpgrades.Length; i++) {
			ymparistoLockedObjektit.Add(GameObject.Find("YmparistoLocked"+i));
			ymparistoLockedObjektit[i].SetActive(false);	}
		// Leaves the shop hidden with tab 0 as the active tab.
		for(int i=0; i < kauppaNakymat.Length; i++){
			kauppaNakymat[i].SetActive(false);
		}
		kauppaNakymat[0].SetActive(true);
		kauppaObject.SetActive(false);
	}
	
	/// <summary>
	/// Fills each upgrade card's texts, sprite and lock overlay for tab nakyma; the card objects
	/// are found by name and must be active.
	/// </summary>
	public virtual void PaivitaKauppa(int nakyma){											//Kauppanäkymän tietojen päivittäminen
		TextMesh kuvaus = null;
		// Text children are matched by object name: Description, Cost and Level.
		if(nakyma == 0){
			for(int j=0; j < cpmUpgrades.Length; j++){
				TextMesh[] cMeshes = (GameObject.Find("KauppaObject_CPM"+j)).GetComponentsInChildren<TextMesh>(); //Haetaan objektin tekstit
		    	for(int i=0; i < cMeshes.Length; i++){ //Päivitetään teksti sen nimen perusteella
		    		string nimi = cMeshes[i].gameObject.name;
		    		if(nimi == "Description"){
			    		cMeshes[i].text = "" + cpmUpgrades[j].HaeTiedot();
			    		kuvaus = cMeshes[i];
						}
						else if(nimi == "Cost"){
				    		cMeshes[i].text = "" + MuotoileRaha2(cpmUpgrades[j].HaeHinta());
						}
						else if(nimi == "Level"){
				    		cMeshes[i].text = "" + cpmUpgrades[j].level;
						}
					}
					//spritePaivitys alkaa // Spritien käännöksen mahdollisuus
					if(cpmUpgrades[j].spritet.Length>0){
						// Only upgrades with sprites update the child named kuva.
						SpriteRenderer[] sRenderers = (GameObject.Find("KauppaObject_CPM"+j)).GetComponentsInChildren<SpriteRenderer>();
			    		for(int i=0; i < sRenderers.Length; i++){
				    		if(sRenderers[i].gameObject.name == "kuva") {
					    		sRenderers[i].sprite = cpmUpgrades[j].HaeSprite();
							}
							
						}
					}
					//Lukot: maxLevel, vaadittava taso ja vaadittava ympäristön taso
					if(cpmUpgrades[j].OnkoMaxLevel()){
						// The three lock checks run in order, and each overwrites the lock text,
						// so the environment requirement message wins over the level message,
						// which wins over Sold Out.
						CPMLockedObjektit[j].SetActive(true);
						((TextMesh) CPMLockedObjektit[j].GetComponentInChildren(typeof(TextMesh))).text = "Sold Out";
					}
					if(cpmUpgrades[j].HaeVaadittavaLevel() > level){
						CPMLockedObjektit[j].SetActive(true);
						((TextMesh) CPMLockedObjektit[j].GetComponentInChildren(typeof(TextMesh))).text = "Unlocked at\nlevel " + cpmUpgrades[j].HaeVaadittavaLevel();
					}
					if(cpmUpgrades[j].HaeVaadittavaYmparistoLevel() > ymparistolevel){
						CPMLockedObjektit[j].SetActive(true);
						((TextMesh) CPMLockedObjektit[j].GetComponentInChildren(typeof(TextMesh))).text = "You need " + paikka[cpmUpgrades[j].HaeVaadittavaYmparistoLevel()].nimi + "\nto unlock this.";
					}
					// The overlay is hidden only when no lock condition holds.
					if(cpmUpgrades[j].HaeVaadittavaYmparistoLevel() <= ymparistolevel && cpmUpgrades[j].HaeVaadittavaLevel() <= level && !cpmUpgrades[j].OnkoMaxLevel())
						CPMLockedObjektit[j].SetActive(false);
					// kuvaus is the last Description text found for this card; it is blanked while
					// the card is locked.
					if(CPMLockedObjektit[j].activeInHierarchy)
						kuvaus.text = "";
			}
		}
		else if(nakyma == 1){
			// Same steps as the CPM tab, without sprites.
			for(int j=0; j < powerupUpgrades.Length; j++){
				TextMesh[] cMeshes = (GameObject.Find("KauppaObject_Powerup"+j)).GetComponentsInChildren<TextMesh>();
		    	for(int i=0; i < cMeshes.Length; i++){
		    		string nimi = cMeshes[i].gameObject.name;
		    		if(nimi == "Description"){
			    		cMeshes[i].text = "" + powerupUpgrades[j].HaeTiedot();
			    		kuvaus = cMeshes[i];
						}
						else if(nimi == "Cost"){
				    		cMeshes[i].text = "" + MuotoileRaha2(powerupUpgrades[j].HaeHinta());
						}
						else if(nimi == "Level"){
				    		cMeshes[i].text = "" + powerupUpgrades[j].level;
						}
					}
				
				//Unlock powerupit
				if(powerupUpgrades[j].OnkoMaxLevel()){
					powerupLockedObjektit[j].SetActive(true);
					((TextMesh) powerupLockedObjektit[j].GetComponentInChildren(typeof(TextMesh))).text = "Sold Out";
				}
				if(powerupUpgrades[j].HaeVaadittavaLevel() > level){
					powerupLockedObjektit[j].SetActive(true);
					((TextMesh) powerupLockedObjektit[j].GetComponentInChildren(typeof(TextMesh))).text = "Unlocked at\nlevel " + powerupUpgrades[j].HaeVaadittavaLevel();
				}
				if(powerupUpgrades[j].HaeVaadittavaYmparistoLevel() > ymparistolevel){
						powerupLockedObjektit[j].SetActive(true);
						((TextMesh) powerupLockedObjektit[j].GetComponentInChildren(typeof(TextMesh))).text = "You need " + paikka[powerupUpgrades[j].HaeVaadittavaYmparistoLevel()].nimi + "\nto unlock this.";
					}
				if(powerupUpgrades[j].HaeVaadittavaYmparistoLevel() <= ymparistolevel && powerupUpgrades[j].HaeVaadittavaLevel() <= level&& !powerupUpgrades[j].OnkoMaxLevel())
					powerupLockedObjektit[j].SetActive(false);
				if(powerupLockedObjektit[j].activeInHierarchy)
						kuvaus.text = "";
			}
		}
		else if(nakyma == 2){
			// Environment tab adds a name text and fixed descriptions.
			for(int j=0; j < ymparistoUpgrades.Length; j++){
				TextMesh[] cMeshes = (GameObject.Find("KauppaObject_Ymparisto"+j)).GetComponentsInChildren<TextMesh>();
		    	for(int i=0; i < cMeshes.Length; i++){
		    		string nimi = cMeshes[i].gameObject.name;
		    		if(nimi == "Description"){
			    		cMeshes[i].text = "" + ymparistoUpgrades[j].HaeTiedot();
			    		kuvaus = cMeshes[i];
						}
						else if(nimi == "Cost"){
				    		cMeshes[i].text = "" + MuotoileRaha2(ymparistoUpgrades[j].HaeHinta());
						}
						else if(nimi == "Level"){
				    		cMeshes[i].text = "" + ymparistoUpgrades[j].level;
						}
						else if(nimi == "Nimi" || ymparistoUpgrades[j].nimet.Length>0){
							cMeshes[i].text = "" + ymparistoUpgrades[j].HaeNimi();
						}
					}
					if(ymparistoUpgrades[j].spritet.Length>0){
						SpriteRenderer[] sRenderers = (GameObject.Find("KauppaObject_Ymparisto"+j)).GetComponentsInChildren<SpriteRenderer>();
			    		for(int i=0; i < sRenderers.Length; i++){
				    		if(sRenderers[i].gameObject.name == "kuva") {
					    		sRenderers[i].sprite = ymparistoUpgrades[j].HaeSprite();
							}
							
						}
					}
					//Tuote unlockit
					if(ymparistoUpgrades[j].OnkoMaxLevel()){
						ymparistoLockedObjektit[j].SetActive(true);
						((TextMesh) ymparistoLockedObjektit[j].GetComponentInChildren(typeof(TextMesh))).text = "Sold Out";
					}
					if(ymparistoUpgrades[j].HaeVaadittavaLevel() > level){
						ymparistoLockedObjektit[j].SetActive(true);
						((TextMesh) ymparistoLockedObjektit[j].GetComponentInChildren(typeof(TextMesh))).text = "Unlocked at\nlevel " + ymparistoUpgrades[j].HaeVaadittavaLevel();
					}
					if(ymparistoUpgrades[j].HaeVaadittavaYmparistoLevel() > ymparistolevel){
						ymparistoLockedObjektit[j].SetActive(true);
						((TextMesh) ymparistoLockedObjektit[j].GetComponentInChildren(typeof(TextMesh))).text = "You need " + paikka[ymparistoUpgrades[j].HaeVaadittavaYmparistoLevel()].nimi + "\nto unlock this.";
					}
					if(ymparistoUpgrades[j].HaeVaadittavaYmparistoLevel() <= ymparistolevel && ymparistoUpgrades[j].HaeVaadittavaLevel() <= level && !ymparistoUpgrades[j].OnkoMaxLevel())
						ymparistoLockedObjektit[j].SetActive(false);
					
					//Tuotteen kuvaus update
					switch(j){
					// Upgrade 0 and 1 descriptions replace HaeTiedot; for upgrade 1 the text
					// follows ymparistolevel 0 to 3, and other levels keep the earlier text.
					case 0:
						kuvaus.text = "Passers-by are willing to\nthrow more valuable coins.";
						break;
					case 1:
						switch(ymparistolevel){
							case 0:
								kuvaus.text = "Warm room, cold water and\na black and white tv.";
								break;
							case 1:
								kuvaus.text = "4 rooms,\nWife and three kids.";
								break;
							case 2:
								kuvaus.text = "21 rooms,\nGolden bathtub and 11 servants.";
								break;
							case 3:
								kuvaus.text = "It's not a boat.\nIt's a yacht!";
								break;
						}
					break;
					}
					//Jos on lukko niin tyhjennä kuvaus
					if(ymparistoLockedObjektit[j].activeInHierarchy)
						kuvaus.text = "";
			}
		}
	}
	
	
	
	/// <summary>
	/// Buys the upgrade at index nro in list tyyppiNro (0 CPM, 1 powerups, 2 environment, 3
	/// specials) after a yes/no confirmation.
	/// </summary>
	public virtual IEnumerator OstaTavara(System.Int32 nro, System.Int32 tyyppiNro){							//Kauppa ja powerupukauppa osta nappien kontrolli
	    	// A tap that moved the camera does not count as a purchase.
	    	if(kameraLiikkunut)
	    		yield break;
	    	
		// Powerup 3 cannot be upgraded while palkkaBoost is running.
		if(palkkaBoost && nro ==3 && tyyppiNro == 1){					//Palkka boost kesken
			AvaaIkkuna("You can't\nupgrade that\nduring the payday");
			yield break;
		}
		KauppaTavara nTavara = null;
		if(tyyppiNro == 0){
			 nTavara = cpmUpgrades[nro];	//Tuote johon kohteen indeksi on
		} else 	if(tyyppiNro == 1){
			nTavara = powerupUpgrades[nro];	//Tuote johon kohteen indeksi on
		} else 	if(tyyppiNro == 2){
			nTavara = ymparistoUpgrades[nro];	//Tuote johon kohteen indeksi on
		} else 	if(tyyppiNro == 3){
			nTavara = specials[nro];	//Tuote johon kohteen indeksi on
		}
		// Sold-out items end the purchase silently.
		if(nTavara.OnkoMaxLevel()){											//Tutkitaan onko kohde jo maxlevelillä
			yield break;
		}
		int hinta = nTavara.HaeHinta();										//tutkitaan kohteen hinta
		string nimi = nTavara.nimi;											//Tuotteen nimi
		bool luottokortteina = nTavara.luottokortteina;
		
		// Environment item 1 shows its level-dependent name.
		if(nro == 1 && tyyppiNro == 2)	//asunnon nimi riippuu tasosta
			nimi = nTavara.HaeNimi();
		
		if( !luottokortteina)//ei ole luottokorteina niin lupa kysyä
			AvaaIkkunaYN("Buy "+nimi+"\nfor "+MuotoileRaha(hinta)+" coins?");
		else//Virtiaalisilla korteilla lupa kysyä niinku
			AvaaIkkunaYN("Buy "+nimi+" for\n"+MuotoileRaha(hinta)+" Virtual Cards?");
		
		// Waits a frame at a time until the dialog sets YNVastaus; 1 cancels, any other non-zero
		// answer proceeds.
		while(YNVastaus == 0)
			yield return new WaitForSeconds (0);
		
		if(YNVastaus == 1)
			yield break;
		
		//Lopuksi tarkastetaan että onko pelaajalla tarvittavat kolikot ja jos on niin sitten vähennetään ja annetaan upgrade
		if( !luottokortteina && slices >= hinta){
			// Coin price comes from slices and is recorded as money spent.
			slices -= hinta;
			LisaaRahaaKaytetty(hinta);
		}
		else if( !luottokortteina && slices < hinta){
			AvaaIkkuna("You don't have\nenough coins\nto buy that.");
			yield break;
		}

		// Virtual card prices come from setelit; when short, HankiLisaaVC runs instead and nothing
		// is bought.
		if( luottokortteina && setelit >= hinta){
			setelit -= hinta;
			vcKaytetty += hinta;
			TallennaOleelliset();
		}
		else if(luottokortteina && setelit < hinta){
			StartCoroutine (HankiLisaaVC(hinta));
			yield break;
		}
		
		if(tyyppiNro == 0){
			// CPM 0 sets the coin multiplier cap; 9 raises the coin-toss level to level+1, which
			// equals the level after LevelUp; others add per-minute income to both slicesMin and
			// cpmUpgradeSpm.
			if(nro == 0)		//Coinpermin
				maxKolikkoKerroin = (int)nTavara.HaeLisa();
			else if(nro == 9){	//Automatically Generate Coin
				AsetaCoinTossLevel(nTavara.level+1);
			}
			else{												//Slicer, boxer ja juppi
				slicesMin += nTavara.HaeLisa();
				cpmUpgradeSpm += nTavara.HaeLisa();
			}
			
			if(tutorial == 4 && subTutorial == 0 && nro == 1)//Sliceri
				SeuraavaVaihde();
			
			nTavara.LevelUp();
			// Level is saved under a key built from the type prefix and index.
			PlayerPrefs.SetInt("KauppaCPM"+nro, nTavara.level);
			
			if(nTavara.OnkoMaxLevel())
				AsetaAchievement(26);
		}
		else if(tyyppiNro == 1){											//Powerupit
			nTavara.LevelUp();
			
			// Powerup 0 sets a shared level; items 1 and up map to powerup index nro-1 in both
			// controllers.
			if(nro == 0)
				puc.AsetaPowerupYleisLevel(nTavara.level);
			else{
				puc.AsetaPowerupLevel(nro-1, nTavara.level);
				AsetaPowerUpLevel(nro-1, nTavara.level);
			}
			
			PlayerPrefs.SetInt("KauppaPowerup"+nro, nTavara.level);
			
			if(nTavara.OnkoMaxLevel())
				AsetaAchievement(27);
		}
		else if(tyyppiNro == 2){											//Ympäristöt
			// Only environment items 0 and 1 level up and are saved; items 2 to 4 start a movie
			// each time they are bought.
			if(nro == 0 || nro == 1)
				nTavara.LevelUp();
			if(nro == 0){
				ElainUpgrade();
			}
			else if(nro == 1){
				StartCoroutine(YmparistoUpgrade());
				// A new environment changes environment-level locks, so other tabs rebuild; the
				// environment tab itself is rebuilt at the end.
				kauppaPaivitetty[0] = 0;
				kauppaPaivitetty[1] = 0;
				kauppaPaivitetty[3] = 0;
			}
			else if(nro == 2)
				StartCoroutine(AloitaElokuva(1));
			else if(nro == 3)
				StartCoroutine(AloitaElokuva(0));
			else if(nro == 4)
				StartCoroutine(AloitaElokuva(2));
				
			if(nro == 0 || nro == 1){
				TallennaTiedot();
				PlayerPrefs.SetInt("KauppaYmparisto"+nro, nTavara.level);
				PlayerPrefs.Save();
			}
				
		}
		else if(tyyppiNro == 3 && nro == 0){
			// Special 0 starts the lottery scene.
			LataaArpa();
		}
		musicManager.SoitaAani(1);
		// Rebuilds the tab the item came from, then refreshes the money texts.
		PaivitaKauppa(tyyppiNro);
		PaivitaTekstit();

	}
	
	/// <summary>
	/// Hides the shop, spawns the lottery object at its fixed spot under the name Arpa1 and moves
	/// the camera there.
	/// </summary>
	public virtual void LataaArpa(){
		kauppaObject.SetActive(false);
		GameObject instance = Instantiate(Arpa, new Vector3(118.85f,-0.5f,-1f), transform.rotation) as GameObject;
		SiirraKamera("Arpa");
		instance.gameObject.name = "Arpa1";
		subGUI1.SetActive(false);
	}
	
	/// <summary>
	/// Announces the lottery result, pays out after a delay, then returns to the shop or, for a
	/// reward lottery, the main GUI.
	/// </summary>
	public virtual IEnumerator ArpaValmis(int voitto, bool voittoOnSeteli){
		string voittoTeksti = null;
					
		// 0 means no win; a positive value is cards when voittoOnSeteli is set, otherwise coins.
		if(voitto == 0)
			voittoTeksti = "Better luck next time!";
		else if(voitto > 0){
			if(voittoOnSeteli)
				voittoTeksti = "You won "+voitto+" virtual cards!";
			else
				voittoTeksti = "You won\n"+voitto+" coins!";
		}
		// 1.5 s before the floating text and 3 s more before the payout window.
		yield return new WaitForSeconds(1.5f);
		SpawnTeksti(voittoTeksti, new Vector3(120f,-3.5f,-2f), 2);	
		
		yield return new WaitForSeconds(3f);
		
		if(voitto > 0){
			if(voittoOnSeteli)	
			{
				setelit += voitto;
				AvaaIkkuna("Congratulations,\n\nyou won "+ MuotoileRaha(voitto) +"\nvirtual cards!");
			}
			else {
				LisaaSiivu(voitto, Vector3.zero, 4);	
				AvaaIkkuna("Congratulations,\n\nyou won\n"+ MuotoileRaha(voitto) +" Coins!");
			}
			
			SoitaAani(6);
			
			// A win counts toward task 2 when it is the current task.
			if(nTask == 2)
				TaskPiste();
		}
		PaivitaTekstit();
		
		// rewardArpa selects where to return and is cleared afterwards.
		if(!rewardArpa)
			kauppaObject.SetActive(true);
		else
			AvaaSubGUI1(true);

		SiirraKamera("Home");
		rewardArpa = false;
	}
	
	/// <summary>
	/// Stake is 150 × level^1.3 truncated, then raised to the next multiple of 100: level 1 gives
	/// 150 → 200, level 10 gives about 2992 → 3000.
	/// </summary>
	public virtual IEnumerator LataaPong(){
		
		int hinta = (int)(150*Mathf.Pow(level,1.3f));
		while(hinta % 100 != 0)
			hinta++;
		pongPanos = hinta;
		// At most three plays are allowed while PongKerrat is 3 or more; the counter is raised
		// only after the stake is paid.
		if(PlayerPrefs.GetInt("PongKerrat") >= 3){
			AvaaIkkuna("Come back tomorrow\nfor more challenges!");
			yield break;
		}
		AvaaIkkunaYN("Challenge stranger\nin pong for\n"+MuotoileRaha(hinta)+"?");
		
		while (YNVastaus == 0)
			yield return new WaitForSeconds (0);
		
		if(YNVastaus == 1)
			yield break;
		if(slices >= hinta){
			slices -= hinta;
			LisaaRahaaKaytetty(hinta);
		}
		else {
			AvaaIkkuna("You don't have\nenough coins\nto play pong.");
			yield break;
		}
		PaivitaTekstit();
		
		int pongKerrat = PlayerPrefs.GetInt("PongKerrat");//Pongia voi pelata vain 3 kertaa
		PlayerPrefs.SetInt("PongKerrat", pongKerrat+1);
		
		// The game object is named PongPeli so LopetaPong can find and destroy it.
		GameObject instance = Instantiate(pong, new Vector3(-120,0,0), transform.rotation) as GameObject;
		instance.gameObject.name = "PongPeli";
		subGUI1.SetActive(false);
		SiirraKamera("Pong");
		// Countdown of 3, 2, 1, GO, one second apart.
		yield return new WaitForSeconds(1);
		SpawnTeksti("3", new Vector3(-120,1,-1), 3);
		yield return new WaitForSeconds(1);
		SpawnTeksti("2", new Vector3(-120,1,-1), 3);
		yield return new WaitForSeconds(1);
		SpawnTeksti("1", new Vector3(-120,1,-1), 3);
		yield return new WaitForSeconds(1);
		SpawnTeksti("GO", new Vector3(-120,1,-1), 3);
	}
	
		/// <summary>
		/// Shows the result, waits 4 s, returns to the library camera and removes the pong game.
		/// </summary>
		public virtual IEnumerator LopetaPong(bool voitto){
		if(voitto)
			SpawnTeksti("You won!", new Vector3(-120,0,-1), 1);
		else
			SpawnTeksti("Stranger\nwon!", new Vector3(-120,0,-1), 1);
		
		yield return new WaitForSeconds(4);
		subGUI1.SetActive(true);
		SiirraKamera("Kirjasto");
		Destroy(GameObject.Find("PongPeli"));
		// A win pays back double the stake.
		if(voitto){
			AvaaIkkuna("Congratulations,\nyou won\n"+MuotoileRaha(pongPanos*2)+"!");
			LisaaSiivu(pongPanos*2, new Vector3(0,0,0), 2);
			SoitaAani(6);
			
			// Task 3 succeeds on a win, and fails on a loss once all three daily plays are used.
			if(nTask == 3)
				TaskPiste();
		} else if( PlayerPrefs.GetInt("PongKerrat") >= 3 && nTask == 3) 
			TaskEpaonnistui();
	}
	
	/// <summary>
	/// The coin-toss level lives on the CoinDetector of the object named Bansku.
	/// </summary>
	public virtual void AsetaCoinTossLevel(int uusiLevel){									//Asettaa kolikkoheiton tason
		((CoinDetector) GameObject.Find("Bansku").GetComponent(typeof(CoinDetector))).AsetaCoinComboLevel(uusiLevel);
	}
	
	/// <summary>
	/// Powerup indices: 0 rush hour, 1 coin cannon, 2 pay boost, 3 exp boost; the flags for 2 and 3
	/// are read by OstaTavara and LisaaExp.
	/// </summary>
	public virtual void AloitaPowerup(int pUpNro){											//Aloittaa powerupin
		if(pUpNro == 0){
			sIhmiset.AloitaRushHour();
		}
		else if(pUpNro == 1){
			StartCoroutine(((CoinDetector) GameObject.Find("Bansku").GetComponent(typeof(CoinDetector))).AloitaCoinCannon());
		}
		else if(pUpNro == 2){
			tc.AloitaPalkkaBoost();
			palkkaBoost = true;
		}
		else if(pUpNro == 3){
			tc.AloitaExpBoost();
			expBoost = true;
		}
	}
	
	public virtual void LopetaPowerup(int pUpNro){
		if(pUpNro == 0){
			sIhmiset.LopetaRushHour();
		}
		else if(pUpNro == 1){
			((CoinDetector) GameObject.Find("Bansku").GetComponent(typeof(CoinDetector))).LopetaCoinCannon();
		}
		else if(pUpNro == 2){
			tc.LopetaPalkkaBoost();
			palkkaBoost = false;
		}
		else if(pUpNro == 3){
			tc.LopetaExpBoost();
			expBoost = false;
		}
	}
	
	/// <summary>
	/// Uses the same index mapping as AloitaPowerup; OstaTavara passes shop index minus one.
	/// </summary>
	public virtual void AsetaPowerUpLevel(int pUpNro, int puLevel){
		if(pUpNro == 0)																//Powerupien tasot
			sIhmiset.AsetaLevel(puLevel);
		else if(pUpNro == 1)
			((CoinDetector) GameObject.Find("Bansku").GetComponent(typeof(CoinDetector))).AsetaLevel(puLevel);
		else if(pUpNro == 2)
			tc.AsetaPalkkaBoostLevel(puLevel);
		else if(pUpNro == 3)
			tc.AsetaExpBoostLevel(puLevel);
	}
	
	/// <summary>
	/// Raises the pet level, saves it and swaps the pet model; reaching level 6 grants achievement
	/// 3.
	/// </summary>
	public virtual void ElainUpgrade(){									//Eläimen tason nosto
		elainlevel++;
		sIhmiset.ElainUpgrade(elainlevel);
		PlayerPrefs.SetInt("ElainLevel", elainlevel);

		VaihdaElain(elainlevel);														//vaihdetaan eläin
		if(elainlevel == 6)																//achievement
			AsetaAchievement(3);
	}
	
	public virtual void VaihdaElain(int uusiElain){
		((Lemmikki) GameObject.Find("elainpaa").GetComponent(typeof(Lemmikki))).VaihdaLemmikki(uusiElain);
	}
	
	// Scene objects: "Ymparisto" (background sprite, found by name), "Kerjalainen" (field kerjalainen) and "elainpaa" (the pet's Lemmikki, found by name).
	public virtual void VaihdaYmparisto(int uusiYmparisto){
		// Applies the chosen environment's background sprite, scale and y, beggar placement and
		// pet position.
		Paikat p = paikka[uusiYmparisto];
		GameObject tausta = GameObject.Find("Ymparisto");
		((SpriteRenderer) tausta.GetComponent(typeof(SpriteRenderer))).sprite = p.sprite;
		tausta.transform.localScale = p.koko;
		tausta.transform.position = new Vector3(tausta.transform.position.x, p.yPaikka, tausta.transform.position.z);
		kerjalainen.transform.position = p.kerjalaisenPaikka;
		kerjalainen.transform.localScale = p.kerjalaisenKoko;
		Lemmikki lemmikki = (Lemmikki) GameObject.Find("elainpaa").GetComponent(typeof(Lemmikki));
		lemmikki.lemmikkiTr.position = p.lemmikinPaikka;
		// Called after moving the pet so it takes the new position as its base.
		lemmikki.AsetaUusiPaikka();
		// Only the chosen environment's extra object stays active; the others are hidden.
		for(int i=0; i < paikka.Length; i++)
			if(paikka[i].ylimaarainenObj != null)
				paikka[i].ylimaarainenObj.SetActive(i == uusiYmparisto);
	}
	
	/// <summary>
	/// Clothing calls are passed straight to pec.
	/// </summary>
	public virtual void VaihdaVaate(int suunta){
		pec.VaihdaVaate(suunta);
	}
	
	public virtual void VaihdaVaatekappaleValinta(string uusiKappale){
		pec.VaihdaVaatekappaleValinta(uusiKappale);
	}
	
	public virtual void PueVaate(){
		pec.PueVaate();
	}
	
	/// <summary>
	/// Defaults to showing the unlock window.
	/// </summary>
	public virtual void AvaaVaate(string vKappale, int vInd){
		AvaaVaate(vKappale, vInd, false);
	}
	
	public virtual void AvaaVaate(string vKappale, int vInd, bool ilmanIkkunaa){
		pec.AvaaVaate(vKappale, vInd);
		if(!ilmanIkkunaa)
			AvaaIkkuna("You unlocked\n"+pec.HaeVaatteenNimi(vKappale, vInd)+"!", pec.HaeVaatteenSprite(vKappale, vInd));
	}
	
	/// <summary>
	/// Leaves the clothing screen: main GUI shown again, camera back home.
	/// </summary>
	public virtual void LopetaVaatevaihto(){
		subGUI1.SetActive(true);
		SiirraKamera("Home");
	}
	

}
