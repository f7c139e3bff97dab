/*
 * Routes clicks on scene objects to the shared PeliController, picking the action by the
 * GameObject's name on press or release. After the action it may play a click sound, darken the
 * sprite while it is held, and flip a two-state sprite. Awake must run first: it finds the
 * controller, caches the name, captures the SpriteRenderer and its starting color, and restores
 * any saved toggle state from PlayerPrefs. OnMouseDown darkens the sprite and OnMouseUp restores
 * it, both using the color captured in Awake. Vilkuta is a coroutine that blinks the sprite by
 * lowering its alpha.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OnMouse : MonoBehaviour
{
	/// <summary>
	/// Cached GameObject name that most branches of the press and release handlers compare against.
	/// </summary>
	private string nimi;

	/// <summary>
	/// Sprite color as it was in Awake; restored on release and between blink steps.
	/// </summary>
	private Color alkuVari;

	/// <summary>
	/// Fetched only when animTila is not eiAnim or vaihtoSpritet has two entries; otherwise it
	/// stays null.
	/// </summary>
	private SpriteRenderer sRend;

	private PeliController pc;

	/// <summary>
	/// PlayerPrefs key for the toggle index; when empty, the new index is not written on release.
	/// </summary>
	public string tallennusNimi;

	/// <summary>
	/// Toggle index stored the first time the key is missing, so it must be 0 or 1 to index
	/// vaihtoSpritet.
	/// </summary>
	public int vakiotila;

	/// <summary>
	/// Selects the click sound: 1, 2 and 3 call SoitaAani with 3, 4 and 9; any other value plays
	/// nothing.
	/// </summary>
	public int buttonAani = 1;

	/// <summary>
	/// Chooses whether the click sound plays in OnMouseDown or in OnMouseUp.
	/// </summary>
	public aaniTilat aaniTila;

	/// <summary>
	/// tummennus and tummennus2 darken the sprite while pressed; eiAnim leaves its color alone.
	/// </summary>
	public animTilat animTila;

	/// <summary>
	/// Exactly two sprites turn the object into a toggle; any other length turns toggling off.
	/// </summary>
	public Sprite[] vaihtoSpritet;

	/// <summary>
	/// Current toggle index, 0 or 1; -1 means the object is not a toggle, and OnMouseUp returns
	/// before the sprite swap.
	/// </summary>
	private int spriteInd = -1;

	public void Awake()
	{
		// GameObject.Find searches by name, so an active object named PeliController must exist
		// when this Awake runs.
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		nimi = base.gameObject.name;
		if (animTila != animTilat.eiAnim)
		{
			sRend = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
			alkuVari = sRend.color;
		}
		// Toggle setup: the stored index picks which sprite shows at load.
		if (vaihtoSpritet.Length == 2)
		{
			// The renderer was not fetched above for eiAnim, so it is fetched here for the sprite
			// swap.
			if (animTila == animTilat.eiAnim)
			{
				sRend = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
			}
			// On the first run with a key, vakiotila is saved as the default; on later runs the
			// saved index is read.
			if (!PlayerPrefs.HasKey(tallennusNimi) && tallennusNimi != string.Empty)
			{
				spriteInd = vakiotila;
				PlayerPrefs.SetInt(tallennusNimi, spriteInd);
			}
			else
			{
				spriteInd = PlayerPrefs.GetInt(tallennusNimi);
			}
			sRend.sprite = vaihtoSpritet[spriteInd];
		}
	}

	/// <summary>
	/// Fires on press and runs at most one name-matched action, then the press sound and the
	/// darkening.
	/// </summary>
	public void OnMouseDown()
	{
		if (nimi == "powerup")
		{
			pc.PowerUp();
		}
		else if (nimi == "Huonevalo")
		{
			pc.HuonevaloPainettu();
		}
		else if (nimi == "Taskvalo")
		{
			pc.TaskObjPainettu();
		}
		else if (nimi == "KauppaNakyma0")
		{
			pc.AvaaKauppaNakyma(0);
		}
		else if (nimi == "KauppaNakyma1")
		{
			pc.AvaaKauppaNakyma(1);
		}
		else if (nimi == "KauppaNakyma2")
		{
			pc.AvaaKauppaNakyma(2);
		}
		else if (nimi == "KauppaNakyma3")
		{
			pc.AvaaKauppaNakyma(3);
		}
		else if (nimi == "arpa")
		{
			pc.LataaArpa();
		}
		else if (nimi == "TyoNappi")
		{
			pc.SiirraKamera("Tyot");
		}
		else if (nimi == "KirjastoNappi")
		{
			pc.SiirraKamera("Kirjasto");
		}
		else if (nimi == "Koulutustarkastelu")
		{
			pc.AvaaKirjastoObjektitJosVoiKirjastossa();
		}
		else if (nimi == "HeittoKolikko(Clone)")
		{
			// SendMessage calls KolikkoKeratty on every component of this GameObject that defines
			// it.
			SendMessage("KolikkoKeratty");
		}
		else if (nimi == "Huone_Lukittu_Buy")
		{
			// The coroutine is started on this component, so it stops if this object is
			// deactivated or destroyed.
			StartCoroutine(pc.OstaHuone());
		}
		else if (name == "upgradeTyopaikkaa" || name == "tyopaikanylapaa")
		{
			StartCoroutine(pc.AloitaLiikutaankoTarkistus());
		}
		else if (nimi == "Vaate+")
		{
			pc.VaihdaVaate(1);
		}
		else if (nimi == "Vaate-")
		{
			pc.VaihdaVaate(-1);
		}
		else if (nimi == "paitaV")
		{
			pc.VaihdaVaatekappaleValinta("paita");
		}
		else if (nimi == "housuV")
		{
			pc.VaihdaVaatekappaleValinta("housut");
		}
		else if (nimi == "kenkaV")
		{
			pc.VaihdaVaatekappaleValinta("kengat");
		}
		else if (nimi == "hattuV")
		{
			pc.VaihdaVaatekappaleValinta("hattu");
		}
		else if (nimi == "lasiV")
		{
			pc.VaihdaVaatekappaleValinta("lasit");
		}
		else if (nimi == "partaV")
		{
			pc.VaihdaVaatekappaleValinta("parta");
		}
		else if (nimi == "PongStranger")
		{
			StartCoroutine(pc.LataaPong());
		}
		else if (nimi == "ylaPalkkiCoinsTarkastelu")
		{
			pc.AvaaKokonaanNakyma(4);
		}
		else if (nimi == "ylaPalkkiVCTarkastelu")
		{
			pc.AvaaKokonaanNakyma(2);
		}
		else if (nimi == "ylaPalkkiLevelTarkastelu")
		{
			pc.LevelTarkastelu();
		}
		// The same sound mapping appears in OnMouseUp; aaniTila decides which handler plays it, so
		// each click sounds once.
		if (aaniTila == aaniTilat.aaniMouseDown)
		{
			if (buttonAani == 1)
			{
				pc.SoitaAani(3);
			}
			else if (buttonAani == 2)
			{
				pc.SoitaAani(4);
			}
			else if (buttonAani == 3)
			{
				pc.SoitaAani(9);
			}
		}
		if (animTila == animTilat.tummennus)
		{
			// Greys the sprite and lowers its alpha; tummennus2 greys it less and keeps full
			// alpha.
			sRend.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
		}
		else if (animTila == animTilat.tummennus2)
		{
			sRend.color = new Color(0.59f, 0.59f, 0.59f, 1f);
		}
	}

	/// <summary>
	/// Fires on release. As in OnMouseDown, one name-matched action runs, then the sound, the color
	/// restore and the toggle flip.
	/// </summary>
	public void OnMouseUp()
	{
		if (nimi == "Continue_nappi" || nimi == "Continue_teksti")
		{
			pc.SuljeIkkuna();
		}
		else if (nimi == "Y_nappi" || nimi == "Y_teksti")
		{
			pc.AsetaYNVastaus(true);
		}
		else if (nimi == "N_nappi" || nimi == "N_teksti")
		{
			pc.AsetaYNVastaus(false);
		}
		else if (nimi == "TyoIkkunaNappi")
		{
			pc.AvaaTyo();
		}
		else if (nimi == "ShopNappi")
		{
			pc.AvaaKauppa();
		}
		else if (nimi == "MenuYlaosa" || nimi == "MenuNappi")
		{
			StartCoroutine(pc.AvaaMenu());
		}
		else if (nimi == "NuoliVasen")
		{
			pc.MuutaKuvakulma(false);
		}
		else if (nimi == "NuoliOikea")
		{
			pc.MuutaKuvakulma(true);
		}
		else if (nimi == "Kaytossa_Skip")
		{
			StartCoroutine(pc.SkippaaTyot());
		}
		else if (nimi == "Lepaa_Skip")
		{
			StartCoroutine(pc.SkippaaLepo());
		}
		else if (nimi == "Lepaa_FreeSkip")
		{
			StartCoroutine(pc.VideoMainosLepoon());
		}
		else if (nimi == "Koulutus_Skip")
		{
			StartCoroutine(pc.SkippaaKoulutus());
		}
		else if (nimi == "Palkkaa0")
		{
			StartCoroutine(pc.PalkkaaTyontekija(0));
		}
		else if (nimi == "Palkkaa1")
		{
			StartCoroutine(pc.PalkkaaTyontekija(1));
		}
		else if (nimi == "Palkkaa2")
		{
			StartCoroutine(pc.PalkkaaTyontekija(2));
		}
		else if (nimi == "Huone_Tyhja_Hire")
		{
			// Opens the room objects and work view page 0 before calling
			// AsetaPalkkausHuoneeseen(true); the Assign branch below does the same with page 1 and
			// without AvaaHuoneObjektit.
			pc.AvaaHuoneObjektit();
			pc.AvaaTyoNakyma(0);
			pc.AsetaPalkkausHuoneeseen(true);
		}
		else if (nimi == "Huone_Tyhja_Assign")
		{
			pc.AvaaTyoNakyma(1);
			pc.AsetaPalkkausHuoneeseen(true);
		}
		else if (nimi == "Huone_Odottaa_Tyo1")
		{
			pc.AloitaTyot(1);
		}
		else if (nimi == "Huone_Odottaa_Tyo2")
		{
			pc.AloitaTyot(2);
		}
		else if (nimi == "Huone_Odottaa_Tyo3")
		{
			pc.AloitaTyot(3);
		}
		else if (nimi == "Huone_Exit")
		{
			pc.AvaaHuoneObjektit(false);
		}
		else if (nimi == "Kirjasto_Exit")
		{
			pc.AvaaKirjastoObjektit(false);
		}
		else if (nimi == "Aloita_Vaatevaihto")
		{
			pc.SiirraKamera("Vaatevaihto");
		}
		else if (nimi == "Lopeta_Vaatevaihto")
		{
			pc.LopetaVaatevaihto();
			// SeuraavaVaihde is called only while pc.tutorial equals 14.
			if (pc.tutorial == 14)
			{
				pc.SeuraavaVaihde();
			}
		}
		else if (nimi == "Tyo_Hire")
		{
			pc.AvaaTyoNakyma(0);
		}
		else if (nimi == "Tyo_Omat")
		{
			pc.AvaaTyoNakyma(1);
		}
		else if (nimi == "Tarkastelu_Upgrade")
		{
			pc.AvaaKirjastoObjektitJosVoi();
		}
		else if (nimi == "Tarkastelu_Fire")
		{
			StartCoroutine(pc.ErotaTyontekija());
		}
		else if (name == "Tarkastelu_Back")
		{
			pc.TarkasteluBack();
		}
		else if (nimi == "perustayritys")
		{
			StartCoroutine(pc.OstaTyopaikka());
		}
		else if (name == "TyontekijaBackground" || name == "Kaytossa_Valokuva" || name == "Odottaa_Valokuva" || name == "Lepaa_Valokuva")
		{
			pc.AvaaTarkastelu(true);
		}
		else if (name == "KoulutusTehtava1")
		{
			StartCoroutine(pc.AloitaKoulutus(1));
		}
		else if (name == "KoulutusTehtava2")
		{
			StartCoroutine(pc.AloitaKoulutus(2));
		}
		else if (name == "KoulutusTehtava3")
		{
			StartCoroutine(pc.AloitaKoulutus(3));
		}
		else if (name == "KoulutusTehtava4")
		{
			StartCoroutine(pc.EndrKoulutus());
		}
		else if (nimi == "buynappi")
		{
			StartCoroutine(pc.OstaVaate());
		}
		else if (nimi == "wearnappi")
		{
			pc.PueVaate();
		}
		else if (name == "upgradeTyopaikkaa" || name == "Kerros_Exit")
		{
			pc.AvaaKerrosNakyma();
		}
		else if (name == "tyopaikanylapaa")
		{
			pc.TyopaikkaExpandAnim();
		}
		else if (name == "Kerros_OstaVC")
		{
			StartCoroutine(pc.OstaKerros(true));
		}
		else if (name == "Kerros_OstaCoins")
		{
			StartCoroutine(pc.OstaKerros(false));
		}
		else if (name == "RefreshJobs")
		{
			StartCoroutine(pc.RefreshJobs());
		}
		else if (name == "TaskKylla")
		{
			pc.AsetaTaskVastaus(2);
		}
		else if (name == "TaskEi")
		{
			pc.AsetaTaskVastaus(1);
		}
		else if (name == "Menu_Stats")
		{
			pc.AvaaMenuNakyma(1);
		}
		else if (name == "Menu_VirtualCards")
		{
			pc.AvaaMenuNakyma(2);
		}
		else if (name == "Menu_Options")
		{
			pc.AvaaMenuNakyma(3);
		}
		else if (name == "Menu_Coins")
		{
			pc.AvaaMenuNakyma(4);
		}
		else if (name == "Menu_Help")
		{
			pc.AvaaMenuNakyma(5);
		}
		else if (name == "Menu_Switch")
		{
			pc.AvaaMenuNakyma(7);
		}
		else if (name == "AvaaKauppaMenusta")
		{
			pc.AvaaKauppaMenusta();
		}
		else if (name == "AvaaTyoMenusta")
		{
			pc.AvaaTyoMenusta();
		}
		else if (name == "MenuBackNappi")
		{
			pc.MenuBack();
		}
		else if (name == "MenuSubBackNappi")
		{
			pc.MenuSubBack(5);
		}
		else if (name == "AvaaLeaderboards")
		{
			pc.AvaaLeaderboardit();
		}
		else if (name == "AvaaAchievements")
		{
			pc.AvaaAchievementit();
		}
		else if (name == "VCFree")
		{
			StartCoroutine(pc.VideoMainosLuottokorttiin());
		}
		else if (name == "OstaVC1")
		{
			pc.OstoPyynto(1);
		}
		else if (name == "OstaVC2")
		{
			pc.OstoPyynto(2);
		}
		else if (name == "OstaVC3")
		{
			pc.OstoPyynto(3);
		}
		else if (name == "OstaVC4")
		{
			pc.OstoPyynto(4);
		}
		else if (name == "Vaihtoraha1")
		{
			StartCoroutine(pc.Vaihtoraha(1));
		}
		else if (name == "Vaihtoraha2")
		{
			StartCoroutine(pc.Vaihtoraha(2));
		}
		else if (name == "Vaihtoraha3")
		{
			StartCoroutine(pc.Vaihtoraha(3));
		}
		else if (name == "Vaihtoraha4")
		{
			StartCoroutine(pc.Vaihtoraha(4));
		}
		else if (name == "Vaihtoraha5")
		{
			StartCoroutine(pc.Vaihtoraha(5));
		}
		else if (name == "DeleteAllNappi")
		{
			StartCoroutine(pc.ResetGame());
		}
		else if (name == "IlmaisiaLuottokortteja")
		{
			// Adds one to the controller's setelit field directly, then calls PaivitaTekstit.
			pc.setelit = pc.setelit + 1;
			pc.PaivitaTekstit();
		}
		else if (name == "PainaTastaReward")
		{
			StartCoroutine(pc.DailyRewards());
		}
		else if (name == "ChartboostTesti")
		{
			pc.NaytaIntersitialMainos();
		}
		else if (name == "help0")
		{
			pc.AvaaHelp(0);
		}
		else if (name == "help1")
		{
			pc.AvaaHelp(1);
		}
		else if (name == "help2")
		{
			pc.AvaaHelp(2);
		}
		else if (name == "help3")
		{
			pc.AvaaHelp(3);
		}
		else if (name == "help4")
		{
			pc.AvaaHelp(4);
		}
		else if (name == "help5")
		{
			pc.AvaaHelp(5);
		}
		else if (name == "help6")
		{
			pc.AvaaHelp(6);
		}
		else if (name == "Switch_Ymparisto-")
		{
			pc.SwVaihdaYmparistoa(-1);
		}
		else if (name == "Switch_Ymparisto+")
		{
			pc.SwVaihdaYmparistoa(1);
		}
		else if (name == "Switch_Elain-")
		{
			pc.SwVaihdaElainta(-1);
		}
		else if (name == "Switch_Elain+")
		{
			pc.SwVaihdaElainta(1);
		}
		else if (name == "Switch_HyvaksyValinta")
		{
			pc.SwHyvaksyValinta();
		}
		else if (name == "ruokalista" || name == "tyhjaruokalista")
		{
			StartCoroutine(pc.AvaaRuokalista());
		}
		else if (name == "TopWorker_Exit" || name == "TopWorker_Avaa")
		{
			pc.AvaaTopWorkers();
		}
		if (aaniTila == aaniTilat.aaniMouseUp)
		{
			if (buttonAani == 1)
			{
				pc.SoitaAani(3);
			}
			else if (buttonAani == 2)
			{
				pc.SoitaAani(4);
			}
			else if (buttonAani == 3)
			{
				pc.SoitaAani(9);
			}
		}
		// Undoes the press darkening with the color captured in Awake.
		if (animTila == animTilat.tummennus || animTila == animTilat.tummennus2)
		{
			sRend.color = alkuVari;
		}
		// Objects that are not toggles stop here.
		if (spriteInd == -1)
		{
			return;
		}
		// Subtracting from 1 flips the index between the two sprites: 0 becomes 1 and 1 becomes 0.
		spriteInd = 1 - spriteInd;
		sRend.sprite = vaihtoSpritet[spriteInd];
		// The new index is saved at once so that Awake restores it on the next load.
		if (tallennusNimi != string.Empty)
		{
			PlayerPrefs.SetInt(tallennusNimi, spriteInd);
		}
		// Checkbox objects pass the new index to the controller; for example, releasing MusiikkiCB
		// at index 1 calls AsetaMusiikki(0).
		if (name == "MusiikkiCB")
		{
			pc.AsetaMusiikki(spriteInd);
		}
		else if (name == "SfxCB")
		{
			pc.AsetaSfx(spriteInd);
		}
		else if (name == "Notification1CB")
		{
			pc.AsetaNotification1(spriteInd);
		}
		else if (name == "Notification2CB")
		{
			pc.AsetaNotification2(spriteInd);
		}
	}

	/// <summary>
	/// Blinks the sprite kerrat times. Each cycle sets alpha to 0.5 for 0.7 s and then restores
	/// alkuVari for 0.7 s, so kerrat = 3 takes 4.2 s. Zero or a negative count does nothing.
	/// </summary>
	public IEnumerator Vilkuta(int kerrat)
	{
		int kerta = 0;
		while (kerta < kerrat)
		{
			Color vari = sRend.color;
			vari.a = 0.5f;
			sRend.color = vari;
			yield return new WaitForSeconds(0.7f);
			sRend.color = alkuVari;
			yield return new WaitForSeconds(0.7f);
			kerta++;
		}
	}
}
