/*
 * Moves, recolours and rescales a sprite or text object back and forth between two poses each
 * frame. Awake caches the transform and renderer and computes both end poses from the starting
 * transform plus the offsets. Update drives Liikuta, which advances a shared 0 to 1 timer forward
 * or back and hands each finished leg to MuutaSuunta. MuutaSuunta picks the next state, counts
 * loops and may schedule Jatka to end a pause, and PidennaAikaa can lengthen that pause.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class LoopClamp : MonoBehaviour
{
	public bool paalla = true;
	public float nopeus = 1;
	public float kiihtyvyys;
	public float delay;
	public bool linearLiike = true;
	public bool yksiLiike;
	public int loopKerrat;
	public bool pysahdyPerilla;
	public bool nollaaPerilla;
	public bool tuhoaPerilla;
	public Vector3 muutos1;
	public Vector3 muutos2;
	/// <summary>
	/// kohta1 is the far end of a forward leg and kohta2 its start; both are local positions set by
	/// LaskeKohdat.
	/// </summary>
	private Vector3 kohta1;
	private Vector3 kohta2;
	private Vector2 kokoKohta1;
	private Vector2 kokoKohta2;
	private Color alkuVari;
	private float vertailu1;
	private float vertailu2;
	private bool xMuutosSuurempi;
	private float timer;
	private float kiihtyvyysKerroin;
	/// <summary>
	/// Only liikkuu1 and liikkuu2 move anything; odottaa1 and odottaa2 hold still until Jatka turns
	/// them into the matching moving state.
	/// </summary>
	public plTilat plTila = plTilat.liikkuu1;
	public bool kaytaLiiketta = true;
	public bool kaytaVaria;
	public bool kaytaKokoa;
	public bool kokoZVarmistus;
	public Color vari1;
	public Color vari2;
	private Transform myTransform;
	public Vector2 kokoMuutos1;
	public Vector2 kokoMuutos2;
	private Vector2 pos;
	private SpriteRenderer rend;
	private TextMesh rend2;
	private Tyypit2 tyyppi;
	private int menneetKerrat;
	/// <summary>
	/// Up to two queued extra waits in seconds; a slot holding zero counts as empty.
	/// </summary>
	private float lisays1;
	private float lisays2;
	private float pr;
	private string funktioo;
	public int omaTekstiLayer;
		
	public virtual void  Awake ()
	{ 
		if(kaytaLiiketta || kaytaKokoa) {
			myTransform = gameObject.GetComponent<Transform>(); 
			LaskeKohdat();
		}
		if(kaytaVaria) {
			// A SpriteRenderer wins over a TextMesh when both are present; alkuVari keeps the
			// starting colour for AsetaAlkuVari.
			if(GetComponent(typeof(SpriteRenderer)) != null) {
				rend = gameObject.GetComponent<SpriteRenderer>();
				tyyppi = Tyypit2.sprite;
				alkuVari = rend.color;
			} else if(GetComponent(typeof(TextMesh)) != null) {
				rend2 = gameObject.GetComponent<TextMesh>();
				tyyppi = Tyypit2.teksti;
				alkuVari = rend2.color;
				if(omaTekstiLayer != 0) {
					rend2.renderer.sortingOrder = omaTekstiLayer;
				}
			}
		}
	}
	public virtual void  Update ()
	{ 
		Liikuta(); 
	}
	public virtual void Liikuta ()
	{ 
		if(!paalla)
			return; 
		if(plTila == plTilat.liikkuu1)
		{ 
			if(linearLiike)
			{
				// With kiihtyvyys set, the extra speed builds up each frame of a forward leg and
				// starts from zero again on the next one.
				if(kiihtyvyys == 0) timer = Mathf.Clamp(timer+Time.deltaTime*nopeus, 0, 1); else { kiihtyvyysKerroin += kiihtyvyys*Time.deltaTime; timer = Mathf.Clamp(timer+Time.deltaTime*(nopeus+kiihtyvyysKerroin), 0, 1); }
				// The leg runs from kohta2 at timer 0 to kohta1 at timer 1, and colour and size
				// follow the same timer.
				if(kaytaLiiketta) myTransform.localPosition = Vector3.Lerp(kohta2, kohta1, timer);
				if(kaytaVaria) {
					if(tyyppi == Tyypit2.sprite) rend.color = Color.Lerp(vari1, vari2, timer);
					else if(tyyppi == Tyypit2.teksti) rend2.color = Color.Lerp(vari1, vari2, timer);
				}
				if(kaytaKokoa) myTransform.localScale = Vector2.Lerp(kokoKohta2, kokoKohta1, timer);
				
				if(timer >= 1) {
					MuutaSuunta(2);
					kiihtyvyysKerroin = 0;
					// Assigning a Vector2 to localScale sets z to 0, so z is put back to 1 when a
					// forward leg ends.
					if(kaytaKokoa || kokoZVarmistus) {
						float arvo = 1;
						Vector3 tulos = myTransform.localScale;
						tulos.z = arvo;
						myTransform.localScale = tulos;
					}
				}
			} else {
				timer = Mathf.Clamp(timer+Time.deltaTime*nopeus, 0, 1);
				// Square-root easing moves quickly at first and slows near the end: at timer 0.25
				// the object is already half way.
				float nyt = Mathf.Sqrt(timer);
				if(kaytaLiiketta) myTransform.localPosition = Vector3.Lerp(kohta2, kohta1, nyt);
				if(timer >= 1) MuutaSuunta(2);
			}
		}
		else if(plTila == plTilat.liikkuu2)
		{ 
			if(linearLiike) {
				// The reverse leg has no acceleration and walks the same timer back down,
				// retracing the forward pose.
				timer = Mathf.Clamp(timer-Time.deltaTime*nopeus, 0, 1);
				if(kaytaLiiketta) myTransform.localPosition = Vector3.Lerp(kohta2, kohta1, timer);
				if(kaytaVaria) {
					if(tyyppi == Tyypit2.sprite) rend.color = Color.Lerp(vari1, vari2, timer);
					else if(tyyppi == Tyypit2.teksti) rend2.color = Color.Lerp(vari1, vari2, timer);
				}
				if(kaytaKokoa) myTransform.localScale = Vector2.Lerp(kokoKohta2, kokoKohta1, timer);
				if(timer <= 0) MuutaSuunta(1);
			} else {
				// The eased return leaves timer at 0, so the next forward leg eases from the start.
				timer = 0;
				pos = myTransform.position;
				// Each frame closes a fraction deltaTime*3*nopeus of the gap, for example 0.06 at
				// 50 frames a second with nopeus 1, so the approach slows down and relies on the
				// 0.1 check below to finish.
				myTransform.localPosition = Vector3.Lerp(pos, kohta2, Time.deltaTime*3*nopeus);
				if(xMuutosSuurempi) {
					// The return ends within 0.1 of the target on that axis, from either side.
					if(Mathf.Abs(pos.x - vertailu2) < 0.1f) MuutaSuunta(1);
				} else {
					if(Mathf.Abs(pos.y - vertailu2) < 0.1f) MuutaSuunta(1);
				}
			}
		}
	}
	public virtual void Kaynnista ()
	{ 
		plTila = plTilat.liikkuu1;
		// Drops any resume that MuutaSuunta scheduled for the delay.
		if(delay != 0) CancelInvoke("Jatka");
	}
	public virtual void Pysayta ()
	{ 
		plTila = plTilat.idle; 
		// Resetting timer makes the next Kaynnista begin the forward leg from its start pose.
		timer = 0;
	}
	public virtual void Takaisin ()
	{ 
		plTila = plTilat.liikkuu2; 
		if(delay != 0) CancelInvoke("Jatka");
	}
	public virtual void Jatka ()
	{ 
		// With extra waits queued, the coroutine serves them before resuming; otherwise it resumes
		// at once.
		if(lisays1 != 0 || lisays2 != 0) StartCoroutine(Jatka(true)); else StartCoroutine(Jatka(false));
	}
	public virtual IEnumerator Jatka (bool odottelu)
	{
		if(odottelu) {
			// Each slot is zeroed before its wait, so PidennaAikaa calls made during a wait refill
			// a slot and keep the loop going.
			while(lisays1 != 0 || lisays2 != 0) {
				if(lisays1 != 0) {
					float odotus = lisays1;
					lisays1 = 0;
					yield return new WaitForSeconds(odotus);
				} else if(lisays2 != 0) {
					float odotus = lisays2;
					lisays2 = 0;
					yield return new WaitForSeconds(odotus);
				}
			}
		}
		// Any other state, set meanwhile by Kaynnista, Takaisin or Pysayta, is left alone.
		if(plTila == plTilat.odottaa1) plTila = plTilat.liikkuu1; else if(plTila == plTilat.odottaa2) plTila = plTilat.liikkuu2;
	}
	public virtual void AsetaAlkuun ()
	{ 
		myTransform.localPosition = kohta2; 
		myTransform.localScale = kokoKohta2;
	}
	public virtual void AsetaKoko (Vector2 uusiKoko)
	{ 
		myTransform.localScale = uusiKoko;
	}
	public virtual void AsetaKoko (Vector3 uusiKoko)
	{ 
		myTransform.localScale = uusiKoko;
	}
	public virtual void AsetaKohdatZ (float uusiArvo)
	{ 
		kohta1.z = uusiArvo;
		kohta2.z = uusiArvo;
	}
	public virtual void MuutaSuunta (int uusiSuunta)
	{ 
		// With yksiLiike the cycle ends after one leg instead of looping; Destroy takes effect at
		// the end of the frame, so the rest of this method still runs.
		if(yksiLiike) {
			if(tuhoaPerilla) Destroy(gameObject);
			if(nollaaPerilla) {
				myTransform.localPosition = kohta2;
				plTila = plTilat.liikkuu1;
				kiihtyvyysKerroin = 0;
			} 
			else {
				if(pysahdyPerilla) {
					// This pause returns before timer is reset and schedules no Jatka, so the
					// object holds its end pose until something calls Jatka.
					if(plTila == plTilat.liikkuu1) plTila = plTilat.odottaa2; else plTila = plTilat.odottaa1;
					return;
				} else {plTila = plTilat.idle;}
			}
			timer = 0;
		}
		else {
			
			if(uusiSuunta == 1) {
				// A loop is counted when a return leg ends, and loopKerrat 0 loops for ever; with
				// loopKerrat 3 the third return sets idle and clears the count for a later
				// restart.
				if(loopKerrat != 0) {
					menneetKerrat++;
					if(menneetKerrat >= loopKerrat) {
						plTila = plTilat.idle;
						menneetKerrat = 0;
						if(tuhoaPerilla) Destroy(gameObject);
						return;
					}
				}
				if(delay == 0) {
					plTila = plTilat.liikkuu1;
				} else { 
					// The waiting state holds the pose at the leg's end until Invoke runs Jatka
					// after delay seconds.
					plTila = plTilat.odottaa1;
					Invoke("Jatka", delay);
				}
			} else {
				if(delay == 0) {
					plTila = plTilat.liikkuu2;
				} else { 
					plTila = plTilat.odottaa2;
					Invoke("Jatka", delay);
				}
			}
		}
	}
	public virtual void PidennaAikaa (float lisays)
	{ 
		// A third call while both slots are full is ignored.
		if(lisays1 == 0) lisays1 = lisays; else if(lisays2 == 0) lisays2 = lisays;
	}
	public virtual void LaskeKohdat ()
	{ 
		// Targets are relative to wherever the transform is now, so calling this again, as
		// AsetaPaalla does, rebases the whole motion.
		kohta1 = myTransform.localPosition + muutos1; 
		kohta2 = myTransform.localPosition + muutos2;
		kokoKohta1 = myTransform.localScale + new Vector3(kokoMuutos1.x, kokoMuutos1.y);
		kokoKohta2 = myTransform.localScale + new Vector3(kokoMuutos2.x, kokoMuutos2.y);
		// Picks the axis of the larger move, whatever its sign, for the non-linear return to check
		// against, using muutos1 even though the return heads for kohta2.
		if(Mathf.Abs(muutos1.x) <= Mathf.Abs(muutos1.y)) { vertailu1 = kohta1.y; vertailu2 = kohta2.y; xMuutosSuurempi = false; }
		else { vertailu1 = kohta1.x; vertailu2 = kohta2.x; xMuutosSuurempi = true; }
	}
	public virtual void Timer (float prosentti, string funktio)
	{ 
		pr = prosentti;
		funktioo = funktio;
		// OnTimerValmis cancels this repeat on its first run, so the check happens once, 0.05 s
		// after the call, and sends the message only if timer has passed prosentti by then.
		InvokeRepeating("OnTimerValmis", 0.05f, 0.05f);
	}
	public virtual void OnTimerValmis ()
	{ 
		if(timer > pr) gameObject.SendMessage(funktioo);
		CancelInvoke("OnTimerValmis");
	}
	public virtual void AsetaAlkuVari ()
	{ 
		// Restores the colour captured in Awake.
		if(tyyppi == Tyypit2.sprite) rend.color = alkuVari; else if(tyyppi == Tyypit2.teksti) rend2.color = alkuVari;
	}
	public virtual void AsetaVariA (float uusiVari)
	{ 
		if(tyyppi == Tyypit2.sprite) {
			float arvo = uusiVari;
			Color tulos = rend.color;
			tulos.a = arvo;
			rend.color = tulos;
		}
		else if(tyyppi == Tyypit2.teksti) {
			float arvo = uusiVari;
			Color tulos = rend2.color;
			tulos.a = arvo;
			rend2.color = tulos;
		}
	}
	public virtual void AsetaPaalla (bool uusiArvo)
	{ 
		LaskeKohdat();
		paalla = uusiArvo;
	}
	public virtual float HaeAikaLisays ()
	{
		return lisays1 + lisays2;
	}
	public virtual float HaePaikkaY ()
	{
		return myTransform.localPosition.y;
	}
	public virtual bool OnkoPaadyssa ()
	{ 
		// Exactly 1 is reached because the forward clamp caps there; it stays true through a delay
		// pause and until a return leg lowers timer.
		return timer == 1 ? true : false; 
	}
}
