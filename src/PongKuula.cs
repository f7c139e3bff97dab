/*
 * Moves the Pong ball by (kulma, yNopeus * nopeusKerroin) per second, starting 5 s after Start.
 * Collisions are told apart by the other object's name: paddles set the vertical direction and
 * pick a random sideways speed, and walls mirror the sideways speed. A back line reports to
 * PeliController.LopetaPong and parks the ball at the origin.
 */
using UnityEngine;

public class PongKuula : MonoBehaviour 
{
	public AudioSource aaniS;
	public float kulma;
	public float yNopeus;
	public float nopeusKerroin;
	public bool peliAlkanut;
	
	private Transform myTransform;
	
	public PongKuula () 
	{
		// The ball starts moving at 2 units/s upward with no sideways motion until its first hit.
		yNopeus = 2f;
		nopeusKerroin = 1.0f;
	}
	
	public void Awake() 
	{
		myTransform = (Transform)GetComponent("Transform");
	}
	
	public void Start() 
	{
		Invoke("AloitaPeli", 5.0f);
	}
	
	public void AloitaPeli() 
	{
		peliAlkanut = true;
	}
		
	public void LateUpdate() 
	{
		if(peliAlkanut) 
		{
			float f = Time.deltaTime;
			// Caps the step at 0.04 s so a slow frame cannot carry the ball far past a collider.
			// At yNopeus 4 and multiplier 2, that is at most 0.32 units per frame.
			if (f > 0.04f) f = 0.04f; 
			myTransform.Translate(new Vector3(kulma, yNopeus * nopeusKerroin, 0) * f); 
			
		}

	}
	
	public void OnCollisionEnter2D(Collision2D cInfo) 
	{
		if(cInfo.gameObject.name == "P1") 
		{
			yNopeus = 4;
			kulma = Random.Range(-3.0f, 3.0f);
			// The check comes before the add, so after about 20 paddle hits the multiplier can end
			// one 0.05 step above 2.0.
			if(nopeusKerroin < 2.0f) nopeusKerroin += 0.05f;
			aaniS.Play();
		}
		else if(cInfo.gameObject.name == "P2") 
		{
			yNopeus = -4;
			kulma = Random.Range(-3.0f, 3.0f);	
			if(nopeusKerroin < 2.0f) nopeusKerroin += 0.05f;	
			aaniS.Play();
		}
		else if(cInfo.gameObject.name == "Seina") 
		{
			// A wall flips only the sideways component.
			kulma *= -1;
			aaniS.Play();
		} 
		else if(cInfo.gameObject.name == "Takaraja1" || cInfo.gameObject.name == "Takaraja2") 
		{		
			// Takaraja1 reports LopetaPong(false) and Takaraja2 reports LopetaPong(true).
			if(cInfo.gameObject.name == "Takaraja1") StartCoroutine(((PeliController)(GameObject.Find("PeliController").GetComponent("PeliController"))).LopetaPong(false));
			else if(cInfo.gameObject.name == "Takaraja2") StartCoroutine(((PeliController)(GameObject.Find("PeliController").GetComponent("PeliController"))).LopetaPong(true));
			yNopeus = 0;
			kulma = 0;
			
			// Both speeds are zeroed, so the ball stays at the world origin. peliAlkanut stays
			// true and nopeusKerroin is not reset.
			myTransform.position = new Vector3(0, 0, 0);
		}
	}
	
	/// <summary>
	/// Returns local x, which the computer paddle compares against its own local x.
	/// </summary>
	public float HaeKuulaX() 
	{
		return myTransform.localPosition.x;
	}
}
