/*
 * Runs the clothing shop: it browses outfit items by category, previews them on the VaateMalli
 * model and applies them to the Kerjalainen character. Each category has its own Vaatteet array
 * and its own browse index, and nVaateKappale names the category currently shown. Unlock flags are
 * loaded from PlayerPrefs in Awake and written back by AvaaVaate and OstaVaate, using the category
 * string followed by the index as the key. Opening the shop and switching category both reload the
 * indices from the character's current clothing code first, so browsing starts from what is worn.
 * Hat and glasses may use index -1, which means nothing is worn.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PelaajaController : MonoBehaviour
{
	public Vaatteet[] paidat;

	public Vaatteet[] housut;

	public Vaatteet[] ylaHousut;

	public Vaatteet[] hatut;

	public Vaatteet[] lasit;

	public Vaatteet[] parrat;

	public Vaatteet[] kengat;

	public Color[] varit;

	public Color[] silmaVarit;

	public GameObject wearNappi;

	public GameObject buyNappi;

	/// <summary>
	/// Current category string. HaeVaatteenTaulukko only recognises "paita", "housut", "kengat",
	/// "hattu", "lasit" and "parta"; any other value gives a null array.
	/// </summary>
	private string nVaateKappale;

	/// <summary>
	/// Browse indices, one per category, copied from the character's clothing code by
	/// MallinVaateetPelaajanVaatteiksi and stepped by VaihdaVaate.
	/// </summary>
	private int paitaNro;

	private int housuNro;

	private int kenkaNro;

	private int hattuNro;

	private int silmaNro;

	private int lasiNro;

	private int partaNro;

	private PeliController pc;

	private Ihminen vMalli;

	private Ihminen pScript;

	/// <summary>
	/// Number of unlocked glasses, recounted by AlustaVaatevaihto.
	/// </summary>
	private int lasiAvatut;

	private TextMesh nimiTeksti;

	private TextMesh hintaTeksti;

	private GameObject kolikkoObj;

	/// <summary>
	/// Hat and glasses start at -1 (none) until the character's code is copied in.
	/// </summary>
	public PelaajaController()
	{
		nVaateKappale = "paita";
		hattuNro = -1;
		lasiNro = -1;
	}

	/// <summary>
	/// Scene objects are looked up by exact name, so a renamed or missing object makes GetComponent
	/// fail here. Unlocks are loaded last, after all references are set.
	/// </summary>
	public virtual void Awake()
	{
		pc = (PeliController)GetComponent(typeof(PeliController));
		vMalli = (Ihminen)GameObject.Find("VaateMalli").GetComponent(typeof(Ihminen));
		pScript = (Ihminen)GameObject.Find("Kerjalainen").GetComponent(typeof(Ihminen));
		nimiTeksti = (TextMesh)GameObject.Find("Vaatevaihto_Nimiteksti").GetComponent(typeof(TextMesh));
		hintaTeksti = (TextMesh)GameObject.Find("Vaatevaihto_Hintateksti").GetComponent(typeof(TextMesh));
		kolikkoObj = GameObject.Find("Vaatekauppa_Kolikko");
		LataaKaikkiVaatteet();
	}

	public virtual void AlustaVaatevaihto()
	{
		lasiAvatut = 0;
		for (int i = 0; i < lasit.Length; i++)
		{
			if (lasit[i].avattu)
			{
				lasiAvatut++;
			}
		}
	}

	/// <summary>
	/// Keys match the format used by AvaaVaate and OstaVaate; for example, the third glasses item
	/// reads key "lasit2".
	/// </summary>
	public virtual void LataaKaikkiVaatteet()
	{
		for (int i = 0; i < paidat.Length; i++)
		{
			TarkastaTallennus(paidat[i], "paita", i);
		}
		for (int i = 0; i < housut.Length; i++)
		{
			TarkastaTallennus(housut[i], "housut", i);
		}
		for (int i = 0; i < hatut.Length; i++)
		{
			TarkastaTallennus(hatut[i], "hattu", i);
		}
		for (int i = 0; i < lasit.Length; i++)
		{
			TarkastaTallennus(lasit[i], "lasit", i);
		}
		for (int i = 0; i < parrat.Length; i++)
		{
			TarkastaTallennus(parrat[i], "parta", i);
		}
		for (int i = 0; i < kengat.Length; i++)
		{
			TarkastaTallennus(kengat[i], "kengat", i);
		}
	}

	/// <summary>
	/// Builds the key as category plus index, so "hattu" and 3 give "hattu3". PlayerPrefs.GetInt
	/// returns 0 for a missing key, and this method only ever sets avattu to true, so a flag
	/// already set to true is never cleared.
	/// </summary>
	public virtual void TarkastaTallennus(Vaatteet tVaatteet, string vKappale, int ind)
	{
		string key = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, vKappale), ind);
		if (PlayerPrefs.GetInt(key) == 1)
		{
			tVaatteet.avattu = true;
		}
	}

	/// <summary>
	/// Resets the preview to the worn outfit before switching, so an item previewed in another
	/// category is dropped. The name, price, coin and button state then show the worn item of the
	/// new category.
	/// </summary>
	public virtual void VaihdaVaatekappaleValinta(string uusiKappale)
	{
		MallinVaateetPelaajanVaatteiksi();
		nVaateKappale = uusiKappale;
		Vaatteet[] vaatteet = HaeVaatteenTaulukko(nVaateKappale);
		int indeksi = HaeVaatteenIndeksi(nVaateKappale);
		// Only hat and glasses allow a negative index; returning here keeps vaatteet[-1] from being
		// read.
		if ((nVaateKappale == "hattu" || nVaateKappale == "lasit") && indeksi < 0)
		{
			if (nVaateKappale == "hattu")
			{
				nimiTeksti.text = "None";
			}
			else
			{
				nimiTeksti.text = "None";
			}
			WearNappiPaalle(true);
			hintaTeksti.text = string.Empty;
			kolikkoObj.SetActive(false);
			return;
		}
		// Unlocked items can be worn straight away; locked items show the buy button instead.
		if (vaatteet[indeksi].avattu)
		{
			WearNappiPaalle(true);
		}
		else
		{
			WearNappiPaalle(false);
		}
		nimiTeksti.text = vaatteet[indeksi].nimi;
		if (!vaatteet[indeksi].avattu)
		{
			hintaTeksti.text = RuntimeServices.op_Addition(string.Empty, vaatteet[indeksi].hinta);
			kolikkoObj.SetActive(true);
		}
		else
		{
			hintaTeksti.text = string.Empty;
			kolikkoObj.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the flag in memory and also saves it, so TarkastaTallennus restores it at the next
	/// Awake. An out-of-range vInd throws before anything is saved.
	/// </summary>
	public virtual void AvaaVaate(string vKappale, int vInd)
	{
		HaeVaatteenTaulukko(vKappale)[vInd].avattu = true;
		string key = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, vKappale), vInd);
		PlayerPrefs.SetInt(key, 1);
	}

	/// <summary>
	/// Sets flags in memory only and writes no PlayerPrefs keys. Unlike the loaders, it also covers
	/// ylaHousut.
	/// </summary>
	public virtual void AvaaKaikkiVaatteet()
	{
		for (int i = 0; i < paidat.Length; i++)
		{
			paidat[i].avattu = true;
		}
		for (int i = 0; i < housut.Length; i++)
		{
			housut[i].avattu = true;
		}
		for (int i = 0; i < ylaHousut.Length; i++)
		{
			ylaHousut[i].avattu = true;
		}
		for (int i = 0; i < hatut.Length; i++)
		{
			hatut[i].avattu = true;
		}
		for (int i = 0; i < lasit.Length; i++)
		{
			lasit[i].avattu = true;
		}
		for (int i = 0; i < parrat.Length; i++)
		{
			parrat[i].avattu = true;
		}
		for (int i = 0; i < kengat.Length; i++)
		{
			kengat[i].avattu = true;
		}
	}

	/// <summary>
	/// Opens the shop on whatever category nVaateKappale still holds from earlier use, which is
	/// "paita" the first time.
	/// </summary>
	public virtual void AloitaVaatevaihto()
	{
		// Both buttons start hidden when the shop opens; the "None" branch then shows wear and
		// hides the coin, and the other branch leaves both hidden.
		MallinVaateetPelaajanVaatteiksi();
		wearNappi.SetActive(false);
		buyNappi.SetActive(false);
		Vaatteet[] vaatteet = HaeVaatteenTaulukko(nVaateKappale);
		int indeksi = HaeVaatteenIndeksi(nVaateKappale);
		if ((nVaateKappale == "hattu" || nVaateKappale == "lasit") && indeksi < 0)
		{
			if (nVaateKappale == "hattu")
			{
				nimiTeksti.text = "None";
			}
			else
			{
				nimiTeksti.text = "None";
			}
			hintaTeksti.text = string.Empty;
			kolikkoObj.SetActive(false);
			WearNappiPaalle(true);
		}
		else
		{
			nimiTeksti.text = vaatteet[indeksi].nimi;
			if (!vaatteet[indeksi].avattu)
			{
				hintaTeksti.text = RuntimeServices.op_Addition(string.Empty, vaatteet[indeksi].hinta);
			}
			else
			{
				hintaTeksti.text = string.Empty;
				kolikkoObj.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Clothing code positions: 0 shirt, 1 trousers, 2 hat, 4 glasses, 5 shoes, 6 beard. Position 3
	/// is not read here, and the array must have at least seven entries.
	/// </summary>
	public virtual void MallinVaateetPelaajanVaatteiksi()
	{
		vMalli.VaihdaVaatteetKoodilla(pScript.HaeVaateKoodi());
		int[] koodi = pScript.HaeVaateKoodiInt();
		paitaNro = koodi[0];
		housuNro = koodi[1];
		hattuNro = koodi[2];
		lasiNro = koodi[4];
		kenkaNro = koodi[5];
		partaNro = koodi[6];
	}

	/// <summary>
	/// suunta 1 steps forward and -1 steps back. Indices clamp at the ends instead of wrapping:
	/// with 5 shirts, paitaNro 4 stays 4 on +1. Only the preview model changes; the character
	/// changes only in PueVaate. Any other suunta skips the stepping but still refreshes the text
	/// below.
	/// </summary>
	public virtual void VaihdaVaate(int suunta)
	{
		if (nVaateKappale == "paita")
		{
			if (suunta == 1)
			{
				if (paitaNro < paidat.Length - 1)
				{
					paitaNro++;
				}
				if (paidat[paitaNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("paita", paitaNro);
			}
			else if (suunta == -1)
			{
				if (paitaNro > 0)
				{
					paitaNro--;
				}
				if (paidat[paitaNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("paita", paitaNro);
			}
		}
		else if (nVaateKappale == "housut")
		{
			if (suunta == 1)
			{
				if (housuNro < housut.Length - 1)
				{
					housuNro++;
				}
				if (housut[housuNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("housut", housuNro);
			}
			else if (suunta == -1)
			{
				if (housuNro > 0)
				{
					housuNro--;
				}
				if (housut[housuNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("housut", housuNro);
			}
		}
		else if (nVaateKappale == "kengat")
		{
			if (suunta == 1)
			{
				if (kenkaNro < kengat.Length - 1)
				{
					kenkaNro++;
				}
				if (kengat[kenkaNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("kengat", kenkaNro);
			}
			else if (suunta == -1)
			{
				if (kenkaNro > 0)
				{
					kenkaNro--;
				}
				if (kengat[kenkaNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("kengat", kenkaNro);
			}
		}
		else if (nVaateKappale == "hattu")
		{
			if (suunta == 1)
			{
				// From -1 (none), stepping forward moves to item 0.
				if (hattuNro < hatut.Length - 1)
				{
					hattuNro++;
				}
				if (hatut[hattuNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("hattu", hattuNro);
			}
			else if (suunta == -1)
			{
				// Hat can step down to -1. At -1 the method returns early, so the shared refresh
				// below never reads hatut[-1].
				if (hattuNro > -1)
				{
					hattuNro--;
				}
				if (hattuNro < 0)
				{
					vMalli.VaihdaVaate("hattu", -1);
					WearNappiPaalle(true);
					nimiTeksti.text = "None";
					hintaTeksti.text = string.Empty;
					kolikkoObj.SetActive(false);
					return;
				}
				if (hatut[hattuNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("hattu", hattuNro);
			}
		}
		else if (nVaateKappale == "lasit")
		{
			if (suunta == 1)
			{
				if (lasiNro < lasit.Length - 1)
				{
					lasiNro++;
				}
				if (lasit[lasiNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("lasit", lasiNro);
			}
			else if (suunta == -1)
			{
				// Same -1 handling as the hat branch, for glasses.
				if (lasiNro > -1)
				{
					lasiNro--;
				}
				if (lasiNro < 0)
				{
					vMalli.VaihdaVaate("lasit", -1);
					WearNappiPaalle(true);
					nimiTeksti.text = "None";
					hintaTeksti.text = string.Empty;
					kolikkoObj.SetActive(false);
					return;
				}
				if (lasit[lasiNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("lasit", lasiNro);
			}
		}
		else if (nVaateKappale == "parta")
		{
			if (suunta == 1)
			{
				if (partaNro < parrat.Length - 1)
				{
					partaNro++;
				}
				if (parrat[partaNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("parta", partaNro);
			}
			else if (suunta == -1)
			{
				if (partaNro > 0)
				{
					partaNro--;
				}
				if (parrat[partaNro].avattu)
				{
					WearNappiPaalle(true);
				}
				else
				{
					WearNappiPaalle(false);
				}
				vMalli.VaihdaVaate("parta", partaNro);
			}
		}
		// Shared refresh for every branch that did not return early: shows the name of the new
		// index and either its price with the coin or nothing.
		Vaatteet[] vaatteet = HaeVaatteenTaulukko(nVaateKappale);
		int indeksi = HaeVaatteenIndeksi(nVaateKappale);
		nimiTeksti.text = vaatteet[indeksi].nimi;
		if (!vaatteet[indeksi].avattu)
		{
			hintaTeksti.text = RuntimeServices.op_Addition(string.Empty, vaatteet[indeksi].hinta);
			kolikkoObj.SetActive(true);
		}
		else
		{
			hintaTeksti.text = string.Empty;
			kolikkoObj.SetActive(false);
		}
		// A locked item with unlock text shows "???" and hides the buy button and coin. This
		// overrides the buy button that WearNappiPaalle(false) just showed, so such items can only
		// be unlocked through AvaaVaate or AvaaKaikkiVaatteet.
		if (vaatteet[indeksi].unlockteksti != string.Empty && !vaatteet[indeksi].avattu)
		{
			hintaTeksti.text = "???";
			buyNappi.SetActive(false);
			kolikkoObj.SetActive(false);
		}
	}

	/// <summary>
	/// Puts the previewed index on the character. Both buttons are hidden because the item is now
	/// the one being worn.
	/// </summary>
	public virtual void PueVaate()
	{
		pScript.VaihdaVaate(nVaateKappale, HaeVaatteenIndeksi(nVaateKappale));
		wearNappi.SetActive(false);
		buyNappi.SetActive(false);
	}

	/// <summary>
	/// Saves the unlock under the same key as AvaaVaate, marks it unlocked, then wears it. While
	/// the tutorial is at step 13, a purchase also advances the tutorial.
	/// </summary>
	public virtual void OstaVaate()
	{
		PlayerPrefs.SetInt(RuntimeServices.op_Addition(nVaateKappale, HaeVaatteenIndeksi(nVaateKappale)), 1);
		HaeVaatteenTaulukko(nVaateKappale)[HaeVaatteenIndeksi(nVaateKappale)].avattu = true;
		PueVaate();
		if (pc.tutorial == 13)
		{
			pc.SeuraavaVaihde();
		}
	}

	/// <summary>
	/// Maps a category string to its array; an unrecognised string returns null, so indexing the
	/// result throws. "housut" maps to housut, never to ylaHousut.
	/// </summary>
	public virtual Vaatteet[] HaeVaatteenTaulukko(string nimi)
	{
		return (!(nimi == "paita")) ? ((!(nimi == "housut")) ? ((!(nimi == "kengat")) ? ((!(nimi == "hattu")) ? ((!(nimi == "lasit")) ? ((!(nimi == "parta")) ? null : parrat) : lasit) : hatut) : kengat) : housut) : paidat;
	}

	/// <summary>
	/// Uses the same mapping for indices but returns 0 for an unrecognised string. The hat or
	/// glasses index may be -1 here.
	/// </summary>
	public virtual int HaeVaatteenIndeksi(string nimi)
	{
		return (!(nimi == "paita")) ? ((!(nimi == "housut")) ? ((!(nimi == "kengat")) ? ((!(nimi == "hattu")) ? ((!(nimi == "lasit")) ? ((!(nimi == "parta")) ? 0 : partaNro) : lasiNro) : hattuNro) : kenkaNro) : housuNro) : paitaNro;
	}

	/// <summary>
	/// The caller must make sure the current index is not -1 (hat or glasses set to none), or the
	/// array access throws.
	/// </summary>
	public virtual string HaeNVaateNimi()
	{
		return HaeVaatteenTaulukko(nVaateKappale)[HaeVaatteenIndeksi(nVaateKappale)].nimi;
	}

	public virtual int HaeNVaateHinta()
	{
		return HaeVaatteenTaulukko(nVaateKappale)[HaeVaatteenIndeksi(nVaateKappale)].hinta;
	}

	public virtual Sprite HaeVaatteenSprite(string vKappale, int vInd)
	{
		return HaeVaatteenTaulukko(vKappale)[vInd].sprite;
	}

	public virtual string HaeVaatteenNimi(string vKappale, int vInd)
	{
		return HaeVaatteenTaulukko(vKappale)[vInd].nimi;
	}

	public virtual bool OnkoVaatettaAvattu(string vKappale, int vInd)
	{
		return HaeVaatteenTaulukko(vKappale)[vInd].avattu;
	}

	/// <summary>
	/// Keeps exactly one of the two buttons active: true shows wear and false shows buy.
	/// </summary>
	public virtual void WearNappiPaalle(bool paalle)
	{
		if (paalle)
		{
			buyNappi.SetActive(false);
			wearNappi.SetActive(true);
		}
		else
		{
			wearNappi.SetActive(false);
			buyNappi.SetActive(true);
		}
	}
}
