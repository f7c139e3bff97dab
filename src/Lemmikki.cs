/*
 * Bobs an object 0.05 below its resting y for 0.25 s, then rests for a random 1.5 to 6 s,
 * rescheduling itself with Invoke. Each dip also schedules a flip of lemmikkiTr's x scale 0.25 to
 * 15 s later, so flips can pile up. AsetaUusiPaikka rereads the resting y after the object is
 * moved.
 */
using UnityEngine;

[System.Serializable]
public class Lemmikki : MonoBehaviour {
	public Sprite[] elainpaat;
	public Sprite[] elainjalat;
	public Sprite[] kokoKuvat;
	public SpriteRenderer jalkaRend;
	public Transform lemmikkiTr;
	
	Transform myTransform;
	public SpriteRenderer myRend;
	private float alkuY;
	private bool alhaalla;
	
	void Awake() {
		myTransform = GetComponent<Transform>();
	}
	
	void Start () {
		alkuY = myTransform.position.y;
		LiikutaPaata();
	}
	
	public void LiikutaPaata() {
		if (alhaalla) {
			var t = myTransform.position;
			t.y = alkuY;
			myTransform.position = t;
			alhaalla = false;
			Invoke("LiikutaPaata", Random.Range(1.5f, 6f));
		}
		else {
			var t = myTransform.position;
			t.y = alkuY - 0.05f;
			myTransform.position = t;
			alhaalla = true;
			Invoke("LiikutaPaata", 0.25f);
			Invoke("Kaanny", Random.Range(0.25f, 15));
		}
	}
	
	public void Kaanny() {
		var t = lemmikkiTr.localScale;
		t.x = lemmikkiTr.localScale.x * -1;
		lemmikkiTr.localScale = t;
	}
	
	public void AsetaUusiPaikka() {
		if (alhaalla) alkuY = myTransform.position.y + 0.05f;
		else alkuY = myTransform.position.y;
	}
	
	public void VaihdaLemmikki(int uusiLemmikki) {
		if (uusiLemmikki == 0) {
			myRend.sprite = null;
			jalkaRend.sprite = null;
		}
		else {
			// Values from 1 upward pick index n-1 in both arrays; 0 clears both sprites.
			myRend.sprite = elainpaat[uusiLemmikki-1];
			jalkaRend.sprite = elainjalat[uusiLemmikki-1];
		}
	}
}
