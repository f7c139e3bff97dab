/*
 * Models one worker in a room. Work, rest and training each count down once per second through
 * InvokeRepeating, and work earns experience and money through the room controller. Experience is
 * checked against a level table that is scaled by endurance. State is stored in PlayerPrefs under
 * keys that end with nro, so nro must be set before any save or load. On load, LataaOmanTiedot
 * restores the stats, finds the room object and calls JatkaPelia, which uses the seconds from
 * PeliController.HaeAikaEro to resume or fast-forward the countdown that matches the room's state.
 * TallennaTiedot writes the live countdowns back on pause or quit.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class Tyontekija : MonoBehaviour {
	
	/// <summary>
	/// Awake, Start and the save methods act only when this is set, and pc, tc and ihminen are
	/// looked up only then.
	/// </summary>
	public bool tyonTekija;
	
	
	public int nro;											//Vakionumero. ei tarvitse muuttaa
	public string nimi;										//Tyontekijän nimi
	public int level = 1;									//Tyontekijän taitotaso
	public int exp;											//Tyontekijän expu. LevelUp tapahtuu 100 kokemuspisteen jalkeen
	public float expPr;										//Tyontekijan expun prosenttimaara
	public int etuliite;									//Yrityksen konaistaitotaso helpottaa pelia tyontekijalle
	
	public bool palkattu;									//Tarkistaa onko tyontekija palkattu eri hommaan
	public bool toissa;										//Tarkistaa onko tyontekija tekemassa jotakin
	public bool koulutuksessa;
	public int koulutusAika;								//Missa ajassa koulutus suoritetaan kokonaan loppuun (sekunteina)
	public int koulutustaJaljella;							//Kuinka paljon koulutusta on jaljella (sekunteina)
	
	public bool lepaa;
	/// <summary>
	/// Drops by one each time a job runs out through TarkistaTehtyTyo or TarkistaJaljellaOlevaTyo.
	/// TarkistaLepo starts a rest once it reaches zero, and LopetaLepo reloads it from the
	/// controller.
	/// </summary>
	public int kerratLepoon;								//Paljon/usein lepaa
	public int lepoaika = 1;								//Missa kestossa lepo
	public int lepoJaljella = 1;
	
	public int tyoAika = 1;									//Annettu tyo vie taman ajan (sekunteina)
	public int tyoAikaJaljella = 1;							//Jaljella olevan tyon aika (sekunteina).
	/// <summary>
	/// Holds the remaining fraction, tyoAikaJaljella / tyoAika, clamped to 0..1, so it falls from 1
	/// toward 0 as work proceeds.
	/// </summary>
	public float tehtyTyoP;									//Tehdyn tyon prosentti
	public int nTyoTehtava = 1;								//Tyontekijän valitsema tehtavanro omalle huoneelle
	
	public System.TimeSpan tyotAloitettu;
	/// <summary>
	/// Set whenever work starts or resumes.
	/// </summary>
	public System.DateTime kaynnistysAika;					//Ajan seuranta siita jos peli suljetaan
	
	public long rahaaTehty;
	
	private PeliController pc;
	private TyontekijaController tc;
	private Ihminen ihminen;
	private Tyohuone omaHuone;
	private int omaHuoneNro;
	public bool jatkettuKunKaveltyToihin;
	private int saatavaExp;
	
	public bool ensimmainenTyontekija;
	
	/// <summary>
	/// Indexed by the current level to get the exp needed for the next level. At level 20 the last
	/// entry is read only for expPr, which is then overwritten with 1.
	/// </summary>
	private int[] ttExpTaulukko = new int[]	{1, 25, 50, 80, 125, 160, 200, 220, 250, 300, 380, 540, 750, 1000, 1350, 1750, 2000, 2250, 2500, 3000, 1}; // riittaa 20 upgradeen taulukossa
	/// <summary>
	/// Indexed by etuliite, so etuliite must stay within 0..5. It multiplies every level threshold.
	/// </summary>
	private float[] hidastusTaulukko = new float[]	{.85f, 1f, 1.25f, 1.5f, 1.75f, 2f};
	
	/// <summary>
	/// Divisor from LaskePaaty. Each exp roll during work succeeds with chance 1/paaty, and offline
	/// exp is time divided by paaty.
	/// </summary>
	private int paaty = 1;
	
	/// <summary>
	/// A value of -1 means no boost; any other value is an index into expBTaulukko.
	/// </summary>
	private int expBoostLevel = -1;
	
	/// <summary>
	/// The whole part gives rolls per tick. A .5 fraction adds one extra roll at half the usual
	/// chance.
	/// </summary>
	private float[] expBTaulukko = new float[]	{2f, 2f, 2.5f, 2.5f, 3f, 3f, 3.5f, 3.5f, 5f};
	
	/// <summary>
	/// Start and current x offsets used by RandLiike to keep idle wandering near the starting
	/// point.
	/// </summary>
	private float alkupiste;
	private float nPiste;
	
	public string ammatti;
	public int ammattiNro;
	
	public void Awake(){
		
		if(tyonTekija){
			pc = (PeliController)GameObject.Find("PeliController").GetComponent (typeof(PeliController));
			tc = (TyontekijaController)GameObject.
				Find("TyoController").GetComponent (typeof(TyontekijaController));
			
			ihminen = (Ihminen)GetComponent(typeof(Ihminen));
		}
	}
	
	void Start(){
		if(tyonTekija){
			int palkattuHuoneNro = PlayerPrefs.GetInt("Palkattu" + nro);
		}
	}
	
	/// <summary>
	/// The "Myytava" keys keep this worker's data apart from a hired worker's data that has the
	/// same nro.
	/// </summary>
	public void TallennaMyytavanTiedot(){
		PlayerPrefs.SetString("MyytavaNimi" + nro, nimi);
		PlayerPrefs.SetInt("MyytavaEtuliite" + nro, etuliite);
		PlayerPrefs.SetInt("MyytavaAmmattiNro" + nro, ammattiNro);
		ihminen.TallennaVaateKoodi(true);
	}
	
	public void LataaMyytavanTiedot(){
		nimi = PlayerPrefs.GetString("MyytavaNimi" + nro);
		etuliite = PlayerPrefs.GetInt("MyytavaEtuliite" + nro);
		ammattiNro = PlayerPrefs.GetInt("MyytavaAmmattiNro" + nro);
		ihminen.LataaVaatteet(true);
	}
	public void TallennaOmanTiedot(){
		PlayerPrefs.SetString("Nimi" + nro, nimi);
		PlayerPrefs.SetInt("Etuliite" + nro, etuliite);
		PlayerPrefs.SetInt("AmmattiNro" + nro, ammattiNro);
		ihminen.TallennaVaateKoodi(false);
	}
	
	/// <summary>
	/// Only the toissa assignment depends on the saved Toissa flag. The lines after it run for any
	/// worker whose saved room number is above zero, and the room must be loaded before JatkaPelia
	/// reads its state.
	/// </summary>
	public void LataaOmanTiedot(){
		nimi = PlayerPrefs.GetString("Nimi" + nro);
		etuliite = PlayerPrefs.GetInt("Etuliite" + nro);
		ammattiNro = PlayerPrefs.GetInt("AmmattiNro" + nro);
		ihminen.LataaVaatteet(false);
		omaHuoneNro = PlayerPrefs.GetInt("Palkattu" + nro);
		nTyoTehtava =  PlayerPrefs.GetInt("TehtavaNro" + nro);
		if(omaHuoneNro > 0){
			if(PlayerPrefs.GetInt("Toissa" + nro)==1)
				toissa = true;
				palkattu = true;
				level = PlayerPrefs.GetInt("TyontekijaLevel" + nro);
				exp = PlayerPrefs.GetInt("TyontekijaExp" + nro);
				kerratLepoon = PlayerPrefs.GetInt("KerratLepoon" + nro);
				
				HaeOmaHuone();
				omaHuone.LataaTiedot();
				JatkaPelia(true);
				TarkastaLevelUp();
				rahaaTehty = PlayerPrefs.GetInt("TopWorker" + nro);
			}
		
	}
	
	/// <summary>
	/// Branches on the room's state: 3 restarts or fast-forwards, 4 resumes work, 5 resumes rest
	/// and 6 resumes training. In each case the elapsed seconds are subtracted from the saved
	/// countdown.
	/// </summary>
	public void JatkaPelia(bool kaynnistetaan){
		if(omaHuone.huonetila == 3){
			int ajanEro = pc.HaeAikaEro();
			kaynnistysAika = System.DateTime.Now;
			// A gap under 7 seconds counts as an uninterrupted session, so the controller simply
			// restarts the current job or idle state.
			if(ajanEro < 7){
				if(toissa){
					if(kaynnistetaan)
						StartCoroutine( tc.AloitaTyot(omaHuoneNro, PlayerPrefs.GetInt("TehtavaNro" + nro)));
				}
				else {
					if(kaynnistetaan)
						StartCoroutine(tc.LopetaTyot(omaHuoneNro));								
				}
			}
			else{
				if(kaynnistetaan){
					if(toissa){
						ihminen.Pysayta();
						// The first 6 seconds are left out, matching the short-gap threshold
						// above.
						TarkistaJaljellaOlevaTyo(ajanEro - 6);					
					}
					else{
						ihminen.Pysayta();
						// Moves the figure off screen while the room changes to state 2 and the
						// rest check runs.
						ihminen.myTransform.position = new Vector3(0,100,0);
						omaHuone.VaihdaHuonetila(2);
						TarkistaLepo();
					}
				}
			}
		}
		else if(omaHuone.huonetila == 4){
			TarkistaJaljellaOlevaTyo(pc.HaeAikaEro());
		}
		else if(omaHuone.huonetila == 5){
			TarkistaJaljellaOlevaLepo(pc.HaeAikaEro());
		}
		else if(omaHuone.huonetila == 6){
			TarkistaJaljellaOlevaKoulutusAika(pc.HaeAikaEro());
		}
	}	
	
	/// <summary>
	/// Expects a scene object named "huone" plus the room number. All room calls depend on omaHuone
	/// being set here.
	/// </summary>
	public void HaeOmaHuone(){
		omaHuone = (Tyohuone)GameObject.Find("huone" + omaHuoneNro).GetComponent (typeof(Tyohuone));
	}
	
	public int HaeOmaHuoneNro(){
		return omaHuoneNro;
	}
	
	/// <summary>
	/// Saves at once under the new number, so the key suffix and the stored data stay in step.
	/// </summary>
	public void AsetaNro(int uusiNro){
		nro = uusiNro;
		TallennaOmanTiedot();
	}
	
	//Aliohjelma jota kutsutaan kun tyontekija palkataan kyseiseen huoneeseen
	public void Palkkaa(int huoneNro) {
		// Rest frequency comes from the controller. The PlayerPrefs key "EnsimmainenTyontekija"
		// makes only the first hire in a save get the first-worker exp bonus.
		omaHuoneNro = huoneNro;
		kerratLepoon = tc.HaeTyontekijanLepokerrat(nro);
		PlayerPrefs.SetInt("KerratLepoon" + nro, kerratLepoon);
		palkattu = true;
		PlayerPrefs.SetInt("Palkattu" + nro, huoneNro);
		HaeOmaHuone();
		
		if(!PlayerPrefs.HasKey("EnsimmainenTyontekija")){
			PlayerPrefs.SetInt("EnsimmainenTyontekija" , 1);
			ensimmainenTyontekija = true;
		}
	}
	
	/// <summary>
	/// Clears the saved room and money keys before the object is destroyed, so a later load does
	/// not treat it as hired.
	/// </summary>
	public void Erota(){
			omaHuoneNro = 0;
			palkattu = false;
			PlayerPrefs.SetInt("Palkattu" + nro, 0);
			PlayerPrefs.SetInt("TopWorker" + nro, 0);
			CancelInvoke("TarkistaLepoAika");
			Destroy(gameObject);
	}
	
	public void AloitaTyot(bool jatketaanPelia){
		toissa = true;
		StartCoroutine(ihminen.SiirraPuhekupla());
		LaskePaaty();
		kaynnistysAika = System.DateTime.Now;
		// When resuming, tyoAikaJaljella keeps the value already restored instead of resetting to
		// the full job time.
		if(!jatketaanPelia)
			tyoAikaJaljella = tyoAika;
		omaHuone.AsetaProsentti(1f);
		InvokeRepeating("TarkistaTehtyTyo",1,1);
	}
	
	public void LopetaTyot(){
		LopetaTyot(false);
	}
	
	/// <summary>
	/// Called with true when time runs out, which is the only case that counts toward the next
	/// rest.
	/// </summary>
	public void LopetaTyot(bool TarkistusFunktiosta){
		toissa = false;
		CancelInvoke("TarkistaTehtyTyo");
		CancelInvoke("RandLiike");
		StartCoroutine(tc.LopetaTyot(omaHuoneNro));
		if(TarkistusFunktiosta)
			kerratLepoon--;
		omaHuone.PoistaPalkka();
	}
	
	/// <summary>
	/// Runs once a second. Example: with tyoAika 60, after 15 ticks tehtyTyoP is 45/60 = 0.75, and
	/// at 0 remaining the job ends.
	/// </summary>
	public void TarkistaTehtyTyo() {
		tyoAikaJaljella --;
		tehtyTyoP = Mathf.Clamp(tyoAikaJaljella/(tyoAika *1.0f), 0,1);
		omaHuone.AsetaProsentti(tehtyTyoP);
		omaHuone.AsetaJaljellaOlevaTyo(tyoAikaJaljella);
		LisaaOmaExp();
		if(tyoAikaJaljella <1){
			LopetaTyot(true);
		}
	}
	
	public void TarkistaJaljellaOlevaTyo(int aikaEro) {
		// A negative gap of up to 5400 seconds is treated as no elapsed time, so no work is
		// undone.
		if(aikaEro > -5400 && aikaEro < 0)
			aikaEro = 0;
		tyoAikaJaljella = PlayerPrefs.GetInt("TyoAikaJaljella" + nro);
		int ohitusAikaJaljella = tyoAikaJaljella;
		tyoAikaJaljella -= aikaEro;
		// Example: saved 100 and elapsed 40 leaves 60, so pay covers 40 seconds. If elapsed were
		// 130, pay covers only the saved 100 before the job ends.
		if(tyoAikaJaljella <= 0){
			LaskeAnsaittuRahamaara(ohitusAikaJaljella);
			LopetaTyot(true);
		}
		else{
			if(!pc.JatketaankoPelia() || omaHuone.huonetila == 3)
				tc.AsetaHuoneeseen(omaHuoneNro,nro,true);
			LaskeAnsaittuRahamaara(aikaEro);
		}
	}
	
	public void LisaaRahaaTehty(long lisays){
		rahaaTehty += lisays;
		// Keeps the value within int range for the int cast and PlayerPrefs.
		if(Mathf.Abs(rahaaTehty) > 2000000000)
			rahaaTehty = 2000000000;
		PlayerPrefs.SetInt("TopWorker" + nro,(int)rahaaTehty);
	}
	
	/// <summary>
	/// The exp reward and duration are stored now, because the offline path in
	/// TarkistaJaljellaOlevaKoulutusAika reads them back; the remaining time is saved in
	/// TallennaTiedot.
	/// </summary>
	public void AloitaKoulutus(int uKoulutusAika, int saatavaTehtavaExp){
		koulutuksessa = true;
		koulutusAika = uKoulutusAika;
		koulutustaJaljella = koulutusAika;
		saatavaExp = saatavaTehtavaExp;
		PlayerPrefs.SetInt("SaatavaExp" + nro, saatavaExp);
		PlayerPrefs.SetInt("KoulutusAika" + nro, koulutusAika);
		InvokeRepeating("TarkistaJaljellaOlevaKoulutus",1,1);
	}
	
	public void TarkistaJaljellaOlevaKoulutus(){
		koulutustaJaljella--;
		if(koulutustaJaljella <1){
			LopetaKoulutus();
		}
	}
	
	public void LopetaKoulutus(){
		koulutuksessa = false;
		tc.LopetaKoulutus(omaHuoneNro);
		CancelInvoke("TarkistaJaljellaOlevaKoulutus");
		LisaaOmaExpSuoraan(saatavaExp);
	}
	
	public void TarkistaJaljellaOlevaKoulutusAika(int aikaEro){
		koulutustaJaljella = PlayerPrefs.GetInt("KoulutustaJaljella" + nro);
		koulutustaJaljella -= aikaEro;
		
		saatavaExp = PlayerPrefs.GetInt("SaatavaExp" + nro);
		koulutusAika = PlayerPrefs.GetInt("KoulutusAika" + nro);
		if(koulutustaJaljella <1){
			LopetaKoulutus();
		}
		else{
			koulutuksessa = true;
			tc.JatkaKoulutusta(nro);
			InvokeRepeating("TarkistaJaljellaOlevaKoulutus",1,1);
		}
	}
	
	/// <summary>
	/// A controller rest count of 0 means this worker never rests.
	/// </summary>
	public void TarkistaLepo(){
		if(tc.HaeTyontekijanLepokerrat(nro)==0){
			tc.JatkaNormaalisti(omaHuoneNro);
		}
		else{
			if(kerratLepoon <= 0){
				AloitaLepo();
			}
			else{
			tc.JatkaNormaalisti(omaHuoneNro);
			}
		}
	}
	
	public void AloitaLepo(){
		lepaa = true;
		lepoaika = tc.HaeTyontekijanLepoaika(nro);
		lepoJaljella = lepoaika;
		tc.AloitaLepo(omaHuoneNro);
		InvokeRepeating("TarkistaLepoAika", 1,1);
	}
	
	public void TarkistaLepoAika(){
		lepoJaljella--;
		if(lepoJaljella <1){
			LopetaLepo();
		}
	}
	
	public void LopetaLepo(){
		lepaa = false;
		CancelInvoke("TarkistaLepoAika");
		tc.LopetaLepo(omaHuoneNro);
		kerratLepoon = tc.HaeTyontekijanLepokerrat(nro);
	}
	
	/// <summary>
	/// Same fast-forward pattern as work: subtract the gap, finish if it drops below 1, otherwise
	/// resume the once-a-second countdown.
	/// </summary>
	public void TarkistaJaljellaOlevaLepo(int aikaEro){
		lepoJaljella = PlayerPrefs.GetInt("LepoJaljella" + nro);
		lepoJaljella -= aikaEro;
		if(lepoJaljella <1){
			LopetaLepo();
		}
		else{
			lepaa = true;
			lepoaika = tc.HaeTyontekijanLepoaika(nro);
			InvokeRepeating("TarkistaLepoAika", 1,1);
		}
	}
	
	/// <summary>
	/// Example: paaty 5 and boost index 2 (2.5) give 2 rolls at 1/5 each plus one roll at 1/10.
	/// Profession 4 doubles the rolls before that.
	/// </summary>
	public void LisaaOmaExp(){
		
		int määrä = 1;
		bool onTuplaExp=false;
		if(expBoostLevel >= 0){
			määrä = Mathf.FloorToInt(expBTaulukko[expBoostLevel]);
			if(expBTaulukko[expBoostLevel] - määrä - 0.5f == 0)
				onTuplaExp = true;
		}
		if(ammattiNro == 4)
			määrä = määrä*2;
		
		int randomNro;
		for(int i=0; i<määrä; i++){
			randomNro = Random.Range(0,paaty); 
			// The first worker, below level 10, gets a second roll after a miss.
			if(ensimmainenTyontekija && randomNro != 0 && level < 10)
				randomNro = Random.Range(0,paaty);
			if(randomNro == 0){
				exp++;
				TarkastaLevelUp();
			}
		}
		
		if(onTuplaExp && Random.Range(0,paaty*2)==0){
			exp++;
			TarkastaLevelUp();
		}
		
	}
	
	/// <summary>
	/// Example: 14 points trigger checks after 6, after 12 and after the loop for the last 2.
	/// </summary>
	public void LisaaOmaExpSuoraan(int expMaara){
		int counter=0;
		// Level checks happen every 6 points, and once more for the last few.
		while(expMaara > 0){
			exp++;
			expMaara--;
			counter ++;
			if(counter > 5){
				TarkastaLevelUp();
				counter = 0;
			}
		}
		if(counter > 0) TarkastaLevelUp();
	}
	
	public void LaskeAnsaittuOmaExp(int aika){
		LaskePaaty();
		exp = (int)(exp + aika*(1f/paaty));
		TarkastaLevelUp();
	}
	
	/// <summary>
	/// Sets tyoAika from the room as a side effect, and later LaskePaaty calls use that value.
	/// Example: 150 seconds with paaty 5 gives 30 exp.
	/// </summary>
	public int HaeAnsaittuOmaExp(int aika){
		int huoneenAika = tc.LaskeHuoneenTyoaika(HaeOmaHuoneNro());
		tyoAika = huoneenAika;
		LaskePaaty();
		int lisaantyyko = (int)(aika*(1f/paaty));
		return lisaantyyko;
	}
	
	/// <summary>
	/// The threshold is floor(ttExpTaulukko[level] * hidastusTaulukko[etuliite]). Example: level 2
	/// with etuliite 0 gives floor(50 * 0.85) = 42. Leftover exp is dropped on level-up, and the
	/// recursive call handles further levels.
	/// </summary>
	public void TarkastaLevelUp(){
		if(exp >= Mathf.FloorToInt(ttExpTaulukko[level]*1f*hidastusTaulukko[etuliite]) && level < 20){
					level++;
					exp = 0;
					string osaava=null;
					Sprite spr = null;
					if(level == 3){
						osaava =  tc.HaeHuoneenTietynTehtavanNimi(omaHuoneNro, 1);
						spr = tc.HaeHuoneenTietynTehtavanSprite(omaHuoneNro, 1);
						pc.AvaaIkkuna("Congratulations,\n" + nimi + 
							" is now able to do\n" + osaava + "!", spr);
					}
					else if(level == 8){
						osaava =  tc.HaeHuoneenTietynTehtavanNimi(omaHuoneNro, 2);
						spr = tc.HaeHuoneenTietynTehtavanSprite(omaHuoneNro, 2);
						pc.AvaaIkkuna("Congratulations,\n" + nimi +
							" is now able to do\n" + osaava + "!", spr);
						pc.AsetaAchievement(22);
					}
					else if(level == 10){
						pc.AvaaIkkuna("You can now upgrade\n" + nimi + "'s endurance!");
					}
					StartCoroutine(tc.LevelViesti(nro, level));
					TarkastaLevelUp();
				}
		expPr = exp*1f / (ttExpTaulukko[level]*1f*hidastusTaulukko[etuliite]);
		if(level == 20)
			expPr = 1;
	}
	
	/// <summary>
	/// Buckets the job time into a divisor. Example: tyoAika 90 falls under 121, so paaty is 3;
	/// anything from 54001 seconds up gives 130.
	/// </summary>
	public void LaskePaaty(){
		if (tyoAika<31)
			paaty = 1;
		else if(tyoAika < 61)
			paaty = 2;
		else if(tyoAika < 121)
			paaty = 3;
		else if(tyoAika < 301)
			paaty = 5;
		else if(tyoAika < 601)
			paaty = 7;
		else if(tyoAika < 901)
			paaty = 8;
		else if(tyoAika < 1350)
			paaty = 9;
		else if(tyoAika <1801)
			paaty = 10;
		else if(tyoAika <3601)
			paaty = 15;
		else if(tyoAika <7201)
			paaty = 24;
		else if(tyoAika <18001)
			paaty = 45;
		else if(tyoAika <36001)
			paaty = 80;
		else if(tyoAika<54001)
			paaty = 100;
		else
			paaty = 130;
	}
	
	public void AloitaExpBoost(int uusiLevel){
		expBoostLevel = uusiLevel;
	}
	
	public void LopetaExpBoost(){
		expBoostLevel = -1;
	}
	
	/// <summary>
	/// The short wait comes before the repeating moves start. The moves stop only through
	/// LopetaTyot.
	/// </summary>
	public IEnumerator AloitaRandLiike(float alkuPiste, float intensiteetti){
		alkupiste = alkuPiste;
		nPiste = alkuPiste;
		yield return new WaitForSeconds(0.1f);
		InvokeRepeating("RandLiike", intensiteetti,intensiteetti);
	}
	
	/// <summary>
	/// Example: a step of 0.8 from the start is applied, because 0.8 &lt; 0.57 + start does not
	/// hold... a step is rejected when it would put nPiste at or beyond ±0.57 from alkupiste. Steps
	/// between -0.1 and 0.1 are ignored.
	/// </summary>
	public void RandLiike(){
		float rLiikkeenKoko = 1.14f;
		float liikkeenSuunta = Random.Range(rLiikkeenKoko*-1, rLiikkeenKoko);
		if(liikkeenSuunta > 0.1f){
			if(!(nPiste + liikkeenSuunta >= alkupiste + rLiikkeenKoko/2)){
				nPiste += liikkeenSuunta;
				ihminen.muutos1 = new Vector2(liikkeenSuunta,0);
				ihminen.KaannyOikealle();
				ihminen.LaskeKohdat(0.4f);
				ihminen.Kaynnista();
				ihminen.TarkistaKaannetaankokupla();
			}
		}
		else if(liikkeenSuunta < -0.1f){
			if(!(nPiste + liikkeenSuunta <= alkupiste - rLiikkeenKoko/2)){
				nPiste += liikkeenSuunta;
				ihminen.muutos1 = new Vector2(liikkeenSuunta,0);
				ihminen.KaannyVasemmalle();
				ihminen.LaskeKohdat(0.4f);
				ihminen.Kaynnista();
				ihminen.TarkistaKaannetaankokupla();
			}
		}
	}
	
	public void LaskeAnsaittuRahamaara(){
	LaskeAnsaittuRahamaara(tyoAikaJaljella);
	}
	
	public void LaskeAnsaittuRahamaara(bool skipataanko){
		LaskeAnsaittuRahamaara(tyoAikaJaljella, skipataanko);
	}
	
	public void LaskeAnsaittuRahamaara(int aika){
		LaskeAnsaittuRahamaara(aika,false);
	}
	
	/// <summary>
	/// Example: aika 40, room time 100 and wage 500 give 40 / 100 * 500 = 200. With skipataanko
	/// set, no exp or statistics are added, and the amount is passed to LisaaSiivu with 4 instead
	/// of 2.
	/// </summary>
	public void LaskeAnsaittuRahamaara(int aika, bool skipataanko){
	//Lisaa rahaa rahavarastoon
		int huonePalkka = tc.LaskeHuoneenPalkka(HaeOmaHuoneNro());
		int huoneenAika = tc.LaskeHuoneenTyoaika(HaeOmaHuoneNro());
		int ansaittuRaha = (int)(aika*1.0f/huoneenAika*huonePalkka);
		
		int ansaittuExp=HaeAnsaittuOmaExp(aika);
		print("Rahamaara += " + ansaittuRaha);
		if(!skipataanko){
			LisaaOmaExpSuoraan(ansaittuExp);			
			StartCoroutine(tc.TilastoLisaaRahamaaraAway(ansaittuRaha));
			pc.LisaaSiivu(ansaittuRaha, Vector3.zero,2);
		}
		else
			pc.LisaaSiivu(ansaittuRaha, Vector3.zero, 4);
	}
	
	/// <summary>
	/// Prices the work still left, using the same formula as the method above.
	/// </summary>
	public int LaskeAnsaittavaRahamaara(){
		int huonePalkka = tc.LaskeHuoneenPalkka(HaeOmaHuoneNro());
		int huoneenAika = tc.LaskeHuoneenTyoaika(HaeOmaHuoneNro());
		int ansaittuRaha = (int)(tyoAikaJaljella*1.0f/huoneenAika*huonePalkka);
		return ansaittuRaha;
	} 
	
	public void LaskeAnsaittuExp(int aika){
	int huoneenAika = tc.LaskeHuoneenTyoaika(HaeOmaHuoneNro());
	tyoAika = huoneenAika;
	LaskePaaty();
	int ansaittuExp = (int)((1.0f/paaty)*aika);
	print ("Tyontekija nro " +nro + " sai expta " + ansaittuExp);
	LisaaOmaExpSuoraan(ansaittuExp);
	}
	
	/// <summary>
	/// Restarts the worker at level 1 with the next, slower exp multiplier, unlocks a shirt chosen
	/// by profession and grants achievements.
	/// </summary>
	public void NostaEndurance(){
		etuliite ++;
		level = 1;
		exp = 0;
		expPr = 0;
		
		PlayerPrefs.SetInt("Etuliite" + nro, etuliite);
		PlayerPrefs.SetInt("TyontekijaLevel" + nro, level);
		PlayerPrefs.SetInt("TyontekijaExp" + nro, exp);
		
		if(ammattiNro == 0)
			pc.AvaaVaate("paita",6);
		else if(ammattiNro == 1)
			pc.AvaaVaate("paita",9);
		else if(ammattiNro == 3)
			pc.AvaaVaate("paita",62);
		else if(ammattiNro == 4)
			pc.AvaaVaate("paita",26);
		else if(ammattiNro == 5)
			pc.AvaaVaate("paita",64);
		else if(ammattiNro == 6)
			pc.AvaaVaate("paita",65);
		else if(ammattiNro == 7)
			pc.AvaaVaate("paita",37);
		else if(ammattiNro == 8)
			pc.AvaaVaate("paita",11);
		else if(ammattiNro == 9)
			pc.AvaaVaate("paita",67);
			
		pc.AsetaAchievement(23);
		
		
		if(etuliite == 5)
			pc.AsetaAchievement(25);
	}
	
	/// <summary>
	/// Only countdowns are saved here. Rest takes priority over training when both flags are set.
	/// </summary>
	public void TallennaTiedot(){
		//Jos on tyotta kun peli suljetaan tai tyo pausetetaan
		if(tyonTekija && toissa){
			System.DateTime timeNow = System.DateTime.Now;
			System.TimeSpan ajanEro = timeNow.Subtract(kaynnistysAika);
			int palkankoko = (int)ajanEro.TotalSeconds;
			PlayerPrefs.SetInt("TyoAikaJaljella" + nro, tyoAikaJaljella);
			PlayerPrefs.SetInt("Toissa" + nro, 1);
		}
		else if(tyonTekija && palkattu && !toissa){
			PlayerPrefs.SetInt("Toissa" + nro, 0);
			if(lepaa)
				PlayerPrefs.SetInt("LepoJaljella" + nro, lepoJaljella);
			else if(koulutuksessa)
				PlayerPrefs.SetInt("KoulutustaJaljella" + nro, koulutustaJaljella);
		}
		if(tyonTekija && palkattu){
			PlayerPrefs.SetInt("TyontekijaLevel" + nro, level);
			PlayerPrefs.SetInt("TyontekijaExp" + nro, exp);
			PlayerPrefs.SetInt("KerratLepoon" + nro, kerratLepoon);
		}
		
	}
	
	void OnApplicationQuit(){
		TallennaTiedot();
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Saves only when the app is going into the background, not when it comes back.
	/// </summary>
	void OnApplicationPause(bool pause){
		if(pause){
			TallennaTiedot();
			PlayerPrefs.Save();
		}
	}
	
	public void AsetaAmmatti(string kNimi, int eLiite){
		ammattiNro= tc.HaeAmmattiNro(kNimi);
		ammatti = kNimi;
		etuliite = eLiite;
	}
	

}
