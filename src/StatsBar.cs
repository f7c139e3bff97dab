/*
 * Scales a bar along x or y to a fraction of its full length, which is taken from the scale at
 * Awake. It can also colour the bar by that fraction.
 */
using UnityEngine;

[System.Serializable]
public class StatsBar : MonoBehaviour
{
	public  bool 	xBar	= true;
	public  float 	vakioPituus	= 1f;
	
	public  bool 	varinMuutos	;
	public  Color[] varit;
	
	public  bool 	guiTex	;
	
	public bool varmistaProsentti;
	
	public bool omaLevelBar;
	
	public bool skaalausValmis = true;
	
	private float taysiPituus;
	
	private Transform 	myTransform;
	
	private SpriteRenderer 	rend;
	private GUITexture gRend;
	public void Awake ()
	{
		 myTransform = gameObject.GetComponent<Transform>();
			
	if(varinMuutos)if(!guiTex)rend = gameObject.GetComponent<SpriteRenderer>(); else gRend = gameObject.GetComponent<GUITexture>(); 
	 
	if(!guiTex)rend = gameObject.GetComponent<SpriteRenderer>();
	
	if(xBar)taysiPituus = myTransform.localScale.x; else taysiPituus = myTransform.localScale.y;
	}

	public void Start () {
		if(omaLevelBar)
		{
			
	 float defAspect = Screen.width * 1f / Screen.height;
		

        float aspect = 0.5625f;
         
        float scaler = defAspect - aspect;
      
		

		

	// For the level bar, the full length grows with the gap to a 0.5625 aspect, so a 0.6 screen
	// adds 0.0375 × 56 = 2.1.
	taysiPituus = myTransform.localScale.x +(scaler * 56);

	Vector3 skaala = myTransform.localScale;
	skaala.x = myTransform.localScale.x + scaler * 56;
	myTransform.localScale = skaala;
	
	skaalausValmis = true;
		}
		
		
		// A value of 1 counts as unset, so a full-length bar is not applied at Start.
		if(vakioPituus != 1f)AsetaPituus(vakioPituus);
	}
	public void AsetaPituus( float prosentti ){
	
	// Calls are ignored while skaalausValmis is false. Without varmistaProsentti, values above 1
	// stretch the bar past full length, and values below 0 flip it.
	if(!skaalausValmis)return;
	if(varmistaProsentti)prosentti = Mathf.Clamp( prosentti, 0, 1 );


		var pituus = ( taysiPituus * prosentti  );
		
		Vector3 skaala = myTransform.localScale;
		if(xBar) skaala.x = pituus ;
		else skaala.y = pituus;
		myTransform.localScale = skaala;
		
	if(varinMuutos && !guiTex)
	{ 
		// varit needs four entries, for below 0.2, below 0.5, below 0.85 and the rest.
		if(prosentti < 0.2f)rend.color = varit[0];
		else if(prosentti < 0.5f)rend.color = varit[1];
		else if(prosentti < 0.85f)rend.color = varit[2];
		else rend.color = varit[3];			
	}
	
	}
	public void MuutaVari( Color uusiVari){
		rend.color = uusiVari;

	}	
}
