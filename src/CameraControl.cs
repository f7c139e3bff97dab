/*
 * Drag-to-scroll control for one of six transforms chosen by tila. Update turns vertical mouse
 * drags into y movement and, in tila 1 and 2, keeps coasting after release. LateUpdate then clamps
 * that transform's y to the tila's min/max pair unless eiRajoja is set. tila 0 switches everything
 * off, and VaihdaTila changes tila and recomputes the ranges for tila 2 and 3 from the camera's
 * current y. dySumma totals drag movement between AloitaPaikallaanTarkistus and
 * OllaankoPaikallaan, so callers can tell a tap from a scroll.
 */
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour {
	public int tila = 0; //0 = ei käytössä, 1 = normaali, 2= hirisivu
	public Transform hireTarget;
	public Transform omatTarget;
	public Transform cpmTarget;
	public Transform powerupTarget;
	public Transform ymparistoTr;
	
	/// <summary>
	/// Each numbered minY/maxY pair is the clamp range for the tila with that number; the
	/// unsuffixed pair is for tila 1.
	/// </summary>
	public float minY = -2, maxY = 10;
	public float minY2, maxY2 = 12;
	public float minY3, maxY3;
	public float minY4, maxY4;
	public float minY5, maxY5;
	public float minY6, maxY6;
	
	public float mouseSensitivity = 1;
	private float pixKerroin = 1;
	private float lastPosition;  // y position of the mouse in the last frame
	private float lastDeltaY;  // Speed of the sliding in y direction
	private float dySumma; //pikseleissä liukujan arvo summana. Jos vähemmän kuin 10, voidaan päätellä että kamera ei liu. ei
	private bool ylos;
	private Transform tr;
	private Transform hireTr;
	private Transform omatTr;
	private Transform cpmTr;
	private Transform powerupTr;
	public bool eiRajoja; //jos tosi, niin kameran raja-arvoja ei lasketa
	
	void Awake() {
		tr = GetComponent<Transform>();
		hireTr = hireTarget.GetComponent<Transform>();
		omatTr = omatTarget.GetComponent<Transform>();
		cpmTr = cpmTarget.GetComponent<Transform>();
		powerupTr = powerupTarget.GetComponent<Transform>();
	}
	
	void Start () {
		// Forces tila to 0 whatever the inspector holds, so a VaihdaTila call made before this
		// Start runs is undone.
		tila = 0;
		var w = Screen.height;
		// Example: Screen.height 960 gives pixKerroin 1, 480 gives 1.144, 1200 gives 0.928.
		pixKerroin = 1+(960-w) * 0.0003f;
		print(pixKerroin);
	}
	
	public void VaihdaTila(int uusiTila) {
		tila = uusiTila;
		LaskeUudetRajat();
	}
	
	void Update () {
		if (tila != 0) {
			
			// Recording the press position keeps the first drag frame from jumping by the distance
			// the pointer moved while the button was up.
			if (Input.GetMouseButtonDown(0))
				lastPosition = Input.mousePosition.y;
			
			if (Input.GetMouseButton(0)) { //hiiri alhaalla
				//pyöräytellään
				var dY = (Input.mousePosition.y - lastPosition) * -1 * pixKerroin; //taulukko siirtyy mukana
				// Tila 1 moves this object against the pointer's direction, while tila 2 to 6 move
				// their target along with it.
				if (tila == 1) transform.Translate(0, dY * mouseSensitivity, 0);
				else if (tila == 2) hireTarget.Translate(0, dY * mouseSensitivity * -1, 0);
				else if (tila == 3) omatTarget.Translate(0, dY * mouseSensitivity * -1, 0);
				else if (tila == 4) cpmTarget.Translate(0, dY * mouseSensitivity * -1, 0);
				else if (tila == 5) powerupTarget.Translate(0, dY * mouseSensitivity * -1, 0);
				else if (tila == 6) ymparistoTr.Translate(0, dY * mouseSensitivity * -1, 0);
				lastPosition = Input.mousePosition.y;
				lastDeltaY = Mathf.Abs(dY);  // Speed of an update is about the same as the movement in the last frame
				
				// Capping at 35 bounds both the coasting speed after release and what one frame
				// adds to dySumma.
				if (lastDeltaY > 35) lastDeltaY = 35;
				
				dySumma += lastDeltaY;
				
				if (dY > 0) ylos = true;
				else ylos = false;
			}
			else if (tila == 1 && lastDeltaY > 1) {  //ei-yso
				//jatkaa liukumista
				if (ylos) transform.Translate(0, lastDeltaY * mouseSensitivity, 0);
				else transform.Translate(0, -1 * lastDeltaY * mouseSensitivity, 0);
				
				// Coasting speed falls by 18 per second, so from the cap of 35 it reaches 1 and
				// stops after about 1.9 s. Only tila 1 and 2 coast; any other tila zeroes the
				// speed on release.
				lastDeltaY -= Time.deltaTime* 18;  // Linearly decreasing the speed
			}
			else if (tila == 2 && lastDeltaY > 1) {
				//jatkaa liukumista
				if (ylos) hireTarget.Translate(0, -1 * lastDeltaY * mouseSensitivity, 0);
				else hireTarget.Translate(0, lastDeltaY * mouseSensitivity, 0);
				lastDeltaY -= Time.deltaTime* 18;
			}
			else lastDeltaY = 0;
		}
	}
	
	void LateUpdate () {
		// Runs after every Update, so the clamp sees this frame's drag and coasting movement.
		if (tila == 0 || eiRajoja) return;
		
		if (tila == 1) { //hornimoikea
			var tlt = Mathf.Clamp(tr.position.y, minY, maxY);
			var t = tr.position;
			t.y = tlt;
			tr.position = t;
		}
		else if (tila == 2) { //hire
			var tlt = Mathf.Clamp(hireTr.position.y, minY2, maxY2);
			var t = hireTr.position;
			t.y = tlt;
			hireTr.position = t;
		}
		else if (tila == 3) { //oma "?"
			var tlt = Mathf.Clamp(omatTr.position.y, minY3, maxY3);
			var t = omatTr.position;
			t.y = tlt;
			omatTr.position = t;
		}
		else if (tila == 4) { //cpm
			var tlt = Mathf.Clamp(cpmTr.position.y, minY4, maxY4);
			var t = cpmTr.position;
			t.y = tlt;
			cpmTr.position = t;
		}
		else if (tila == 5) { //powerup
			var tlt = Mathf.Clamp(powerupTr.position.y, minY5, maxY5);
			var t = powerupTr.position;
			t.y = tlt;
			powerupTr.position = t;
		}
		else if (tila == 6) { //ympäristö
			var tlt = Mathf.Clamp(ymparistoTr.position.y, minY6, maxY6);
			var t = ymparistoTr.position;
			t.y = tlt;
			ymparistoTr.position = t;
		}
	}
	
	
	public void LaskeUudetRajat() {
		// Passing 0 makes maxY3 equal the camera's current y.
		LaskeUudetRajat(0);
	}
	
	public void LaskeUudetRajat(float omaLisa) {
		if (tila == 2 || tila == 3) { //jos hiresivu tai oma sivu
			// Ranges are taken from the camera's y at call time; for example, camera y 4 gives
			// minY2 3.35, maxY2 15, minY3 3.35 and maxY3 4 plus omaLisa.
			minY2 = HaeKameranPaikkaY() -0.65f;
			maxY2 = HaeKameranPaikkaY() + 11;
			minY3 = HaeKameranPaikkaY() -0.65f;
			maxY3 = HaeKameranPaikkaY() + omaLisa;
		}
	}
	
	public void UudetRajat(float miY, float maY) {
		minY = miY;
		maxY = maY;
	}
	
	public void AsetaKameranPaikka(float x, float y) {
		var t = tr.position;
		t.x = x;
		tr.position = t;
		
		var t2 = tr.position;
		t2.y = y;
		tr.position = t2;
	}
	public void AsetaKameranPaikkaX(float x) {
		var t = tr.position;
		t.x = x;
		tr.position = t;
	}
	
	public void AsetaKameranPaikkaY(float y) {
		var t = tr.position;
		t.y = y;
		tr.position = t;
	}
	
	public float HaeKameranPaikkaX() {
		return tr.position.x;
	}
	
	public float HaeKameranPaikkaY() {
		return tr.position.y;
	}
	
	public void AloitaPaikallaanTarkistus() {
		dySumma = 0;
	}
	
	public bool OllaankoPaikallaan() {
		// Only frames with the button held add to dySumma, so with no drag since the reset this
		// returns true.
		return dySumma < 10 ? true : false;
	}
}
