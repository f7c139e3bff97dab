/*
 * Turns a horizontal swipe into a one-step change of the view index kuvakulma and passes the
 * matching view name to PeliController.
 */
using UnityEngine;

[System.Serializable]
public class SwipeControl : MonoBehaviour
{
	
	public  Transform 	kamera;
	public  float 	xMuutos = 0.2f	;
	public  int 	kohtienMaara = 2;
	
	public  int 	kosketusState = 1	;
		
	public  bool 	paalla	= true;

	private float 	dx	;
	private float 	iDx ;
	private float 	storedIDX	;
	private float 	xPikselit	;
	private float yPikselit;

	private PeliController pc;
	
	
	
	public int kuvakulma;
	
	
	public void Awake ( )
	{
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		
	}

	public void Start ()
	{
		xPikselit = Screen.width ;
		
		float xKamera = kamera.position.x;
		
		// Only a camera x of -80, -40, 0 or 40 maps to an index; any other x keeps the inspector
		// value.
		if(xKamera == -80)kuvakulma =0;
		else if(xKamera == -40)kuvakulma = 1;
		else if(xKamera == 0)kuvakulma = 2;
		else if(xKamera == 40)kuvakulma = 3;
	}
	
	public void Update ()
	{
		if(paalla)SwipeX();
	}
	
	public void SwipeX (){
		if(Input.touchCount > 0)  
		{
			dx = Input.GetTouch(0).deltaPosition.x * Time.deltaTime * (1/xPikselit);
			// State 1 sums the movement, as a fraction of screen width, until it passes xMuutos.
			// State 2 takes one step, and state 3 waits until every touch ends, which resets to
			// state 1.
			if (kosketusState == 1)
			{
				
				iDx += dx;
				storedIDX = iDx;
				if(Mathf.Abs(iDx) > xMuutos)kosketusState = 2;
			}
			else if (kosketusState == 2)
			{
				iDx = 0;
				RajaCheck2();
				SiirraKamera();
				
				if(Input.GetTouch(0).phase == TouchPhase.Ended)kosketusState = 3;
				
			}
		}else
		{
			kosketusState = 1;
			iDx = 0;
		}
		
		
	}
	
	public void SiirraKamera()
	{
		
		if(kuvakulma == 0)pc.SiirraKamera("Kirjasto");
		else if(kuvakulma == 1)pc.SiirraKamera("Tyot");
		else if(kuvakulma == 2 && kamera.position.x == 40)pc.LopetaVaatevaihto();
		else if(kuvakulma == 2)pc.SiirraKamera("Home");
		else if(kuvakulma == 3)pc.SiirraKamera("Vaatevaihto");
		
	}
	
	public void LisaaKuvakulma(){
	
		if(kuvakulma < kohtienMaara - 1)
		{
			kuvakulma++;
			
			SiirraKamera();
		}
	}
	public void VahennaKuvakulma(){
		if(kuvakulma>0)
		{
			kuvakulma--;
			SiirraKamera();
		}
	}

	public void RajaCheck2() {
	
		// A leftward swipe, which gives a negative sum, raises the index, and a rightward swipe
		// lowers it, kept within 0 to kohtienMaara - 1.
		if(storedIDX < -xMuutos && kuvakulma < kohtienMaara - 1)
		{
		kuvakulma++;
		}else if(storedIDX > xMuutos && kuvakulma > 0) {
			kuvakulma--;
		}
		kosketusState = 3;
		
	}
}
