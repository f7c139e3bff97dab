using UnityEngine;

/*
*	Vastaa ihmisten spawnaamisesta ja heittojen arpomisesta.
*/

[System.Serializable]
public class SpawnIhmiset : MonoBehaviour {
	
	public GameObject[] ihmiset;
	public int liikkuvatIhmiset;
	public int ind;
	public float[] positionsY;
	public int[] varatutLinjat = new int[7];	//0 tyhjä, ihmisten linjat indeksi+1
	public bool rushHour;
	private int tutorialHeitot;
	private int tutorialLuottokortit;
	//tutorial
	private int[] tutorialArvottuTaulukko = new int[20];
	//varsinaiseeen peliin, rahamäärä
	private int[] rahaTaulukko = new int[]{10, 20, 25, 30, 50};
	private Ihminen[] iScriptit = new Ihminen[7];
	private PeliController pc;
	private TyontekijaController tc;
	
	//spawnerin kertoimet
	private float rushHourKerroin = 1;
	private bool tuplaLuottokortit = false;
	private float elainKerroin;
	private float[] kerroinTaulukko = new float[]{0f, 1.5f, 3f, 5f, 7.5f, 10.5f, 14f};
	
	private float ymparistoKerroin;
	private float[] ymparistoKerroinTaulukko = new float[] {0f, 2.5f, 7.5f, 10.5f, 15f};
	
	//Sakkiheitot
	private int ymparistoPaaty = 28;			//Random.Range(0, ymparistoPaaty) < 4 == oikea suunta, yll.
	private int[] ymparistoPaatyTaulukko = new int[] {28, 25, 23, 20, 18};
	
	private float ymparistoSakkiKerroin = 1;
	private float[] ymparistoSakkiKerroinTaulukko = new float[] {1, 2, 4, 8, 14};

	void Awake() {
		//hakee scriptit kaikille ihmisille.
		for(int i = 0; i < ihmiset.Length; i++) {
			
			// iScriptit holds 7 entries, so more than 7 objects in ihmiset throw here.
			iScriptit[i] = ihmiset[i].GetComponent(typeof(Ihminen)) as Ihminen;
			iScriptit[i].indeksi = i;
		}
		//hakee päätason scriptit.
		pc = GameObject.Find ("PeliController").GetComponent (typeof(PeliController)) as PeliController;
		tc = GameObject.Find ("TyoController").GetComponent (typeof(TyontekijaController)) as TyontekijaController;
	}
	
	void Start () {
		//initialisoi 1 sekunni välein heittämisen.
		InvokeRepeating ("IhmistenHallinta", 1f, 1f);
		// Five draws on 20 slots may land on the same slot, so between one and five credit card
		// throws end up marked.
		for(int i = 0; i < 5; i++) {	//Arpoo tutorial taulukkoon 5 satunnaista luottokorttiheittoa
			tutorialArvottuTaulukko[Random.Range(0, tutorialArvottuTaulukko.Length)] = 1;
		}
	}
	
	//kertoimet muuttujiin level upgradejen mukaan.
	public void AsetaLevel(int puLevel) {
		// Checks run in rising order so the highest reached level sets the final multiplier.
		if(puLevel >= 2)
			rushHourKerroin = 1.5f;
		if(puLevel >= 4)
			rushHourKerroin = 2;
		if(puLevel >= 6)
			rushHourKerroin = 3;
		if(puLevel >= 8)
			rushHourKerroin = 4;
		if(puLevel >= 9)
			tuplaLuottokortit = true;
	}
	
	//elainUpgrade, asettaa kertoimen elaimen uuteen levelin mukaan taulukosta.
	public void ElainUpgrade(int uusiElainlevel) {
		// uusiElainlevel must be 0 to 6 to index kerroinTaulukko.
		elainKerroin = kerroinTaulukko[uusiElainlevel];
	}
	
	//ymparistoUpgrade, asettaa kertoimen, rajat ja paadyn ympäristön upgraden mukaan.
	public void YmparistoUpgrade(int uusiYmparistolevel) {
		// uusiYmparistolevel must be 0 to 4 for all three tables.
		ymparistoKerroin = ymparistoKerroinTaulukko[uusiYmparistolevel];
		
		ymparistoPaaty = ymparistoPaatyTaulukko[uusiYmparistolevel];
		
		ymparistoSakkiKerroin = ymparistoSakkiKerroinTaulukko[uusiYmparistolevel];
		
		MuutaRajat(uusiYmparistolevel);
	}
	
	//Start funktion Invoke, heittäminen ja tutorial kohtaan spawnaaminen.
	public void IhmistenHallinta() {
		int random = Random.Range (0, 3);
		if(!rushHour) {	//ei rushhouria
			// Outside rush hour a spawn happens with odds of one in three per second, up to 5
			// walkers.
			if(random == 2 && liikkuvatIhmiset < 5) {
					SpawnIhminen();
			}
		}
		else //rushhour, aina kun on alle 7 ihmistä.
			if (liikkuvatIhmiset < 7)
				SpawnIhminen ();
	}
	
