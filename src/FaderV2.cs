/*
 * Fades the alpha of a TextMesh or, failing that, a SpriteRenderer on the same object. Awake picks
 * the component and stores its starting alpha, and Start waits delay seconds and then launches the
 * animation chosen by alussa. Fade and FadeIn step the alpha every 0.02 s until it passes 0 or the
 * target. A shared counter i lets a newer run end an older one, and at the end the object is
 * destroyed or its stored alpha restored as the flags say.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FaderV2 : MonoBehaviour {
	public float nopeus = 1;
	public float delay = 0;
	public AlkuAnimaatiot alussa;
	public bool opacity0Alussa = false;
	public bool opacity1Alussa = false;
	public bool tuhoaLopussa = false;
	public bool palautaLopussa = false; //jos alussa sinne meni normi, pitää lopuksi palauttaa
	public bool rendPaallePois = false;
	public float alkuTila = 0.3f, loppuTila = 1;
	private bool suurenee = true;
	private bool lopeta = false;
	private int i;
	private float palautettavaArvo;
	private object rend;
	private Tyypit3 tyyppi;
	
	void Awake() {
		if (gameObject.GetComponent<TextMesh>() != null) {
			rend = gameObject.GetComponent<TextMesh>();
			palautettavaArvo = ((TextMesh)rend).color.a;
			tyyppi = Tyypit3.teksti;
		}
		else if (gameObject.GetComponent<SpriteRenderer>() != null) {
			rend = gameObject.GetComponent<SpriteRenderer>();
			palautettavaArvo = ((SpriteRenderer)rend).color.a;
			tyyppi = Tyypit3.sprite;
		}
		
		// If both flags are set the alpha ends at 1, as that call comes last.
		if (opacity0Alussa) aVari(0);
		if (opacity1Alussa) aVari(1);
	}
	
	IEnumerator Start () {
		yield return new WaitForSeconds (delay);
		
		if (alussa == AlkuAnimaatiot.fade) StartCoroutine(Fade()); 
		
		else if (alussa == AlkuAnimaatiot.fadeIn) FadeIn();
		
		else if (alussa == AlkuAnimaatiot.fadeInOut) FadeInOut(0);
	}
	
	public IEnumerator Fade() {
		// Stopping by name only hits coroutines started with a string. A run started otherwise
		// (StartCoroutine(Fade()), SendMessage) ends at its next step once a later call has
		// counted i up.
		StopCoroutine("FadeIn");
		StopCoroutine("FadeInOut");
		int oma = ++i;
		
		if (rendPaallePois) MuutaRend(1);
		
		// With nopeus 1, an alpha of 1 takes 34 steps, about 0.7 s, and may end slightly below 0
		// because steps are not clamped.
		while (aVari() > 0) {
			aVariMuutos(-0.03f * nopeus);  //default 0.03
			yield return new WaitForSeconds (0.02f);  //default 0.02
			if (oma != i) yield break;
		}
		
		if (rendPaallePois) MuutaRend(0);
		
		if (tuhoaLopussa) Destroy(gameObject);
		else if (palautaLopussa) aVari(palautettavaArvo);
	}
	
	public IEnumerator FadeIn(float loppuArvo) {
		StopCoroutine("Fade");
		StopCoroutine("FadeInOut");
		int oma = ++i;
		
		if (rendPaallePois) MuutaRend(1);
		
		while (aVari() < loppuArvo) {
			aVariMuutos(0.03f * nopeus);  //default 0.03
			yield return new WaitForSeconds (0.02f);  //default 0.02
			if (oma != i) yield break;
		}
		
		// Rendering is switched on at both ends, so a fade-in never hides the object.
		if (rendPaallePois) MuutaRend(1);
		
		if (tuhoaLopussa) Destroy(gameObject);
		else if (palautaLopussa) aVari(palautettavaArvo);
	}
	
	public void FadeIn() {
		StartCoroutine(FadeIn(1));
	}
	
	public void FadeInOut(int kerrat) {
		
	}
	
	public void Lopeta() {
		lopeta = true;
	}
	
	public void Tuhoa() {
		Destroy(gameObject);
	}
	
	public void MuutaRend(int state) {
		// Any state other than 1 disables the renderer.
		if (state == 1) renderer.enabled = true;
		else renderer.enabled = false;
	}
	
	public void MuutaNopeus(float uusiNopeus) {
		nopeus = uusiNopeus;
	}
	
	public void aVariMuutos(float change) {
		if (tyyppi == Tyypit3.teksti) {
			var newVal = ((TextMesh)rend).color.a + change;
			// color returns a copy of the Color struct, so the alpha is changed on the copy and
			// written back.
			var switchCol = ((TextMesh)rend).color;
			switchCol.a = newVal;
			((TextMesh)rend).color = switchCol;
		}
		else if (tyyppi == Tyypit3.sprite) {
			var newVal = ((SpriteRenderer)rend).color.a + change;
			var switchCol = ((SpriteRenderer)rend).color;
			switchCol.a = newVal;
			((SpriteRenderer)rend).color = switchCol;
		}
	}
	
	public void aVari(float newVal) {
		if (tyyppi == Tyypit3.teksti) {
			var switchCol = ((TextMesh)rend).color;
			switchCol.a = newVal;
			((TextMesh)rend).color = switchCol;
		}
		else if (tyyppi == Tyypit3.sprite) {
			var switchCol = ((SpriteRenderer)rend).color;
			switchCol.a = newVal;
			((SpriteRenderer)rend).color = switchCol;
		}
	}
	
	public float aVari() {
		if (tyyppi == Tyypit3.teksti) return ((TextMesh)rend).color.a;
		else if (tyyppi == Tyypit3.sprite) return ((SpriteRenderer)rend).color.a;
		// Returns 0 when Awake found neither component, a case in which the setters also do
		// nothing.
		return 0;
	}
}
