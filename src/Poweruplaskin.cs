/*
 * Shows a countdown badge for an active power-up. AloitaAika parents the badge to the main camera
 * and lets LoopClamp animate it for 2.5 seconds. It then moves the badge to the view's top-left
 * corner, lowered by powerUppejaPaalla units, and counts down once a second through
 * TyontekijaController.LaskeAika. When the count ends, PowerupControl is told to end power-up nro
 * and the badge destroys itself. AsetaListanMukaan waits until siirretaanVasemmalle clears, two
 * seconds after that move starts, and then moves the badge by one unit in y.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Poweruplaskin : MonoBehaviour {

	public int nro = 0;
	public int listaNro = 0,aikaJaljella = 0;
	private Transform myTransform;
	private SpriteRenderer sRend;
	private TextMesh aika;
	private TyontekijaController tc;
	private LoopClamp lc;
	private PowerupControl puc;
	private bool painettiinTyopaikalla = false;
	private bool siirretaanVasemmalle = true;
	
	public virtual void Awake () {
		myTransform = ((Transform)(GetComponent(typeof(Transform))));
		sRend = ((SpriteRenderer)(GetComponent(typeof(SpriteRenderer))));
		aika = ((TextMesh)(GetComponentInChildren(typeof(TextMesh))));
		tc = ((TyontekijaController)(GameObject.Find("TyoController").GetComponent(typeof(TyontekijaController))));
		lc = ((LoopClamp)(GetComponent(typeof(LoopClamp))));
		puc = ((PowerupControl)(GameObject.Find("powerup").GetComponent(typeof(PowerupControl))));
	}
	
	public virtual void Start () {
	}
	
	public virtual void AsetaPaikka () {
		float korkeus = Camera.main.orthographicSize;
		float leveys = Camera.main.aspect * korkeus;
		Bounds sNakyrajat = sRend.bounds;
		// This is the top-left corner of the orthographic view. For example, with a size of 5 and
		// an aspect of 1.6 it sits at (-8, 5) from the camera, and the sprite is then shifted
		// inward by half its width and height.
		Vector3 paikka = new Vector3(-leveys, korkeus, 0) + Camera.main.transform.position;
		paikka += new Vector3(sNakyrajat.size.x/2, -sNakyrajat.size.y/2, 0);
		transform.position = paikka;
	}
	public virtual Vector3 HaePaikka () {
		float korkeus = Camera.main.orthographicSize;
		float leveys = Camera.main.aspect * korkeus;
		Bounds sNakyrajat = sRend.bounds;
		Vector3 paikka = new Vector3(-leveys, korkeus, 0) + Camera.main.transform.position;
		paikka += new Vector3(sNakyrajat.size.x/2, -sNakyrajat.size.y/2, 0);
		return paikka;
	}
	public virtual void AloitaAika (int jaljella,int powerUppejaPaalla,int pUpNro) {
		// This is the non-tutorial entry point. It runs the coroutine on this component, so the
		// countdown stops if the object is destroyed.
		StartCoroutine(AloitaAika(jaljella,powerUppejaPaalla,pUpNro,false));
	}
	public virtual IEnumerator AloitaAika (int jaljella,int powerUppejaPaalla,int pUpNro,bool tutorial) {
		aikaJaljella = jaljella;
		nro = pUpNro;
		
		GameObject kamera = GameObject.Find("Main Camera");
		myTransform.parent = ((Transform)(kamera.GetComponent(typeof(Transform))));
		// A camera x of -40 marks the workplace view, and the target offsets below are corrected
		// for it.
		if (kamera.transform.position.x == -40) painettiinTyopaikalla = true;
		else painettiinTyopaikalla = false;
		Vector3 loppuPaikka = HaePaikka();
		// The badge starts at the camera's centre, 11.62 units along its local z.
		myTransform.localPosition = new Vector3(0,0,11.62f);
		
		lc.LaskeKohdat();
		lc.Kaynnista();
		
		aika.text = string.Empty;
		yield return new WaitForSeconds(2.5f);
		
		// loppuPaikka is in world space and includes the camera's x of -40, so adding 40 turns it
		// into an offset in the camera's local space. The y correction below does the same for the
		// camera's y.
		if (painettiinTyopaikalla) lc.muutos1.x = loppuPaikka.x - myTransform.localPosition.x + 40;
		else lc.muutos1.x = loppuPaikka.x - myTransform.localPosition.x;
		
		// Example: with 2 power-ups on, the target is 2 units below the corner, or 3.5 units below
		// it in the tutorial.
		if (!tutorial) lc.muutos1.y = loppuPaikka.y - myTransform.localPosition.y - 1 *  powerUppejaPaalla;
		else lc.muutos1.y = loppuPaikka.y - myTransform.localPosition.y - 1 *  powerUppejaPaalla - 1.5f;
		if (painettiinTyopaikalla) lc.muutos1.y = lc.muutos1.y - kamera.transform.position.y;
		
		lc.kokoMuutos1.x = -5;
		lc.kokoMuutos1.y = -5;
		lc.kaytaLiiketta = true;
		lc.LaskeKohdat();
		lc.Kaynnista();
		StartCoroutine(PoistaSiirretaanVasemmalle());
		
		((SpriteRenderer)(GetComponent(typeof(SpriteRenderer)))).sortingOrder = 0;
		
		// With jaljella 3, LaskeAika receives 3, 2 and then 1, one second apart, and the power-up
		// then ends. A value of 0 or less ends it right after the move starts.
		while (aikaJaljella > 0) {
			aika.text = string.Empty + tc.LaskeAika(aikaJaljella);
			--aikaJaljella;
			yield return new WaitForSeconds(1);
		}
		puc.LopetaPowerUp(nro);
		yield return new WaitForSeconds(.1f);
		Object.Destroy(gameObject);
		
	}
	public virtual IEnumerator SiirraKameraaVasemmalle () {
		yield return new WaitForSeconds(.5f);
		// After half a second the badge shifts 40 units along the camera's local x.
		float uusiX = myTransform.localPosition.x + 40;
		Vector3 paikka = myTransform.localPosition;
		paikka.x = uusiX;
		myTransform.localPosition = paikka;

	}
	public virtual IEnumerator AsetaListanMukaan () {
		while (siirretaanVasemmalle)
			yield return new WaitForSeconds(.5f);
		lc.muutos1.x = 0;
		lc.muutos1.y = 1;
		lc.kaytaKokoa = false;
		lc.LaskeKohdat();
		lc.Kaynnista();
	}
	public virtual IEnumerator PoistaSiirretaanVasemmalle () {
		yield return new WaitForSeconds(2);
		siirretaanVasemmalle = false;
	}
	
	public virtual void AsetaSprite (Sprite sprite) {
		sRend.sprite = sprite;
	}

}
