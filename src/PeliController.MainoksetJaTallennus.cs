/*
 * Runs PeliController's help and menu panels, video and interstitial ads, saving and game reset,
 * and the prompt coroutines for buying the first workplace, tasks and daily rewards. Most flows
 * open a yes/no window and poll the shared YNVastaus or taskVastaus field each frame until it
 * leaves 0, then branch on 1 versus any other value. Ad limits and save data live in PlayerPrefs:
 * an hourly video count with its day and hour stamps, a daily interstitial count, and 64-bit
 * values stored as Base64 text. The nested enumerators are state machines: they return false to
 * stop, call Yield to store a resume state with a wait, and the shown ones treat state 1 as
 * finished.
 */
using System;
using System.Collections;
using UnityEngine;

#pragma warning disable 219, 618, 1591

public partial class PeliController : MonoBehaviour
{
	/// <summary>
	/// Hides submenu 5, shows submenu 6 and fills its MenuInfotekstia TextMesh with the help page
	/// for nro. Values 0 to 5 each pick a page, and any other value leaves the text as it was. The
	/// &lt;color&gt; tags are TextMesh rich text that tint each heading.
	/// </summary>
	public virtual void AvaaHelp(int nro)
	{
		alaMenut[5].SetActive(false);
		alaMenut[6].SetActive(true);
		TextMesh helpti = (TextMesh)GameObject.Find("MenuInfotekstia").GetComponent(typeof(TextMesh));
		if (nro == 0)
		{
			helpti.text = "<color=#958d85>Multiplier</color>\nMultiplier-upgrade increases your\nmaximum multiplier, which affects\nevery coin value you throw." + "\n\n<color=#958d85>Mighty toss</color>\nMighty toss-uprade increases your\nchances to get the mighty toss. If you\nthrow several coins in a row, you may get\na mighty toss, where multiple\ncoins are thrown in the air." + "\n\n<color=#958d85>Coin|min-upgrades</color>\nCoin|min-upgrades boosts your passive\nincome which you receive\nwhen you're playing.";
		}
		else
		{
			if (nro == 1)
			{
				helpti.text = "You receive powerups from\nthe powerup-balloon." + "\n\n<color=#958d85>Rush hour</color>" + "\nDuring the rush hour lots of\npeople move around the streets." + "\na Big chance to get some nice loot." + "\n\n<color=#958d85>Coin cannon</color>" + "\nYou can shoot coins rapidly to the beggar\nby tapping and holding the screen." + "\n\n<color=#958d85>Payday</color>" + "\nYour workers start to work harder\nwhich brings more profit for you." + "\n\n<color=#958d85>Xp-boost</color>" + "\nWorkers get more experience\nfrom assignments than normally." + "\nAffects also for the beggar's xp.";
			}
			else
			{
				if (nro == 2)
				{
					helpti.text = "Workers have their own rooms (offices),\nwhere they can be sent to work at." + "\nThey'll get their work done even\nif you're away from this game." + "\n\nEvery worker has three unique assignments\ndepending on his/her profession," + " first\nunlocked once you hire the worker." + "\nYou can unlock the second assignment\nwhen the worker reaches level 3" + "\nand the last assignment at level 8." + "\n\nLevelling up worker also gives\n+5% increase of the profit they make." + "\n\nThere are two ways to train your workers:" + "\n1. Working the assignments (slow)" + "\n2. Studying at library (fast but expensive)";
				}
				else
				{
					if (nro == 3)
					{
						helpti.text = "Sometimes workers get tired and\nthey need some time to recover." + "\n\nWorker's endurance has a huge effect\non this; when lazy workers need rest\n" + "really often, tireless workers\nnever get tired." + "\n\nWorker endurance affects the money they\nmake and the time spent on every\nassignment." + " High endurance workers are\nhappier to come back to work,\nthey'll run to the office." + "\nNevertheless workers with higher\nendurance take more time to train." + "\n\nAt worker level 10 there's\nan endurance-upgrade available.";
					}
					else
					{
						if (nro == 4)
						{
							helpti.text = "<color=#958d85>Beggar's place</color>\nGo to beggar's place to start\nbegging money." + " There you can also throw\ncoins to the beggar and visit the shop." + "\n\n<color=#958d85>Working-view</color>" + "\nYou can expand your business in\nthe work-view by buying new rooms\nand floors." + " You can also hire\nand manage your workers." + "\n\n<color=#958d85>Library</color>" + "\nYou can train your workers in the library." + "\n\n<color=#958d85>Clothes-store</color>" + "\nNavigate to the clothes-store from\nmain menu." + " You can buy new clothes in\nthe clothes-store." + " You can also wear\nclothes you already have.";
						}
						else
						{
							if (nro == 5)
							{
								helpti.text = "Play every day to receive a daily reward." + "\n\nPlay up to 6 days in a row\nto receive even better rewards.";
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Toggles the panel. When it is inactive, this activates it, fills its child TextMesh from
	/// Satunnaisuutta.HaeRuokalista and starts its LoopClamp. When it is active, this runs the
	/// LoopClamp back and then deactivates it.
	/// </summary>
	public virtual IEnumerator AvaaRuokalista()
	{
		if (!ruokaListaObj.activeInHierarchy)
		{
			ruokaListaObj.SetActive(true);
			string ruokalista = ((Satunnaisuutta)GameObject.Find("Satunnaisuutta").GetComponent(typeof(Satunnaisuutta))).HaeRuokalista();
			TextMesh ruokaListaTeksti = (TextMesh)ruokaListaObj.GetComponentInChildren(typeof(TextMesh));
			ruokaListaTeksti.text = string.Empty + ruokalista;
			((LoopClamp)ruokaListaObj.GetComponent(typeof(LoopClamp))).Kaynnista();
			yield break;
		}
		else
		{
			((LoopClamp)ruokaListaObj.GetComponent(typeof(LoopClamp))).Takaisin();
			// The 0.125 s wait lets Takaisin play before SetActive(false); without it the panel
			// would vanish at once.
			yield return new WaitForSeconds(0.125f);
			ruokaListaObj.SetActive(false);
		}
	}

	/// <summary>
	/// Toggles the top-workers panel and swaps it with subGUI1. cc.tila is 0 while the panel is
	/// open and goes back to 1 when it closes.
	/// </summary>
	public virtual void AvaaTopWorkers()
	{
		if (topWorkerObj.activeInHierarchy)
		{
			topWorkerObj.SetActive(false);
			subGUI1.SetActive(true);
			cc.tila = 1;
		}
		else
		{
			topWorkerObj.SetActive(true);
			subGUI1.SetActive(false);
			cc.tila = 0;
			float camY = cc.HaeKameranPaikkaY();
			Vector3 topsPos = topWorkerObj.transform.position;
			// Places the panel 3 units below the camera's current Y, so it opens in view wherever
			// the camera has scrolled; a camera Y of 12 puts it at 9.
			topsPos.y = camY - 3;
			topWorkerObj.transform.position = topsPos;
			// tc.PaivitaTopWorkers runs on every opening, not just the first.
			tc.PaivitaTopWorkers();
		}
	}

	public virtual void VideoMainos()
	{
		// SendMessage reaches every component on this GameObject that has NaytaVideoMainos.
		// VideoMainosLopussa picks the reward from nVideoTyyppi, so that field must be set before
		// this call.
		SendMessage("NaytaVideoMainos");
	}

	/// <summary>
	/// Offers one Virtual Card for a video. The hourly cap is checked first. A YNVastaus of 0 means
	/// no answer yet, 1 cancels, and any other value sets nVideoTyyppi to 0 and starts the ad.
	/// </summary>
	public virtual IEnumerator VideoMainosLuottokorttiin()
	{
		TarkistaTunninKatsotut();
		if (PlayerPrefs.GetInt("TunninKatsotutVideot") >= sallitutTunninVideot)
		{
			AvaaIkkuna("There's no video ad\navailable at this time :(");
			yield break;
		}
		AvaaIkkunaYN("Watch a short video\nand get 1 free Virtual Card?");
		while (YNVastaus == 0)
		{
			// WaitForSeconds(0) resumes on a following frame, so the loop polls the answer without
			// blocking.
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1)
		{
			yield break;
		}
		nVideoTyyppi = 0;
		VideoMainos();
	}

	/// <summary>
	/// Same flow as VideoMainosLuottokorttiin, but it names the worker from
	/// tc.HaeHuoneenTyontekijanNimi and sets nVideoTyyppi to 1. VideoMainosLopussa turns that into
	/// tc.SkippaaLepo.
	/// </summary>
	public virtual IEnumerator VideoMainosLepoon()
	{
		TarkistaTunninKatsotut();
		if (PlayerPrefs.GetInt("TunninKatsotutVideot") >= sallitutTunninVideot)
		{
			AvaaIkkuna("There's no video ad\navailable at this time :(");
			yield break;
		}
		string tyoNimi = tc.HaeHuoneenTyontekijanNimi();
		AvaaIkkunaYN("Watch a short video\nand skip " + tyoNimi + "'s rest\nfor free?");
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1)
		{
			yield break;
		}
		nVideoTyyppi = 1;
		VideoMainos();
	}

	/// <summary>
	/// Pays the reward chosen by nVideoTyyppi only when onnistui is true. A failed view changes
	/// nothing, not even the hourly count.
	/// </summary>
	public virtual void VideoMainosLopussa(bool onnistui)
	{
		if (onnistui)
		{
			if (nVideoTyyppi == 0)
			{
				AvaaIkkuna("Thanks for watching,\nYou earned a free virtual card!");
				LisaaSeteli(1);
			}
			else
			{
				if (nVideoTyyppi == 1)
				{
					AvaaIkkuna("Thanks for watching,\n" + tc.HaeHuoneenTyontekijanNimi() + " is now fully rested!");
					tc.SkippaaLepo();
				}
			}
			// Counts the view toward the hourly cap and clears the video icon on view 2 until
			// VideoSaatavilla reports a new ad.
			PlayerPrefs.SetInt("TunninKatsotutVideot", PlayerPrefs.GetInt("TunninKatsotutVideot") + 1);
			videoSaatavilla = false;
			PaivitaVideoSprite(2);
		}
	}

	public virtual void VideoMainosEpaonnistui()
	{
		AvaaIkkuna("There's no video ad\navailable at this time :(");
	}

	/// <summary>
	/// Clears the hourly video count when the clock hour is later than the stored hour or the day
	/// of year differs. The stamps are written only while the count is 0, so they mark the hour a
	/// window started. Views at 14:20 and 14:50 share one count, and the first call at 15:05 clears
	/// it.
	/// </summary>
	public virtual void TarkistaTunninKatsotut()
	{
		int paiva = DateTime.Now.DayOfYear;
		int t = DateTime.Now.Hour;
		if (t > PlayerPrefs.GetInt("ViimeTunti") || paiva != PlayerPrefs.GetInt("ViimePaiva"))
		{
			PlayerPrefs.SetInt("TunninKatsotutVideot", 0);
		}
		if (PlayerPrefs.GetInt("TunninKatsotutVideot") == 0)
		{
			PlayerPrefs.SetInt("ViimePaiva", paiva);
			PlayerPrefs.SetInt("ViimeTunti", t);
		}
	}

	/// <summary>
	/// Stores the ad's availability, but forces it false once TunninKatsotutVideot reaches
	/// sallitutTunninVideot. Then it updates the icons of views 0 and 2.
	/// </summary>
	public virtual void VideoSaatavilla(bool saatavilla)
	{
		videoSaatavilla = saatavilla;
		if (PlayerPrefs.GetInt("TunninKatsotutVideot") >= sallitutTunninVideot)
		{
			videoSaatavilla = false;
		}
		PaivitaVideoSprite(0);
		PaivitaVideoSprite(2);
	}

	public virtual void PaivitaVideoSprite(int nakyma)
	{
		// Returns when that view's icon object is not in the scene, so callers can update both
		// views whichever one is loaded.
		if (GameObject.Find("Menu_OnkoVideoita" + nakyma) == null)
		{
			return;
		}
		// rndSpritet[3] is the icon while an ad is available; a null sprite leaves the icon blank.
		if (videoSaatavilla)
		{
			((SpriteRenderer)GameObject.Find("Menu_OnkoVideoita" + nakyma).GetComponent(typeof(SpriteRenderer))).sprite = rndSpritet[3];
		}
		else
		{
			((SpriteRenderer)GameObject.Find("Menu_OnkoVideoita" + nakyma).GetComponent(typeof(SpriteRenderer))).sprite = null;
		}
	}

	/// <summary>
	/// Picks the delay in seconds before the next interstitial. Random.Range with ints excludes the
	/// maximum, so the first two ads of a day come after 90–599 s and later ones after 300–899 s.
	/// </summary>
	public virtual void ArvoUusiMainos()
	{
		int mainoksiaPaivass = PlayerPrefs.GetInt("PaivanIntersitial");
		if (mainoksiaPaivass < 2)
		{
			aikaSeurMainokseen = UnityEngine.Random.Range(90, 600);
		}
		else
		{
			aikaSeurMainokseen = UnityEngine.Random.Range(300, 900);
		}
		// Each cycle starts a new AloitaMainosOdottelu, which calls back here after showing its
		// ad, so the cycle repeats.
		StartCoroutine_Auto(AloitaMainosOdottelu());
	}

	/// <summary>
	/// Preloads the interstitial and counts aikaSeurMainokseen down once per second. It then waits
	/// while juuriHeitetty is set, checking again every 5 to 14 s, so the ad waits out a recent
	/// throw.
	/// </summary>
	public virtual IEnumerator AloitaMainosOdottelu()
	{
		LataaIntersitial();
		while (aikaSeurMainokseen > 0)
		{
			aikaSeurMainokseen--;
			yield return new WaitForSeconds(1);
		}
		while (juuriHeitetty)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(5, 15));
		}
		NaytaIntersitialMainos();
		ArvoUusiMainos();
	}

	public virtual void NaytaIntersitialMainos()
	{
		// Counts the shown ad in PaivanIntersitial, which ArvoUusiMainos reads to switch to the
		// longer delay range after two ads.
		PlayerPrefs.SetInt("PaivanIntersitial", PlayerPrefs.GetInt("PaivanIntersitial") + 1);
		GameObject.Find("Mainokset").SendMessage("ShowAdMobIntersitial");
	}

	public virtual void LataaIntersitial()
	{
		// Both ad calls go by SendMessage to the Mainokset object, so that object must be in the
		// scene.
		GameObject.Find("Mainokset").SendMessage("LoadAdMobIntersitial");
	}

	/// <summary>
	/// Adds lisays to rahaaKaytetty unless the magnitude of the sum passes 2,000,000,000, in which
	/// case the total is set to that cap. For example, 1,999,999,950 plus 99 gives 2,000,000,049,
	/// so the value becomes 2,000,000,000.
	/// </summary>
	public virtual void LisaaRahaaKaytetty(int lisays)
	{
		if (Mathf.Abs(rahaaKaytetty + lisays) > 2000000000)
		{
			rahaaKaytetty = 2000000000;
		}
		else
		{
			rahaaKaytetty += lisays;
		}
	}

	/// <summary>
	/// Stores a long, which PlayerPrefs has no setter for, as the Base64 text of its 8 BitConverter
	/// bytes (12 characters). The bytes follow the machine's byte order, and Hae64Tietoa reverses
	/// the steps.
	/// </summary>
	public virtual void Tallenna64Tietoa(string tallennusnimi, long tieto)
	{
		byte[] bytes = BitConverter.GetBytes(tieto);
		PlayerPrefs.SetString(tallennusnimi, Convert.ToBase64String(bytes));
	}

	/// <summary>
	/// Expects a key written by Tallenna64Tietoa, since ToInt64 needs at least 8 decoded bytes.
	/// </summary>
	public virtual long Hae64Tietoa(string tallennusnimi)
	{
		byte[] bytes = Convert.FromBase64String(PlayerPrefs.GetString(tallennusnimi));
		return BitConverter.ToInt64(bytes, 0);
	}

	/// <summary>
	/// Asks twice and stops on an answer of 1 to either question. Only two confirmations lead to
	/// deleting every PlayerPrefs key.
	/// </summary>
	public virtual IEnumerator ResetGame()
	{
		AvaaIkkunaYN("Reset Game?");
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1)
		{
			yield break;
		}
		AvaaIkkunaYN("Are you\nreally sure?");
		while (YNVastaus == 0)
		{
			yield return new WaitForSeconds(0);
		}
		if (YNVastaus == 1)
		{
			yield break;
		}
		PlayerPrefs.DeleteAll();
		// Save writes the emptied prefs to disk before the scene change.
		PlayerPrefs.Save();
		ResetGameSuoraan();
	}

	public virtual void ResetGameSuoraan()
	{
		// Reaches PoistaKaikkiTiedot on this GameObject by SendMessage, so any other component
		// here with a method of that name runs too.
		SendMessage("PoistaKaikkiTiedot");
	}

	// The reset scene holds only ResetScript: the values in memory go with this scene, so the
	// emptied save stays empty, and the game ends.
	public virtual void PoistaKaikkiTiedot()
	{
		Application.LoadLevel("reset");
	}

	/// <summary>
	/// Going to the background stamps PoistumisAika with the current ticks, saves the game and
	/// flushes PlayerPrefs. Returning calls AsetaJatketaankoPelia and then TarkistaPaiva.
	/// </summary>
	public virtual void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			// The stamp is written before TallennaTiedot and Save, so it lands in the same flush.
			Tallenna64Tietoa("PoistumisAika", DateTime.Now.Ticks);
			TallennaTiedot();
			PlayerPrefs.Save();
		}
		else
		{
			AsetaJatketaankoPelia();
			TarkistaPaiva();
		}
	}

	/// <summary>
	/// Quitting saves the same way as pausing, so the exit time is stored by either path.
	/// </summary>
	public virtual void OnApplicationQuit()
	{
		Tallenna64Tietoa("PoistumisAika", DateTime.Now.Ticks);
		TallennaTiedot();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Sets up the two powerup upgrades, passing each its index, a label and a number.
	/// </summary>
	public virtual void KauppaAlustus()
	{
		powerupUpgrades[0].Alusta(0, "+50% duration", 1000);
		powerupUpgrades[1].Alusta(1, "+25% duration", 2500);
	}

	/// <summary>
	/// Both getters read iKerjalainen.myTransform, so iKerjalainen must be set up first.
	/// </summary>
	public virtual float HaeKerjalaisenX()
	{
		return iKerjalainen.myTransform.position.x;
	}

	public virtual float HaeKerjalaisenY()
	{
		return iKerjalainen.myTransform.position.y;
	}

	/// <summary>
	/// Sets kuvaKulmat to its two names.
	/// </summary>
	public virtual void Main()
	{
		kuvaKulmat = new[] { "tyo", "main" };
	}

	/// <summary>
	/// Each enumeration builds a fresh BuyWorkplaceEnumerator tied to the same controller.
	/// </summary>
	[Serializable]
	internal sealed class BuyWorkplaceGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal PeliController peli;

		public BuyWorkplaceGenerator(PeliController self_)
		{
			peli = self_;
		}

		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new BuyWorkplaceEnumerator(peli);
		}

		[Serializable]
		internal sealed class BuyWorkplaceEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal PeliController peli;

			public BuyWorkplaceEnumerator(PeliController self_)
			{
				peli = self_;
			}

			/// <summary>
			/// State 0 opens the yes/no window, state 2 resumes the poll, and state 1 is finished.
			/// An answer of 0 waits another frame and 1 ends without buying. Any other value buys
			/// if slices holds at least 99; otherwise it shows the not-enough-coins message.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						break;
					default:
						peli.AvaaIkkunaYN("Found Change Inc\nfor 99 coins?");
						break;
				}
				if (peli.YNVastaus == 0)
				{
					return Yield(2, new WaitForSeconds(0));
				}
				if (peli.YNVastaus != 1)
				{
					if (peli.slices >= 99)
					{
						// The price leaves slices and is also counted through LisaaRahaaKaytetty,
						// so both totals move together.
						peli.slices -= 99;
						peli.LisaaRahaaKaytetty(99);
						peli.PaivitaTekstit();
						((OnMouse)GameObject.Find("perustayritys").GetComponent(typeof(OnMouse))).StopCoroutine("Vilkuta");
						GameObject.Find("TyopaikkaMyytavana").SetActive(false);
						peli.SeuraavaVaihde();
					}
					else
					{
						peli.AvaaIkkuna("You don't have\nenough Coins\nto do that.");
					}
					// YieldDefault(1) marks the machine finished, so later MoveNext calls return
					// false.
					YieldDefault(1);
				}
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class ViewTaskGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal PeliController peli;

