/*
 * Moves one Pong paddle, either under player control or as a computer opponent. For 1.5 s it does
 * nothing; then Odotus enables movement and records the paddle's local x as xPituus. Each frame
 * the computer paddle follows the PongKuula x with a dead zone, the player paddle follows the
 * arrow keys, and LateUpdate clamps x afterwards.
 */
using UnityEngine;

public class Pong : MonoBehaviour 
{
	public bool saaLiikkua;
	public bool pelaaja;
	public PongKuula kuula;
	
	private Transform myTransform;
	private float xPituus;
	
	public void Awake() 
	{
		myTransform = (Transform)GetComponent("Transform");
	}
	
	public void Start() 
	{
		Invoke("Odotus", 1.5f);
	}
	
	public void Odotus() 
	{
		saaLiikkua = true;
		// xPituus is the paddle's starting local x, and the computer paddle aims at ball x +
		// xPituus/2.
		xPituus = myTransform.localPosition.x;
	}
	
	public void Update() 
	{
		if(!saaLiikkua) return;
		
		// The gap between the 0.1 and 0.05 offsets is a dead zone. With target 0.5, a paddle at
		// 0.42 stays put, one at 0.3 moves right, and one at 0.46 moves left.
		if(!pelaaja) 
		{
			// Liikkuu oikealle
			if(kuula.HaeKuulaX() + xPituus/2  > myTransform.localPosition.x + 0.1f )  
			{
				LiikuOikealle();
			}
			// Liikkuu takaisin
			else if(kuula.HaeKuulaX() + xPituus/2 < myTransform.localPosition.x + 0.05f) 
			{
				LiikuVasemmalle();
			}
		}
		else 
		{
			if(Input.GetKey("left")) LiikuVasemmalle();
			else if(Input.GetKey("right")) LiikuOikealle();
		}

	}
	
	public void LateUpdate() 
	{
		if(!saaLiikkua) return;
		
		Vector3 pos = myTransform.localPosition;
		// Clamping runs after Update's movement, so the paddle never renders outside -2.6744 to
		// 1.38.
		pos.x = Mathf.Clamp(myTransform.localPosition.x, -2.6744f, 1.38f);
		myTransform.localPosition = pos;
	}
	
	public void LiikuOikealle() 
	{
		// The player moves at 3 units/s and the computer at 2.1, scaled by deltaTime. Translate
		// moves in the paddle's local axes.
		if(pelaaja) myTransform.Translate(new Vector3(3, 0, 0) * Time.deltaTime);
		else myTransform.Translate(new Vector3(2.1f, 0, 0) * Time.deltaTime);
	}
		
	public void LiikuVasemmalle() 
	{
		if(pelaaja) myTransform.Translate(new Vector3(-3, 0, 0) * Time.deltaTime);
		else myTransform.Translate(new Vector3(-2.1f, 0, 0) * Time.deltaTime);
	}
}
