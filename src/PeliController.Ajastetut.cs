/*
 * Unity coroutines that pace several steps of the controller over frames: popup windows, the
 * scroll menu, the food list, camera watching, a short film scene, coin exchange and ad prompts.
 * The yes/no flows open a window and then poll the shared YNVastaus field, waiting while it is 0.
 * The code here treats 1 as declining and any other nonzero value as accepting. The flags
 * scrollMenuLiikkuu, kameraLiikkunut and ikkunaAuki show other code when a transition is running
 * or has finished.
 */
using System;
using Boo.Lang;
using UnityEngine;
using System.Collections;

public partial class PeliController : MonoBehaviour
{

	public IEnumerator UusiPathYlenny (string ikkunanTeksti, string buttonText, bool onkoYN, Sprite uusiSprite)
	{
		// Opening waits in three stages: while room state is 3 with the camera at x -40 and the
		// room shown, then while the camera x is below -110, then while the task or rewards window
		// is active.
		while (tc.HaeNHuoneTila () == 3 && (cc.HaeKameranPaikkaX () == -40 && huoneObject.activeInHierarchy)) {
			yield return new WaitForSeconds (0.2f);
		}
		// WaitForSeconds(0) resumes on a later frame, so this loop and the next recheck their
		// condition about once per frame.
		while (cc.HaeKameranPaikkaX () < -110) {
			yield return new WaitForSeconds (0f);
		}
		while (taskGrafiikat.activeInHierarchy || RewardsLaatikko.activeInHierarchy) { // jotta ei piirry muiden ikkunoiden päälle
			yield return new WaitForSeconds (0f);
		}

		isoCollider.SetActive(true);
		ikkunaAuki = true;
		ikkuna.SetActive (true);
		ikTeksti.text = ikkunanTeksti;
		ikSprite.sprite = uusiSprite;

		if(uusiSprite == null) { // ilman spriteä isompaa tekstikenttää varten
			var uusiY = .4f;
			var paikka = ikTr.localPosition;
			paikka.y = uusiY;
			ikTr.localPosition = paikka;
		} else {
			var uusiY = 1.02266f;
			var paikka = ikTr.localPosition;
			paikka.y = uusiY;
			ikTr.localPosition = paikka;
		}

		if (!onkoYN) { // vaihtaa OK-nappiin jos ei ole YN-kysymys
			YNNapit.SetActive(false);
			continueNappi.SetActive(true);
			ikNappi.text = buttonText;
		} else {
			// Resetting the answer to 0 here makes any coroutine that polls YNVastaus wait for a
			// fresh choice instead of acting on an earlier one.
			YNVastaus = 0;
			continueNappi.SetActive(false);
			YNNapit.SetActive(true);
		}
		ikkunaLC.Kaynnista ();
	}

	public IEnumerator ScrollMenu ()
	{
		// Nothing happens while a previous toggle is still moving, when the camera x is 120 or
		// -120, or when it is at 40 with the menu hidden.
		if (!scrollMenuLiikkuu) {
			var temp = cc.HaeKameranPaikkaX ();
			if(temp != 120 && temp != -120) {
				if (temp != 40 || scrollMenuObj.activeInHierarchy) { 
					if (scrollMenuObj.activeInHierarchy) { // sammuttaa menu-näkymän
						cc2.paalla = true;
						SuljeMenuNakymat ();
						// The flag stays true across the 0.1 s wait, so a second call during
						// closing is ignored, and the menu object is switched off only after
						// menuClamp.Jatka has had that time.
						scrollMenuLiikkuu = true;
						menuClamp.Jatka ();
						yield return new WaitForSeconds (0.1f);
						scrollMenuObj.SetActive (false);
						scrollMenuLiikkuu = false;
						subGUI1.SetActive (true);
					} else { // tuo näkyville menu-näkymän
						// Opening the menu at tutorial step 12, substep 0 advances the tutorial.
						if (tutorial == 12 && subTutorial == 0)
						{
							SeuraavaVaihde ();
						}
						cc2.paalla = false;
						scrollMenuLiikkuu = true;
						scrollMenuObj.SetActive (true);
						AvaaMenuNakyma (0);
						menuClamp.Kaynnista ();
						yield return new WaitForSeconds (0.05f);
						scrollMenuLiikkuu = false;
						subGUI1.SetActive (false);
					}
				}
			}
		}
	}

	public IEnumerator KameraLiikkuu ()
	{
		// If cc never reports movement, kameraLiikkunut stays false and the loop keeps waiting.
		kameraLiikkunut = false;
		cc.AloitaPaikallaanTarkistus ();
		while (cc.OllaankoPaikallaan()) {
			yield return new WaitForSeconds (0);
		}
		kameraLiikkunut = true;
	}

