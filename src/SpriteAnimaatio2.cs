using UnityEngine;

[System.Serializable]
public class SpriteAnimaatio2 : MonoBehaviour
{
	public  Sprite[]  spritet;
	private  int 	i;
	private  int 	pituus	;
	private  SpriteRenderer 	rend;
	public  float animNopeus = 0.1f;
	public  float delayPaadyssa;
	private int menneetKierrokset;
	public bool aloitaAlussa = true;
	public  int kierrokset;
	
	private bool animKaynnissa;

	public void Awake(){

		rend = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}
	
	public void Start () {

	
		pituus = spritet.Length;
		
		if(aloitaAlussa)Kaynnista();
		
 	}
	public void Kaynnista(){
		
		if(!animKaynnissa)InvokeRepeating( "VaihdaSprite",animNopeus,animNopeus );
		 animKaynnissa = true;
	}
	
	public void Pysayta(){
		
		CancelInvoke( "VaihdaSprite" );
		// Returns to the first frame one step after stopping; this also marks the animation as
		// stopped, unless the next loop is already queued after the pause at its end.
		Invoke( "VaihdaAlkuperaiseen", animNopeus );
	}
	
	public void VaihdaSprite(){
	rend.sprite = spritet[i];
	
		i++;
		
		// Counts a full cycle. The animation stops after kierrokset cycles, or pauses for
		// delayPaadyssa before starting the next cycle.
		if(i == pituus)
		
		{	
			i=0;
			menneetKierrokset++;
			
			if(kierrokset > 0 && menneetKierrokset >= kierrokset)Pysayta();
			else if(delayPaadyssa > 0){
			  Pysayta();
			// Pysayta already queued a reset to frame 0, so the pause starts from the first frame.
			InvokeRepeating( "VaihdaSprite",delayPaadyssa+animNopeus,animNopeus);}
			
			
		}
		
		
	}
	public void VaihdaAlkuperaiseen(){
		rend.sprite = spritet[0];
		animKaynnissa = IsInvoking( "VaihdaSprite" );
	}
	
	public void AsetaSprite( int nro ){
		rend.sprite = spritet[nro];
	}
}
