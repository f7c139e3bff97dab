/*
 * Places a sprite at an anchor of the main camera's view, either at Awake or, when AsetaStartissa
 * is set, at Start. It then applies offsets and an optional z.
 */
using UnityEngine;

[System.Serializable]
public class SpritePosition : MonoBehaviour {
	
	public  ruudunpaikat 	ruudunpaikka;
	public  float 	xMuutos	;
	public  float 	yMuutos	;
	
	public  float 	omaZ;
	
	private Transform 	myTransform	;
	private SpriteRenderer 	sRend;
	
	public bool AsetaStartissa;
	public bool varmistaLoopClamp;
	
	public void Awake () {
	
	myTransform = (Transform)GetComponent(typeof(Transform));
	sRend = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		

	if(!AsetaStartissa)AsetaPaikka();
	}

	public void Start () {
	
	if(AsetaStartissa)AsetaPaikka();
	}	
	
	public void AsetaPaikka () {
        // Half the view height is fixed at 5 world units, and half the width comes from the
        // aspect, so 16:9 gives 8.89.
        float sCamHeiLocalY = 5;
		float camWidth = Camera.main.aspect * sCamHeiLocalY;	
		var objBounds = sRend.bounds;
		
		
		
		Vector3 spritePosition = Vector3.zero;
	// Edge and corner anchors move inward by half the sprite's bounds, so its edge lines up with
	// the view edge. A value matching none of the seven checks keeps the base at the world origin.
	if ( ruudunpaikka == ruudunpaikat.topLeft ) { spritePosition = new Vector3 ( -camWidth, sCamHeiLocalY, 0f ) + Camera.main.transform.position;
			spritePosition += new Vector3 ( objBounds.size.x / 2, -objBounds.size.y / 2 ); }
	if ( ruudunpaikka == ruudunpaikat.bottomLeft ) { spritePosition = new Vector3 ( -camWidth, -sCamHeiLocalY, 0f ) + Camera.main.transform.position ;
				spritePosition += new Vector3 ( objBounds.size.x / 2, objBounds.size.y / 2 ); }
	if ( ruudunpaikka == ruudunpaikat.topRight ) { spritePosition = new Vector3 ( camWidth, sCamHeiLocalY, 0f) + Camera.main.transform.position; 
			spritePosition += new Vector3 ( -objBounds.size.x / 2, -objBounds.size.y / 2 );}
	if ( ruudunpaikka == ruudunpaikat.bottomRight ) { spritePosition = new Vector3 ( camWidth, -sCamHeiLocalY, 0f ) + Camera.main.transform.position ; 
			spritePosition += new Vector3 ( -objBounds.size.x / 2, objBounds.size.y / 2 );}
	if ( ruudunpaikka == ruudunpaikat.topCenter ) { spritePosition = new Vector3 ( 0f, sCamHeiLocalY, 0f ) + Camera.main.transform.position ;
			spritePosition += new Vector3 ( 0, -objBounds.size.y / 2 );}
	if ( ruudunpaikka == ruudunpaikat.bottomCenter ) { spritePosition = new Vector3 ( 0f, -sCamHeiLocalY, 0f ) + Camera.main.transform.position ;
			spritePosition += new Vector3 ( 0, objBounds.size.y / 2 );}
	if ( ruudunpaikka == ruudunpaikat.center ) { spritePosition = new Vector3 ( 0f, 0f, 0f ) + Camera.main.transform.position ; }
		
		
		// Besides the x and y offsets, this also adds 1 to z.
		spritePosition += new Vector3 ( xMuutos, yMuutos, 1 );
		
		myTransform.position = spritePosition;
		
		
		
	// An omaZ of 0 keeps the computed local z.
	if(omaZ != 0){
			Vector3 paikka = myTransform.localPosition;
			paikka.z = omaZ;
			myTransform.localPosition = paikka;
	}
	
	// Asks the other components on this object to run AsetaPaalla(true).
	if(varmistaLoopClamp)SendMessage("AsetaPaalla", true);
		
	}
}