	public IEnumerator ElokuvaMainos (int nro)
	{
		elokuvaKaynnissa = true;
		PlayerPrefs.SetInt("ElokuvaKayty" + nro, 1);
		// The spawn at x -160 is made first, and the camera is moved to x -120 two seconds later.
		var elokuvaPrefab = (GameObject) Instantiate(elokuva[nro].myPrefab, new Vector3(-160, 0, 0), transform.rotation);
		yield return new WaitForSeconds(2);
		var uusiX = -120f; // mihin kamera siirretään
		var paikka = GameObject.Find("Main Camera").transform.position;
		paikka.x = uusiX;
		GameObject.Find("Main Camera").transform.position = paikka;
		if (GameObject.Find("Taskvalo") != null)
			((SpriteRenderer) GameObject.Find("Taskvalo").GetComponent(typeof(SpriteRenderer))).enabled = false;

		// Only film 0 touches music: it records whether music was muted at the start and, when it
		// was not, sets track 0.
		if (nro == 0 && !musicManager.OnkoMutella()) {
			oliMutellaAlussa = false;
			musicManager.AsetaMusiikki(0);
		} else if (nro == 0 && musicManager.OnkoMutella())
			oliMutellaAlussa = true;

	}

	public IEnumerator VaihdaVCSlice (int nro)
	{
		// Both amounts come from the same index of two parallel arrays.
		var paljonSlice = vaihtoMaaratCoins [nro];
		var paljonVC = vaihtoMaaratVC [nro];
		AvaaIkkunaYN ("Change " + paljonVC + " Virtual Cards\nto " + MuotoileRaha (paljonSlice) + " coins?");
		for (;;) {
			if (YNVastaus == 0) {
				yield return new WaitForSeconds (0);
			} else {
				if (YNVastaus == 1) { 
				} else if (setelit < paljonVC) { // pyytää lisää Virtual Cardeja jos ei tarpeeksi
					StartCoroutine(HankiLisaaVC(paljonVC));
				} else { // vaihto
					setelit = setelit - paljonVC;
					slices = slices + paljonSlice;
					vcKaytetty = vcKaytetty + paljonVC;
					// Texts are refreshed with the new balances before they are saved.
					PaivitaTekstit();
					TallennaOleelliset();
				}
				break;
			}
		}
	}

	public IEnumerator NaytaRuokalista ()
	{
		if (!ruokaListaObj.activeInHierarchy) {
			ruokaListaObj.SetActive(true);
			var ruokalista = ((Satunnaisuutta) GameObject.Find("Satunnaisuutta").GetComponent(typeof(Satunnaisuutta))).HaeRuokalista();
			var ruokalistaTeksti = (TextMesh) ruokaListaObj.GetComponentInChildren(typeof(TextMesh));
			ruokalistaTeksti.text = "" + ruokalista;
			((LoopClamp) ruokaListaObj.GetComponent(typeof(LoopClamp))).Kaynnista();
		} else {
			((LoopClamp) ruokaListaObj.GetComponent(typeof(LoopClamp))).Takaisin();
			// The 0.125 s delay lets the Takaisin motion show before the list is deactivated.
			yield return new WaitForSeconds(0.125f);
			ruokaListaObj.SetActive(false);
		}
	}

	public IEnumerator VideoMainosJatka ()
	{
		TarkistaTunninKatsotut ();
		
		// When the hourly count in PlayerPrefs has reached sallitutTunninVideot, only a notice is
		// shown and no question is asked.
		if (PlayerPrefs.GetInt ("TunninKatsotutVideot", 0) >= sallitutTunninVideot) {
			AvaaIkkuna ("There's no video ad\navailable at this time :(");
			yield break;
		}

		AvaaIkkunaYN("Watch a short video\nand get 1 free Virtual Card?");
		for (;;) {
			if (YNVastaus == 0) {
				yield return new WaitForSeconds(0);
			} else {
				if (YNVastaus == 1) {}
				else {
					// nVideoTyyppi is set before VideoMainos is called: 0 here for the card offer,
					// 1 in VideoMainosTunti for skipping a rest.
					nVideoTyyppi = 0;
					VideoMainos ();
				}
				break;
			}
		}
	}

	public IEnumerator VideoMainosTunti ()
	{
		TarkistaTunninKatsotut();
		
		if (PlayerPrefs.GetInt("TunninKatsotutVideot", 0) >= sallitutTunninVideot) {
			AvaaIkkuna("There's no video ad\navailable at this time :(");
			yield break;
		}

		var nimi = tc.HaeHuoneenTyontekijanNimi ();
		AvaaIkkunaYN("Watch a short video\nand skip " + nimi + "'s rest\nfor free?");
		for (;;) {
			if (YNVastaus == 0) {
				yield return new WaitForSeconds(0);
			} else {
				if (YNVastaus == 1) { } 
				else {
					nVideoTyyppi = 1;
					VideoMainos ();
				}
				break;
			}
		}
	}

	public IEnumerator DelayIntersitial ()
	{
		LataaIntersitial ();

		// The counter drops by one each second, so a value of 30 gives about 30 seconds before the
		// next check.
		while (aikaSeurMainokseen > 0) {
			aikaSeurMainokseen--;
			yield return new WaitForSeconds (1);
		}
		while (juuriHeitetty) {
			// Random.Range with ints excludes the maximum, so each recheck waits 5 to 14 whole
			// seconds.
			yield return new WaitForSeconds (UnityEngine.Random.Range (5, 15));
		}
		NaytaIntersitialMainos ();
		ArvoUusiMainos ();
	}

}
