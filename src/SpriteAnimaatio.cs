using UnityEngine;

[System.Serializable]
public class SpriteAnimaatio : MonoBehaviour {
	
	public Sprite[] spritet;						//Kayttajan maaraamat spritet
	public float animNopeus = 0.1f;					//Kuinka nopeasti spritet vaihtelevat
	public float delayPaadyssa;						//Kayttajan valitsema aika joka odotetaan ennen animaation jatkamista kun animaatio loppuu
	public bool aloitaAlussa = true;				//Kayttajan valinta. Aloittaako animaatio peliin siirryttaessa vai odottaako kayttajan syottoa
	public int kierrokset;							//Kuinka monta kertaa toistuu
	
	private int i;									//Aliohjelmissa kaytetty nro
	private int pituus;								//Sprite arrayn pituus
	private SpriteRenderer rend;					//Renderi spriten esittavan tausta-objektin sisalla
	private int menneetKierrokset=0;				//Menneet kierrokset 
	private bool animKaynnissa;
	
	//Aina kun skripti alkaa nostetaan tarvittavat tiedot talteen
	public void Awake(){
		rend = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));
	}
	
	//Aina kun peliin siirrytaan nostetaan arvot valmiiksi seuraavaa kuvaa varten
	public void Start() {
		pituus = spritet.Length;
		if(aloitaAlussa == true){
			Kaynnista();
		}
	}
	
	// animointifunktio alkaa ja se toistuu jatkuvasti
	public void Kaynnista(){
		// The flag stops a second repeating invoke from being started, which would double the
		// frame rate.
		if(!animKaynnissa)
			InvokeRepeating("VaihdaSprite", animNopeus,animNopeus);
		animKaynnissa = true;
		
	}
	
	//Animointi pysahtyy ja palataan aloitusspriteen
	
	public void Pysayta(){
		CancelInvoke("VaihdaSprite");
		// The reset to the first frame is delayed by one frame interval so the last frame still
		// shows for its full time.
		Invoke("VaihdaAlkuperaiseen", animNopeus);
	}
	
	//Animointifunktion isi, vaihtaa kuvaa silmukan avulla, jos silmukka on lapi, pysaytetaan tai odotetaan
	public void VaihdaSprite() {
		rend.sprite = spritet[i];
		i++;
		// After the last frame the index wraps to 0 and one loop is counted; kierrokset 0 means
		// repeat forever.
		if(i == pituus){
			i = 0;
			menneetKierrokset++;
			
			if(kierrokset > 0 && menneetKierrokset >= kierrokset){
				Pysayta();
			}
			else{
				if(delayPaadyssa > 0){
					Pysayta();
					// Pysayta also schedules a reset to frame 0, so the pause shows the first
					// frame before the loop resumes after the delay.
					InvokeRepeating("VaihdaSprite", delayPaadyssa+animNopeus, animNopeus);
				}
			}
		}
	}
	
	public void VaihdaAlkuperaiseen(){
		rend.sprite = spritet[0];
		// The pause at the end of a loop keeps the animation running.
		animKaynnissa = IsInvoking("VaihdaSprite");
	}
	
	public void AsetaSprite(int nro){
		rend.sprite = spritet[nro];
	}
	
}