		public ViewTaskGenerator(PeliController self_)
		{
			peli = self_;
		}

		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new ViewTaskEnumerator(peli);
		}

		[Serializable]
		internal sealed class ViewTaskEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal PeliController peli;

			public ViewTaskEnumerator(PeliController self_)
			{
				peli = self_;
			}

			/// <summary>
			/// taskVastaus is reset to 0 on entry so that an answer from an earlier prompt can't
			/// end this one. An answer of 1 hides the task view and calls TaskEpaonnistui; any
			/// other nonzero answer only hides it.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						break;
					default:
						// Invoke runs VaihdaTaskMalliAjastuksella 0.01 s later, after
						// taskGrafiikat is active.
						peli.Invoke("VaihdaTaskMalliAjastuksella", 0.01f);
						peli.taskGrafiikat.SetActive(true);
						peli.taskVastaus = 0;
						break;
				}
				if (peli.taskVastaus == 0)
				{
					return Yield(2, new WaitForSeconds(0));
				}
				if (peli.taskVastaus == 1)
				{
					peli.taskGrafiikat.SetActive(false);
					peli.taskMalli.SetActive(false);
					peli.taskTeksti.text = string.Empty;
					peli.TaskEpaonnistui();
				}
				else
				{
					peli.taskGrafiikat.SetActive(false);
					peli.taskMalli.SetActive(false);
					peli.taskTeksti.text = string.Empty;
					YieldDefault(1);
				}
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class StartTaskPromptGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal PeliController peli;

		public StartTaskPromptGenerator(PeliController self_)
		{
			peli = self_;
		}

		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new StartTaskPromptEnumerator(peli);
		}

		[Serializable]
		internal sealed class StartTaskPromptEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal PeliController peli;

			public StartTaskPromptEnumerator(PeliController self_)
			{
				peli = self_;
			}

			/// <summary>
			/// Same wait as ViewTask. An answer of 1 declines: every task object is hidden and
			/// ArvoTask is invoked again after a random 30–840 s. Any other answer accepts
			/// arvottuTask as nTask with 0 points and shows the meter at length 0.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						break;
					default:
						peli.Invoke("VaihdaTaskMalliAjastuksella", 0.01f);
						peli.taskGrafiikat.SetActive(true);
						peli.taskVastaus = 0;
						break;
				}
				if (peli.taskVastaus == 0)
				{
					return Yield(2, new WaitForSeconds(0));
				}
				if (peli.taskVastaus == 1)
				{
					peli.taskMalli.SetActive(false);
					peli.taskTeksti.text = string.Empty;
					peli.taskMittariObj.SetActive(false);
					peli.taskGrafiikat.SetActive(false);
					peli.taskObj.SetActive(false);
					peli.Invoke("ArvoTask", UnityEngine.Random.Range(30f, 840f));
				}
				else
				{
					peli.taskMalli.SetActive(false);
					peli.taskGrafiikat.SetActive(false);
					peli.taskTeksti.text = string.Empty;
					peli.taskMittariObj.SetActive(true);
					peli.taskSprite.sprite = peli.rndSpritet[5];
					peli.nTask = peli.arvottuTask;
					peli.nTaskPisteet = 0;
					// The baseline is money spent plus current slices at the start, so later
					// progress can be measured against this sum.
					peli.edellisetTaskPisteet = peli.rahaaKaytetty + peli.slices;
					peli.taskMittari.AsetaPituus(0);
					YieldDefault(1);
				}
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class OpenDailyRewardsGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal int paivatPutkeen;

		internal PeliController peli;

		/// <summary>
		/// Keeps the streak length passed in; each enumeration copies it into a new
		/// OpenDailyRewardsEnumerator.
		/// </summary>
		public OpenDailyRewardsGenerator(int paivatPutkeen, PeliController self_)
		{
			this.paivatPutkeen = paivatPutkeen;
			peli = self_;
		}

		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new OpenDailyRewardsEnumerator(paivatPutkeen, peli);
		}

		[Serializable]
		internal sealed class OpenDailyRewardsEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal int i;

			internal LoopClamp palkinto;

			internal SpriteAnimaatio boksi;

			internal Transform boksinPaikka;

			internal LoopClamp rewardsTeksti;

			internal float boksinX;

			internal Vector3 nuolenPaikka;

			internal int paivatPutkeen;

			internal PeliController peli;

			public OpenDailyRewardsEnumerator(int paivatPutkeen, PeliController self_)
			{
				this.paivatPutkeen = paivatPutkeen;
				peli = self_;
			}

			/// <summary>
			/// Waits a frame at a time in state 2 until no other window is open, then claims
			/// ikkunaAuki and shows the reward box. After 0.5 s, state 3 sets saaPainaaReward, so a
			/// press can't claim the reward before the box has been shown.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						break;
					case 3:
						peli.saaPainaaReward = true;
						YieldDefault(1);
						return false;
					default:
						peli.paiviaPelattuPutkeen = paivatPutkeen;
						peli.saaPainaaReward = false;
						break;
				}
				if (peli.ikkunaAuki)
				{
					return Yield(2, new WaitForSeconds(0));
				}
				peli.ikkunaAuki = true;
				peli.RewardsLaatikko.SetActive(true);
				// Streaks over 5 fold into 1–5 for the six boxes rewardboksi0–5. A streak of 7
				// gives 7 % 5 = 2, and 10 gives 0, which is replaced by 5. Values up to 5 are kept
				// as they are.
				if (peli.paiviaPelattuPutkeen > 5)
				{
					if (peli.paiviaPelattuPutkeen % 5 == 0)
					{
						peli.paiviaPelattuPutkeen = 5;
					}
					else
					{
						peli.paiviaPelattuPutkeen = peli.paiviaPelattuPutkeen % 5;
					}
				}
				// Sets the boxes of earlier days to sprite 1. The box numbered by the streak is
				// today's, gets the arrow and is labelled Day streak+1.
				for (i = 0; i < peli.paiviaPelattuPutkeen; i++)
				{
					palkinto = (LoopClamp)GameObject.Find("palkinto" + i).GetComponent(typeof(LoopClamp));
					palkinto.AsetaVariA(0);
					boksi = (SpriteAnimaatio)GameObject.Find("rewardboksi" + i).GetComponent(typeof(SpriteAnimaatio));
					boksi.AsetaSprite(1);
				}
				boksinPaikka = (Transform)GameObject.Find("rewardboksi" + peli.paiviaPelattuPutkeen).GetComponent(typeof(Transform));
				boksinX = boksinPaikka.position.x;
				nuolenPaikka = ((Transform)GameObject.Find("rewardsnuoli").GetComponent(typeof(Transform))).position;
				nuolenPaikka.x = boksinX;
				((Transform)GameObject.Find("rewardsnuoli").GetComponent(typeof(Transform))).position = nuolenPaikka;
				((TextMesh)GameObject.Find("RewardsNPaiva").GetComponent(typeof(TextMesh))).text = "Day " + (peli.paiviaPelattuPutkeen + 1);
				rewardsTeksti = (LoopClamp)GameObject.Find("dailyrewardsteksti").GetComponent(typeof(LoopClamp));
				rewardsTeksti.Kaynnista();
				return Yield(3, new WaitForSeconds(0.5f));
			}
		}
	}

	[Serializable]
	internal sealed class DailyRewardsGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal PeliController peli;

		public DailyRewardsGenerator(PeliController self_)
		{
			peli = self_;
		}

		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new DailyRewardsEnumerator(peli);
		}

		[Serializable]
		internal sealed class DailyRewardsEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal LoopClamp rewardsTeksti;

			internal GameObject palkintoObj;

			internal LoopClamp palkinto;

			internal int[] kolikkoPalkinnot;

			internal int[] korttiPalkinnot;

			internal int kolikot;

			internal int kortit;

			internal bool arpa;

			internal int paiva;

			internal int valinta;

			internal Sprite palkintoSprite;

			internal SpriteAnimaatio boksi;

			internal PeliController peli;

			public DailyRewardsEnumerator(PeliController self_)
			{
				peli = self_;
			}

			/// <summary>
			/// Runs once per press. If saaPainaaReward is false it ends at once; otherwise it
			/// clears the flag so a second press can't claim again, pays by streak day and shows a
			/// message. State 2, after 0.8 s, sets today's box to sprite 1. State 3, 0.6 s later,
			/// closes the box, frees ikkunaAuki and calls LataaArpa if a scratch card was won.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						boksi = (SpriteAnimaatio)GameObject.Find("rewardboksi" + peli.paiviaPelattuPutkeen).GetComponent(typeof(SpriteAnimaatio));
						boksi.AsetaSprite(1);
						return Yield(3, new WaitForSeconds(0.6f));
					case 3:
						peli.RewardsLaatikko.SetActive(false);
						peli.ikkunaAuki = false;
						if (arpa)
						{
							peli.LataaArpa();
						}
						YieldDefault(1);
						return false;
				}
				if (!peli.saaPainaaReward)
				{
					return false;
				}
				peli.saaPainaaReward = false;
				rewardsTeksti = (LoopClamp)GameObject.Find("dailyrewardsteksti").GetComponent(typeof(LoopClamp));
				rewardsTeksti.Pysayta();
				rewardsTeksti.AsetaVariA(0);
				palkintoObj = GameObject.Find("palkinto" + peli.paiviaPelattuPutkeen);
				palkinto = (LoopClamp)palkintoObj.GetComponent(typeof(LoopClamp));
				palkinto.Kaynnista();
				peli.SoitaAani(5);
				kolikkoPalkinnot = new[] { 2000, 5000, 7500, 10000, 15000, 25000 };
				korttiPalkinnot = new[] { 1, 2, 3, 5, 7, 8, 9, 10 };
				kolikot = default(int);
				kortit = default(int);
				arpa = default(bool);
				paiva = peli.paiviaPelattuPutkeen;
				// Int Random.Range excludes its maximum. Day 0 gives 2000 coins, day 1 a scratch
				// card, day 2 2000, 5000 or 7500 coins, day 3 1 or 2 cards, and day 4 2000–10000
				// coins plus 1 card.
				if (paiva == 0)
				{
					kolikot = 2000;
					peli.LisaaSiivu(kolikot, Vector3.zero, 4);
				}
				else if (paiva == 1)
				{
					arpa = true;
					peli.rewardArpa = true;
				}
				else if (paiva == 2)
				{
					kolikot = kolikkoPalkinnot[UnityEngine.Random.Range(0, 3)];
					peli.LisaaSiivu(kolikot, Vector3.zero, 4);
				}
				else if (paiva == 3)
				{
					kortit = korttiPalkinnot[UnityEngine.Random.Range(0, 2)];
					peli.LisaaSeteli(kortit);
				}
				else if (paiva == 4)
				{
					kolikot = kolikkoPalkinnot[UnityEngine.Random.Range(0, 4)];
					kortit = 1;
					peli.LisaaSiivu(kolikot, Vector3.zero, 4);
					peli.LisaaSeteli(kortit);
				}
				else if (paiva == 5)
				{
					// valinta 0 gives 7500–25000 coins, 1 gives 3, 5, 7 or 8 cards, and 2 gives
					// 5000–10000 coins plus 1–3 cards.
					valinta = UnityEngine.Random.Range(0, 3);
					if (valinta == 0)
					{
						kolikot = kolikkoPalkinnot[UnityEngine.Random.Range(2, kolikkoPalkinnot.Length)];
						peli.LisaaSiivu(kolikot, Vector3.zero, 4);
					}
					else if (valinta == 1)
					{
						kortit = korttiPalkinnot[UnityEngine.Random.Range(2, 6)];
						peli.LisaaSeteli(kortit);
					}
					else
					{
						kolikot = kolikkoPalkinnot[UnityEngine.Random.Range(1, 4)];
						kortit = korttiPalkinnot[UnityEngine.Random.Range(0, 3)];
						peli.LisaaSiivu(kolikot, Vector3.zero, 4);
						peli.LisaaSeteli(kortit);
					}
				}
				palkintoSprite = ((SpriteRenderer)palkintoObj.GetComponent(typeof(SpriteRenderer))).sprite;
				// The message branch follows what was paid. The scratch-card day reaches only the
				// last branch, since it pays no coins or cards.
				if (kolikot > 0 && kortit == 0 && !arpa)
				{
					peli.AvaaIkkuna("Congratulations,\nyou received " + peli.MuotoileRaha(kolikot) + " coins!", palkintoSprite);
				}
				else if (kolikot == 0 && kortit > 0 && !arpa)
				{
					peli.AvaaIkkuna("Congratulations,\nyou received " + kortit + " Virtual Cards!", palkintoSprite);
				}
				else if (kolikot > 0 && kortit > 0)
				{
					peli.AvaaIkkuna("Congratulations,\nyou received " + peli.MuotoileRaha(kolikot) + " coins\nand " + kortit + " Virtual Cards!", palkintoSprite);
				}
				else if (arpa)
				{
					peli.AvaaIkkuna("Congratulations,\nyou received\na free Scratch Card!");
				}
				return Yield(2, new WaitForSeconds(0.8f));
			}
		}
	}

	[Serializable]
	internal sealed partial class MultiplierTimerGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal PeliController peli;

		public MultiplierTimerGenerator(PeliController self_)
		{
			peli = self_;
		}

		/// <summary>
		/// Each enumeration builds a new MultiplierTimerEnumerator bound to the same controller.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new MultiplierTimerEnumerator(peli);
		}
	}
}