	//Kutsutaan IhmistenHallinnasta, spawnaa ihmisen random treeniin.
	public void SpawnIhminen() {
		//etsii suoran tilaisen indeksin sytkcä
			for(int i = 0; i < iScriptit.Length; i++) {
				// If no walker is free, ind keeps its value from the last spawn and that walker is
				// taken over while still moving.
				if(!iScriptit[i].varattuLiikkumaan) {
					ind = i;
					break;
				}
			}
			iScriptit[ind].varattuLiikkumaan = true;
			iScriptit[ind].indNro = ind;
			
		
		//0 spawnaa treenin vasemmalta, 1 oikealta
		int satunnaisSuunta = Random.Range (0, 2);
		//hakee satunnaisen indeksin treenipaikkojen y koordinaateista.
		int rndY = Random.Range (0, positionsY.Length);
		// Retries until it draws a free lane, so if every entry of varatutLinjat up to
		// positionsY.Length is taken this loop never ends; the spawn caps of 5 and 7 walkers keep
		// that from happening only while there are more lanes than walkers.
		while(varatutLinjat[rndY] == 1) 
			rndY = Random.Range (0, positionsY.Length);
		varatutLinjat[rndY] = 1;
		float spawnX = default(float);
		float spawnY = positionsY [rndY];
		// Size varies by up to 7 percent either way; a negative x scale mirrors the sprite to face
		// left.
		float scaleMuutos = Random.Range(0.93f, 1.07f);
		//spawnin paikan asettaminen treenin vasempaan/oikeaan reunaan.
		if(satunnaisSuunta == 0) {
			spawnX = -4.2f;
			iScriptit[ind].muutos1.x = 9;
			//skaalataan ja käännetään ihmisen sprite
			ihmiset[ind].transform.localScale = new Vector3(0.5f * scaleMuutos, 0.5f * scaleMuutos, 0.5f * scaleMuutos);	
		}
		else {
			spawnX = 4.2f;
			iScriptit[ind].muutos1.x = -9;
			ihmiset[ind].transform.localScale = new Vector3(-0.5f * scaleMuutos, 0.5f * scaleMuutos, 0.5f * scaleMuutos);	
		}
		
		//spawnin positio
		ihmiset[ind].transform.localPosition = new Vector2(spawnX, spawnY);
		
		//random sukupuoli
		int rndSukupuoli = Random.Range(0, 2);
		if(rndSukupuoli == 0)
			iScriptit[ind].nainen = false;
		else iScriptit[ind].nainen = true;
		
		//random vaatteet, nolla saroa subsettiin, 7 saroa tyontekija
		if(Random.Range(0, 9) < 6)
			iScriptit[ind].ArvoVaatteet();
		else if(Random.Range(0, 7) < 3)	//yksittäinen
			iScriptit[ind].VaihdaRndAsuste();
		else{							//vaateputki tyontekyotk
			int rndNro = tc.ArvoKaikista();
			string ammattiNimi = tc.HaeAmmattiNimi(rndNro);
			iScriptit[ind].VaihdaVaateKokonaisuus(ammattiNimi);
		}
		if(Random.Range(0, 7) == 0) {		//satunnainen hattu
			iScriptit[ind].VaihdaVaate("hattu", 35);
		}
		
		//satunnainen nopeus
		if(!rushHour)
			iScriptit[ind].MuutaSpriteNopeus(Random.Range (0.035f, 0.15f));
		else iScriptit[ind].MuutaSpriteNopeus(Random.Range (0.12f, 0.25f));
		
		//tässä skriptataan sakkiheitot sekä tutorial mahdollisuudet.
		//jos pelaaja on tutorial 2 heittovaiheessa, alle 8 on heittoja tehtynä.
		if(pc.tutorial == 2 && tutorialHeitot < 8) {
			// Of the first eight tutorial walkers, the fourth and seventh throw nothing.
			if(tutorialHeitot != 3 && tutorialHeitot != 6)	//onnistunut heitto
				iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), ArvoRahamaara(true), false, false);
			tutorialHeitot++;
		}else if(!rushHour) {		//ei rushhour
			// With the default ymparistoPaaty of 28 a walker throws only 4 times in 28; higher
			// environment levels shrink the divisor and raise the odds.
			if(Random.Range(0,ymparistoPaaty) < 4) {		//sakkiheitot vain kun joku on oikeaan päähän
		 		// One draw in 27 becomes a credit card throw instead of money.
		 		if(Random.Range(0,27) > 0) {			//Randomheitto, ei tapita niin levelit 1 ja 2
					if(Random.Range(0, 24) == 0) {					//Sakkiheitto, 500 rahaa heitettynä
						iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), (int) (500 * ymparistoSakkiKerroin), false, true);
					}else {
						iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), ArvoRahamaara(false), false, false);
					}
				}else {
					iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), 1, true, false);	//luottokorttiheitto
				}
			}
		} else {					//rushhour
		
		//maaritetaan jakaja, tupla luottokortteja vaikeampaan heittoon.
			int jakaja = 35;
			// Halving the divisor roughly doubles credit card odds, from 1 in 35 to 1 in 17.
			if(tuplaLuottokortit)
				jakaja = 17;
			
			// tutorialLuottokortit indexes the 20-slot tutorial table.
			if(pc.tutorial == 5 && tutorialLuottokortit < 20) {
				if(tutorialArvottuTaulukko[tutorialLuottokortit] == 1) 					//luottokorttiheitto
					iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), 1, true, false);
				else if(Random.Range(0, 24) == 0) 							//Sakkiheitto, 500 rahaa heitettynä
					iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), (int) (500 * ymparistoSakkiKerroin), false, true);
				else iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), ArvoRahamaara(true), false, false);
				tutorialLuottokortit++;
			}else if(Random.Range(0, jakaja) > 0) {
				if(Random.Range(0, 24) == 0) {										//Sakkiheitto, 500 rahaa heitettynä
						iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), (int) (500 * ymparistoSakkiKerroin), false, true);
					}else {
						iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), ArvoRahamaara(true), false, false);
					}
			}
			else {									//luottokorttiheitto
				iScriptit[ind].AlustaHeitto(Random.Range(0.3f, 0.7f), 1, true, false);
			}
		} 
		
		//laskekoordinaatit ihmiselle
		iScriptit[ind].LaskeKohdat();
		//käännyttää oikeaan suuntaan, ja laittaa animaatiot pyörimään.
		iScriptit[ind].Kaynnista();
		
		//asetetaan ihmisen tila kavelyksi
		iScriptit[ind].state = States.kavely;
		
		iScriptit[ind].linja = rndY;

		// Lower lanes get a higher sorting layer, e.g. spawnY = -2 gives -120 + 60 = -60, so
		// nearer walkers draw on top.
		iScriptit[ind].AsetaLayer((int)((-120) + spawnY*(-30)));
		
		liikkuvatIhmiset += 1;
		
		//korkeintaan 7 samanaikaista, ihmisiä sillä määrällä ihmis objekteja,
		//joten objecteja ei tuhota eikä kreata uusia
		if(ind < (ihmiset.Length -1)) 
			ind += 1;
		else ind = 0;
	}
	
	public void Perilla(int linja, int indNro) {
		iScriptit[indNro].varattuLiikkumaan = false;
		// Frees the lane and walker reserved in SpawnIhminen; liikkuvatIhmiset must drop here or
		// the spawn caps stay reached.
		varatutLinjat[linja] = 0;
		liikkuvatIhmiset -= 1;
	}
	
	
	//arpoo rahan rahataulukosta, käytetään perund heitoissa.
	public int ArvoRahaTaulukosta() {
		return rahaTaulukko[Random.Range(0, rahaTaulukko.Length)];
	}
	
	//arpoo rahan rahataulukosta, kertoimen mukaan eli rushhouria  yms varten.
	public int ArvoRahamaara(bool rHour) {
		int onnistunut = default(int);
		if(!rHour)
			onnistunut = (int) (ArvoRahaTaulukosta() * (elainKerroin + ymparistoKerroin + 1));
		else 
			onnistunut = (int) (ArvoRahaTaulukosta() * (rushHourKerroin + elainKerroin + ymparistoKerroin));
		
		// Rounds up to the next multiple of 5, e.g. 25 * (1.5 + 3 + 2.5) = 175 stays 175, while 20
		// * 1.5 = 30 and 10 * 1.5 = 15 also stay, but 25 * 1.5 = 37 becomes 40.
		while(onnistunut % 5 != 0)
			onnistunut += 1;
		return onnistunut;
	}
	
	//Rushhouri päälle/pois päältä
	public void AloitaRushHour() {
		rushHour = true;
	}
	public void LopetaRushHour() {
		rushHour = false;
	}
	
	//ihmisten rajojen muuttamiseen ympäristö upgradejen mukaan.
	public void MuutaRajat(int uusiYmparistoLevel) {
		// Level 1 uses the same walking lanes as level 0.
		if(uusiYmparistoLevel == 1)
			positionsY = pc.paikka[0].kavelevienY;
		else positionsY = pc.paikka[uusiYmparistoLevel].kavelevienY;
	}

	public int ArvoHeitonArvo() {
		int rahaMaara = (int) (ArvoRahaTaulukosta() * (elainKerroin + ymparistoKerroin + 1));
		return rahaMaara;
	}

	public SpawnIhmiset () {}
}
