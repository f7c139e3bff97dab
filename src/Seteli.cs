/*
 * Drives one dropped object from launch to pickup. PudotaSeteli resets it, pushes the rigidbody up
 * with a random force, starts the frame loop and enters putoaa. Update then waits for the object
 * to pass below rndY, switches to pudonnut and starts KolikkoMaassa. KolikkoMaassa picks an end
 * point near the position PeliController reports and later moves the object to odottaa.
 * KolikkoMagneetti, called from Update, carries the object from its landing point kohta2 toward
 * that end point. Alusta sets the multiplier, the launch-force range and the seteli or sakki look,
 * and heittoKolikko selects a second branch in nearly every step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class Seteli : MonoBehaviour
{
	public  bool 	heittoKolikko;
	
	public  Sprite  seteliSprite;
	public Sprite   sakkiSprite;
	public  Transform    myTransform   ;
	public  Rigidbody2D  myRigidbody   ;
	public  SpriteRenderer         sr  ;
	
	public  Sprite[]  spritet;
	public  int        i;
	public seTilat  seTila;
	
	public  Vector2 	heittoKolikkoRajat		 = new Vector2( -3.1f, -1.9f );
	public  float 	rndY;
	
	/// <summary>
	/// While true, the landing check in Update is skipped. Each drop sets it, and PoistaVenailu
	/// clears it 0.5 s later, so a heittoKolikko object still rising at launch cannot land at once.
	/// </summary>
	private bool venailu;
	
	private bool alustettu = true;
	
	private  LoopClamp  lc;
	private PeliController pc;
	private  SpawnIhmiset         spawner;
	private int ohitettuLayer = 0;
	
	/// <summary>
	/// -12 doubles as a marker. While vMin still holds -12, PudotaSeteli applies the launch force;
	/// any other value makes Alusta apply it instead.
	/// </summary>
	private float vMin = -12f;
	private float vMax = 12f;
	
	private float timer;
	/// <summary>
	/// Point near the position PeliController reports, refreshed in KolikkoMaassa. kohta1 is a
	/// randomised end point around it, and kohta2 is where the path starts.
	/// </summary>
	private Vector2 kerjVakio = new Vector2(-1.08f, -2.2f);
	private Vector2 kohta1 = new Vector2(-1.08f, -2.2f);
	private Vector2 kohta2;
	public float rndNro;
	private  float rndNopeus = 1;
	
	private int heittoKerroin;
	
	private bool seteli;
	private bool sakki;
	
	public void Awake ()
	{
		myTransform   = (Transform)GetComponent(typeof(Transform));
		myRigidbody   = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		
		lc = (LoopClamp)GetComponent(typeof(LoopClamp));
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		spawner = (SpawnIhmiset)GameObject.Find("Spawner").GetComponent(typeof(SpawnIhmiset));   
		
		if(heittoKolikko)PudotaSeteli();
		
	}
	public void Start (){}

	public void Update ()
{
		if(seTila == seTilat.putoaa)
		{
			// Non-heittoKolikko objects get threshold 200 and no wait, so the landing check passes
			// on the first putoaa frame whenever the local y is below 200.
			if(!heittoKolikko){
				rndY = 200f;
				venailu = false;
			}
			
			if( myTransform.localPosition.y < rndY && !venailu)
			{
				if(heittoKolikko)myRigidbody.isKinematic   = true;
				else myRigidbody.gravityScale   = 0;
				
				if(sakki)StartCoroutine(SakkiMaassaAnimaatio());
				
				seTila = seTilat.pudonnut;
			

				
				
				StartCoroutine(KolikkoMaassa());
				
				kohta2 =  myTransform.position;
				
			}
			if(!heittoKolikko){

			// Each time the object falls 0.4 below the next row height in spawner.positionsY, it
			// takes one sorting step: row 0 gives -10, row 1 gives -9, up to row 5.
			if(myTransform.localPosition.y < spawner.positionsY[ohitettuLayer] - 0.4f && ohitettuLayer < 6)
			{
				sr.sortingOrder = ohitettuLayer - 10;
				ohitettuLayer++;
			}
			}
			if(heittoKolikko){
				// Lower objects draw in front: y = -2 gives -128 + 60 = -68. The bases -130 and
				// -127 put sakki two steps behind and seteli one step ahead of a plain coin at the
				// same height.
				if(!seteli && !sakki)sr.sortingOrder = (int)(-128 + ( myTransform.position.y * - 30 ));
				else if(sakki)sr.sortingOrder = (int)(-130 + ( myTransform.position.y * - 30 ));
				else sr.sortingOrder = (int)(-127 + ( myTransform.position.y * - 30 ));
			}
			
		}
		else if(seTila == seTilat.pudonnut)
		{	
			if(!heittoKolikko)KolikkoMagneetti(0.7f);
		}
		else if(seTila == seTilat.odottaa && heittoKolikko)
			KolikkoMagneetti(5);
}
	
	public void Animaatio ()
	{
   
    if ( seteli || sakki )return;
	sr.sprite = spritet[i];       	
	
	
        if (i == (spritet.Length - 1)) { i = 0; } else { i++; }				
 
	}
	public IEnumerator SakkiMaassaAnimaatio() {
 
			// This plays only once, because i stays 10 afterwards and Animaatio returns early for
			// sakki objects without touching i. It shows frames 0-1-2-3-2-1-0, 0.06 s apart, while
			// SpriteAnimaatio2 is paused.
			if(i == 10)yield break;
			
			 ((SpriteAnimaatio2)myTransform.gameObject.GetComponent(typeof(SpriteAnimaatio2))).Pysayta();

			
            sr.sprite = pc.sakkiMaassaSpritet[0];
            yield return new WaitForSeconds(0.06f);
			
			sr.sprite = pc.sakkiMaassaSpritet[1];
            yield return new WaitForSeconds(0.06f);
			
			sr.sprite = pc.sakkiMaassaSpritet[2];
            yield return new WaitForSeconds(0.06f);
			
			sr.sprite = pc.sakkiMaassaSpritet[3];
            yield return new WaitForSeconds(0.06f);
			
			sr.sprite = pc.sakkiMaassaSpritet[2];
            yield return new WaitForSeconds(0.06f);
			
			sr.sprite = pc.sakkiMaassaSpritet[1];
            yield return new WaitForSeconds(0.06f);
			
			sr.sprite = pc.sakkiMaassaSpritet[0];
            yield return new WaitForSeconds(0.06f);
			
			
			((SpriteAnimaatio2)myTransform.gameObject.GetComponent(typeof(SpriteAnimaatio2))).Kaynnista();
			i = 10;
}
	
	public void PudotaSeteli ()
	{
		if(!heittoKolikko)
		{
			rndY = -1000f;
			kohta2 = Vector2.zero;
			myRigidbody.gravityScale   = 1;
			timer = 0;
			ohitettuLayer = 0;
			lc.AsetaAlkuVari();
		}
		
		alustettu = true;

		venailu = true;
		Invoke("PoistaVenailu", 0.5f);
		
		if(heittoKolikko)heittoKolikkoRajat = pc.paikka[pc.ymparistolevel].heittoKolikoidenRajat;
		
		rndY = Random.Range(heittoKolikkoRajat.x, heittoKolikkoRajat.y);
		
		Vector3 paikka = myTransform.localPosition;
		paikka.z = rndY*0.01f;
		myTransform.localPosition = paikka;
		
		// The else belongs to the inner if. With the default range, the vertical push is 200-380
		// for non-heittoKolikko objects and 220-250 for heittoKolikko objects.
		if(vMin == -12f)
		if(!heittoKolikko)myRigidbody.AddForce(
			new Vector2( Random.Range(
				vMin
					,
				vMax			
				),
				Random.Range(
				200f,	
				380f			
				)
			)
		);
		else
		myRigidbody.AddForce(
			new Vector2( Random.Range(
				vMin
					,
				vMax			
				),
				Random.Range(
				220f,	
				250f			
				)
			)
		);
			
		   float animNopeus;
	    if(!heittoKolikko)animNopeus =  Random.Range(0.04f,0.1f);
		else animNopeus =  Random.Range(0.03f,0.07f);		
		InvokeRepeating("Animaatio",animNopeus,animNopeus);

		seTila = seTilat.putoaa;
		
	}
	
	public void KolikkoMagneetti ( float speed  ) {
		
		float negv = -1f;
		
		// timer is the path fraction from 0 to 1. With speed 5, rndNopeus 1.6 and a 0.02 s frame,
		// it grows by 0.16 per frame and reaches 1 in about 7 frames.
		timer = Mathf.Clamp( timer + Time.deltaTime * speed * rndNopeus, 0, 1 );
	  
		if(heittoKolikko)
		{
			if(!seteli)
			myTransform.position = Vector2.Lerp( kohta2, new Vector2( kerjVakio.x + 0.05f, kerjVakio.y - 0.26f) , timer );
			else
			myTransform.position = Vector2.Lerp( kohta2, new Vector2( 0, 4.5f), timer );
		}
		else
		{
			
			int controlX = 3;
			int controlY = 5;
			
			// The curve's control point is cut to whole numbers. For x, kohta2.x = -1 gives -1, 2
			// gives (int)0.5 = 0, and -3 gives -2. For y, kohta2.y = -2 with rndNro 1 gives
			// (int)2.5 = 2.
			if(kohta2.x < -0.61f && kohta2.x > -1.67f)controlX = (int)negv;
			else if(kohta2.x > -0.6f)controlX = (int)(kohta2.x -1.5f);
			else controlX = (int)(-1f + (kohta2.x / 3));
			
			controlY = (int)(kohta2.y + 3.5f + rndNro);
			  

			
			var _x = (1-timer)*(1-timer)*kohta2.x + 2*(1-timer)*timer*controlX + timer*timer*kohta1.x;
			var _y = (1-timer)*(1-timer)*kohta2.y + 2*(1-timer)*timer*controlY + timer*timer*kohta1.y;
			myTransform.position = new Vector2( _x, _y );			
		}	  
		// At 80% of the path, once per drop, LoopClamp is started, and non-heittoKolikko objects
		// report their arrival to PeliController.
		if(timer >= 0.8f && alustettu )
		{
			StopCoroutine("KolikkoMaassa");
			lc.Kaynnista();
			
			alustettu = false;
			
			if(!heittoKolikko)pc.KolikkoPerilla();

		}
	}
	public float NormArvo()
	{
	// This gives 0 for kohta1.x = -1.08 and -0.5 for -2.16; a kohta1.x of 0 yields an infinite
	// float.
	return (-1.08f/kohta1.x) - 1;
	}
	
	public IEnumerator KolikkoMaassa () {
		
		rndNro = Random.Range(0.2f , 3f );
		rndNopeus = Random.Range(1.5f , 1.7f );
	  
		kerjVakio.x = pc.HaeKerjalaisenX();
		kerjVakio.y = pc.HaeKerjalaisenY();
		
		kohta1.x = kerjVakio.x + Random.Range( -0.32f , 0.68f );
		kohta1.y = kerjVakio.y + Random.Range( -0.75f , 0.25f);
		
		if(!heittoKolikko){
			
			  
			   float rndAnimaatioNopeus =  Random.Range(0.05f,0.25f);
	    
		InvokeRepeating("Animaatio",rndAnimaatioNopeus,rndAnimaatioNopeus);
		
		// Non-heittoKolikko objects deactivate 4 s after landing. Their 0.7-speed path takes only
		// about 0.84-0.95 s.
		yield return new WaitForSeconds (4);
		
		seTila = seTilat.odottaa;
		CancelInvoke("Animaatio");
		gameObject.SetActive(false);
	
		
		}else{
			((BoxCollider2D)GetComponent(typeof(BoxCollider2D))).enabled = true;
			CancelInvoke("Animaatio");
			  InvokeRepeating("Animaatio",0.1f,0.1f);
		yield return new WaitForSeconds (7);
		lc.Kaynnista();
            yield return new WaitForSeconds (1);
			seTila = seTilat.odottaa;
			
		}	
		
		
	}
 
	
	public void KolikkoKeratty ( )
	{
		// This runs only outside odottaa and then sets odottaa itself, so repeated calls credit
		// once. The last argument is 3 for a plain coin, 5 for sakki and 2 for seteli.
		if(seTila != seTilat.odottaa)
		{			
			CancelInvoke("Animaatio");
			InvokeRepeating("Animaatio",0.01f,0.01f);
			if(!seteli)
			{
				if(!sakki)pc.LisaaSiivu( heittoKerroin, myTransform.position, 3 );
				else  pc.LisaaSiivu( heittoKerroin, myTransform.position, 5 );
			}
			else pc.LisaaSeteli( heittoKerroin, myTransform.position, 2 );
			
			seTila = seTilat.odottaa;
		}
	
	}
	public void Alusta ( int hKerroin, bool onSeteli, bool onSakki )
	{
		Alusta( hKerroin, onSeteli, onSakki, -12f , 12f );
	}
	
	public void Alusta ( int hKerroin, bool onSeteli, bool onSakki, float voimaMin, float voimaMax )
	{
		
		heittoKerroin = hKerroin;
		vMin = voimaMin;
		vMax = voimaMax;
		
		// seteli is only ever set here, never cleared, and it wins over onSakki.
		if(onSeteli)
		{
			seteli = true;	
		}
				
		if(seteli)
		{	
			sr.sprite = seteliSprite;
			
			((SpriteAnimaatio)myTransform.gameObject.GetComponent(typeof(SpriteAnimaatio))).Kaynnista();
			
			Vector3 skaala = myTransform.localScale;
			skaala.x = 2.55f;
			myTransform.localScale = skaala;
			skaala = myTransform.localScale;
			skaala.y = 2.55f;
			myTransform.localScale = skaala;
			
			BoxCollider2D laatikko = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
			Vector2 koko = laatikko.size;
			koko.x = 0.6f;
			laatikko.size = koko;
		}
		else if(onSakki)
		{
			sakki = true;
			sr.sprite = sakkiSprite;
			Vector3 skaala = myTransform.localScale;
			skaala.x = 4.14f;
			myTransform.localScale = skaala;
			skaala = myTransform.localScale;
			skaala.y = 4.14f;
			myTransform.localScale = skaala;
				((SpriteAnimaatio2)myTransform.gameObject.GetComponent(typeof(SpriteAnimaatio2))).Kaynnista();
		}
		
		if(vMin != -12f)
		if(!heittoKolikko)myRigidbody.AddForce(
			new Vector2( Random.Range(
				vMin
					,
				vMax			
				),
				Random.Range(
				200f,	
				380f			
				)
			)
		);
		else
		myRigidbody.AddForce(
			new Vector2( Random.Range(
				vMin
					,
				vMax			
				),
				Random.Range(
				70f,	
				140f			
				)
			)
		);
		
		
		
	}
	
 public void PoistaVenailu () {
		
		venailu = false;
		
	}

}
