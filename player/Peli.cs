// The scene "peli", built in code as the Unity editor would have saved it: every object the
// scripts find by name, with the components each one is taken for and its Inspector values
// (prefabs, shop items, places, professions, tasks, movies, clothes). Sprites are blank
// placeholders. Peli.Lataa() loads it (and registers the "reset" scene that ResetGame loads).
//
// Layout (world x): home 0, work -40, library -80, wardrobe 40, pong and movies -120, scratch
// card 120; the camera is orthographic, size 5, at z -10. The GUI, the dialog, the menu and the
// overlays are children of "Main Camera". A tap goes to the collider nearest the camera, so the
// layers are, in world z: scene 0..5, shop -4.5, GUI -5, overlays -6, menu -7, shop and work
// buttons -7.9, task and rewards boxes -8, the dialog's blocker -8.5, the dialog -9.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Peli
{
	static List<GameObject> kaikki = new List<GameObject>();
	static PeliController pc;
	static TyontekijaController tc;
	static GameObject kamera;

	// Registers the scenes that the game can load and loads "peli".
	public static void Lataa()
	{
		Host.scenes["peli"] = Rakenna;
		Host.scenes["reset"] = () => Uusi("Reset").AddComponent<ResetScript>();
		Host.Load("peli");
	}

	// Builds the scene; Host.Load calls it between BeginLoad and EndLoad.
	public static void Rakenna()
	{
		kaikki = new List<GameObject>();
		// Made first so that its scripts wake first: PeliController, then TyontekijaController.
		GameObject pco = Uusi("PeliController");
		pc = pco.AddComponent<PeliController>();
		pco.AddComponent<PelaajaController>();
		pco.AddComponent<VideoMainos>();
		pco.AddComponent<Ostokset>();
		pco.AddComponent<PeliPalvelut>();
		pco.AddComponent<Ilmoitukset>();
		pco.AddComponent<JSUseExample>();
		tc = Uusi("TyoController").AddComponent<TyontekijaController>();
		kamera = Uusi("Main Camera", null, 0, 0, -10);
		kamera.AddComponent<Camera>();
		CameraControl cc = kamera.AddComponent<CameraControl>();
		cc.minY = 0;
		cc.maxY = 0;
		SwipeControl sw = kamera.AddComponent<SwipeControl>();
		sw.kamera = kamera.transform;
		sw.kohtienMaara = 4;
		// A swipe a third of the screen wide turns the view (dx is screen widths times deltaTime).
		sw.xMuutos = 0.01f;

		Gui();
		Koti();
		Kauppa();
		Tyopaikka();
		Kirjasto();
		Vaatekauppa();
		Data();
		cc.cpmTarget = Etsi("CPMLista").transform;
		cc.powerupTarget = Etsi("PowerupLista").transform;
		cc.ymparistoTr = Etsi("YmparistoLista").transform;
		cc.hireTarget = Etsi("Hire").transform;
		cc.omatTarget = Etsi("Omat").transform;
		Oletukset();
	}

	// ---- Helpers ----

	static GameObject Uusi(string nimi, GameObject isa = null, float x = 0, float y = 0, float z = 0, float koko = 1)
	{
		GameObject go = new GameObject(nimi);
		kaikki.Add(go);
		if (isa != null) go.transform.parent = isa.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = new Vector3(koko, koko, 1);
		return go;
	}

	static GameObject Etsi(string nimi)
	{
		return kaikki.Find(g => g.name == nimi);
	}

	static GameObject Prefab(GameObject go)
	{
		return Host.Prefab(go);
	}

	static Sprite S(string nimi)
	{
		return new Sprite { name = nimi };
	}

	static Sprite[] Ss(string nimi, int maara)
	{
		Sprite[] s = new Sprite[maara];
		for (int i = 0; i < maara; i++) s[i] = S(nimi + i);
		return s;
	}

	// A picture: a blank sprite on a SpriteRenderer.
	static SpriteRenderer Kuva(string nimi, GameObject isa, float x = 0, float y = 0, float z = 0, float koko = 1)
	{
		SpriteRenderer sr = Uusi(nimi, isa, x, y, z, koko).AddComponent<SpriteRenderer>();
		sr.sprite = S(nimi);
		return sr;
	}

	static TextMesh Teksti(string nimi, GameObject isa, float x, float y, string teksti = "", float z = 0)
	{
		TextMesh t = Uusi(nimi, isa, x, y, z).AddComponent<TextMesh>();
		t.text = teksti;
		return t;
	}

	static BoxCollider2D Alue(GameObject go, float w, float h)
	{
		BoxCollider2D b = go.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		return b;
	}

	// A button that OnMouse dispatches by its name: picture, collider, OnMouse.
	static GameObject Nappi(string nimi, GameObject isa, float x, float y, float w = 1.2f, float h = 0.8f, float z = -0.1f)
	{
		GameObject go = Kuva(nimi, isa, x, y, z).gameObject;
		Alue(go, w, h);
		OnMouse om = go.AddComponent<OnMouse>();
		om.animTila = animTilat.tummennus;
		om.aaniTila = aaniTilat.aaniMouseUp;
		return go;
	}

	// A saved on/off switch: an OnMouse with two sprites.
	static void Valinta(string nimi, GameObject isa, float x, float y, string avain, int oletus)
	{
		OnMouse om = Nappi(nimi, isa, x, y).GetComponent<OnMouse>();
		om.vaihtoSpritet = new[] { S(nimi + "Pois"), S(nimi + "Paalla") };
		om.tallennusNimi = avain;
		om.vakiotila = oletus;
	}

	// A tween that waits until a script starts it and then moves once by (x, y).
	static LoopClamp LC(GameObject go, float x = 0, float y = 0, bool vari = false)
	{
		LoopClamp lc = go.AddComponent<LoopClamp>();
		lc.plTila = plTilat.idle;
		lc.yksiLiike = true;
		lc.muutos1 = new Vector3(x, y, 0);
		if (vari)
		{
			lc.kaytaVaria = true;
			lc.vari1 = Color.white;
			lc.vari2 = new Color(1, 1, 1, 0);
		}
		return lc;
	}

	static StatsBar Palkki(string nimi, GameObject isa, float x, float y, float pituus = 2)
	{
		SpriteRenderer sr = Kuva(nimi, isa, x, y);
		sr.transform.localScale = new Vector3(pituus, 0.2f, 1);
		StatsBar sb = sr.gameObject.AddComponent<StatsBar>();
		sb.varit = new[] { Color.white, Color.white, Color.white, Color.white };
		return sb;
	}

	static T Lisaa<T>(string nimi, GameObject isa, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		return Uusi(nimi, isa, x, y, z).AddComponent<T>();
	}

	// One person: body, head with eyes, glasses, hat and beard, shirt, hips, three leg frames
	// and a speech bubble. Used for the beggar, the passers-by, the workers and the models.
	static Ihminen Hahmo(string nimi, GameObject isa, float x, float y, float koko, bool npc = false, bool tyontekija = false, bool elokuvassa = false)
	{
		return Rig(Uusi(nimi, isa, x, y, 0, koko), npc, tyontekija, elokuvassa);
	}

	static Ihminen Rig(GameObject go, bool npc = false, bool tyontekija = false, bool elokuvassa = false)
	{
		go.AddComponent<SpriteRenderer>().sprite = S("vartalo");
		go.AddComponent<Tyontekija>().tyonTekija = tyontekija;
		Ihminen ih = go.AddComponent<Ihminen>();
		ih.npc = npc;
		ih.elokuvassa = elokuvassa;
		ih.myTransform = go.transform;
		GameObject paa = Kuva("paa", go, 0, 1.3f, -0.01f).gameObject;
		foreach (string osa in new[] { "silmat", "lasit", "hattu", "parta" }) Kuva(osa, paa, 0, 0.05f, -0.01f);
		Kuva("paita", go, 0, 0.7f, -0.01f);
		Kuva("yla_jalka", go, 0, 0.3f, -0.01f);
		ih.JalkaParit = new GameObject[3];
		for (int k = 0; k < 3; k++)
		{
			GameObject pari = Uusi("jalat" + (k + 1), go);
			string n = k == 0 ? "" : "" + (k + 1);
			Kuva("vas_jalka" + n, pari, -0.15f, 0);
			Kuva("oik_jalka" + n, pari, 0.15f, 0);
			Kuva("vas_kenka" + n, pari, -0.15f, -0.3f);
			Kuva("oik_kenka" + n, pari, 0.15f, -0.3f);
			ih.JalkaParit[k] = pari;
		}
		// The bubble fades in and out by messages.
		GameObject kupla = Kuva("puhekuplasprite", go, 1.2f, 2.4f, -0.05f).gameObject;
		kupla.AddComponent<FaderV2>();
		TextMesh puhe = Teksti("Puhe", kupla, 0, 0);
		puhe.gameObject.AddComponent<FaderV2>();
		ih.kuplaObj = kupla;
		ih.oPKupla = puhe.gameObject;
		return ih;
	}

	// Unity never leaves a serialized field null: strings are "", arrays and lists empty and
	// [Serializable] classes made. The same is done here for every script of the scene.
	static void Oletukset()
	{
		foreach (GameObject go in kaikki)
			foreach (Component c in go.GetComponents(typeof(MonoBehaviour))) Tayta(c);
	}

	static object Tayta(object o)
	{
		for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(o, Oletus(f.FieldType, f.GetValue(o)));
		return o;
	}

	static object Oletus(Type t, object arvo)
	{
		bool luokka = t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t != typeof(string) && !typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsArray;
		if (arvo == null)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			return luokka ? Tayta(Activator.CreateInstance(t)) : null;
		}
		if (t.IsArray)
		{
			Array a = (Array)arvo;
			for (int i = 0; i < a.Length; i++) a.SetValue(Oletus(t.GetElementType(), a.GetValue(i)), i);
		}
		else if (luokka) Tayta(arvo);
		return arvo;
	}

	// ---- The GUI on the camera: top bar, buttons, dialog, tutorial, task, rewards, menu ----

	static void Gui()
	{
		GameObject gui = Uusi("MainGUI", kamera, 0, 0, 5);
		pc.menuObject = gui;
		Teksti("sText", gui, -1.6f, 4.6f, "0");
		Teksti("sMinText", gui, -1.6f, 4.1f, "0");
		Teksti("seteliText", gui, 1.2f, 4.6f, "0");
		Teksti("LevelTeksti", gui, 2.9f, 4.6f, "1");
		Teksti("ExpMaarat", gui, 2.2f, 3.8f, "0");
		Palkki("LevelBar", gui, 2.2f, 4.1f, 1.2f);
		foreach (string n in new[] { "ylakolikkoGUI", "coinsmin", "ylaSeteli" })
		{
			SpriteAnimaatio sa = Kuva(n, gui, n == "ylaSeteli" ? 0.6f : -2.9f, n == "coinsmin" ? 4.1f : 4.6f).gameObject.AddComponent<SpriteAnimaatio>();
			sa.spritet = Ss(n, 4);
			sa.aloitaAlussa = n != "ylaSeteli";
			sa.kierrokset = n == "ylaSeteli" ? 1 : 0;
		}
		Nappi("ylaPalkkiCoinsTarkastelu", gui, -2.1f, 4.5f, 2.4f, 0.9f, 0.1f);
		Nappi("ylaPalkkiVCTarkastelu", gui, 0.9f, 4.55f, 1.6f, 0.8f, 0.1f);
		Nappi("ylaPalkkiLevelTarkastelu", gui, 2.5f, 4.4f, 1.5f, 0.9f, 0.1f);
		pc.kauppaIkkunaNappi = Nappi("ShopNappi", gui, 2.6f, -4.4f, 1.3f, 1, -2.9f);
		pc.tyoIkkunaNappi = Nappi("TyoIkkunaNappi", gui, 2.6f, -4.4f, 1.3f, 1, -2.9f);
		// Slide-in messages: the scripts move them in and out by muutos1.
		string[] viestit = { "ValmisViesti", "LepoViesti", "LevelViesti", "OmaLevelViesti" };
		for (int i = 0; i < 4; i++)
		{
			GameObject v = Kuva(viestit[i], gui, 5.5f, 3.3f - 0.6f * i, -0.2f).gameObject;
			LC(v).nopeus = 3;
			Teksti(viestit[i] + "Teksti", v, 0, 0);
		}
		GameObject sub = Uusi("SubGUI1", gui);
		Nappi("NuoliVasen", sub, -2.9f, 0.5f, 0.8f, 1.2f);
		Nappi("NuoliOikea", sub, 2.9f, 0.5f, 0.8f, 1.2f);
		Nappi("MenuNappi", sub, -2.6f, -4.4f, 1.2f, 1);
		Nappi("Taskvalo", sub, -2.8f, 3.4f, 0.8f, 0.8f);
		Nappi("Huonevalo", sub, -2.8f, 2.5f, 0.8f, 0.8f);

		// The dialog: text, picture, a Continue button or Yes and No.
		GameObject iso = Uusi("IsoCollider", kamera, 0, 0, 1.5f);
		Alue(iso, 20, 20);
		pc.isoCollider = iso;
		GameObject ik = Uusi("Ikkuna", kamera, 0, 0.3f, 1);
		LC(ik);
		pc.ikkuna = ik;
		Kuva("Ikkuna_Sprite", ik, 0, 1.8f, 0.05f);
		Teksti("tausta_teksti", ik, 0, 0.4f);
		pc.continueNappi = Nappi("Continue_nappi", ik, 0, -1.8f, 2.4f, 0.8f);
		Teksti("Continue_teksti", pc.continueNappi, 0, 0, "Continue");
		GameObject yn = pc.YNNapit = Uusi("YNNapit", ik, 0, -1.8f);
		Teksti("Y_teksti", Nappi("Y_nappi", yn, -1.1f, 0, 1.8f, 0.8f), 0, 0, "Yes");
		Teksti("N_teksti", Nappi("N_nappi", yn, 1.1f, 0, 1.8f, 0.8f), 0, 0, "No");

		GameObject tut = Uusi("TutorialTausta", kamera, 0, 2.6f, 4.5f);
		Teksti("tutTekstia2", tut, 0, 0);
		Teksti("tutTekstia", tut, 2.7f, 0.9f);

		// The task offer: a person who asks, the answer buttons and the progress meter.
		GameObject tg = Uusi("TaskGrafiikat", kamera, 0, 0, 2);
		Alue(tg, 7, 10);
		Nappi("TaskKylla", tg, -1.1f, -3, 1.8f, 0.8f);
		Nappi("TaskEi", tg, 1.1f, -3, 1.8f, 0.8f);
		// TaskMalli is the asking person; its question text is its first text.
		GameObject tm = Uusi("TaskMalli", kamera, -1.8f, -1.5f, 1.9f, 0.6f);
		Teksti("TaskTeksti", tm, 3, 4.5f);
		Rig(tm);
		GameObject tmo = Uusi("TaskMittariObj", kamera, -1.5f, 3.4f, 5);
		Palkki("TaskMittari", tmo, 0, 0, 1.5f);

		// Daily rewards: six days of boxes; a tap anywhere takes today's reward.
		GameObject dr = Uusi("DailyRewards", kamera, 0, 0, 2);
		Nappi("PainaTastaReward", dr, 0, 0, 7, 10, 0);
		for (int i = 0; i < 6; i++)
		{
			LC(Kuva("palkinto" + i, dr, -2.5f + i, 0.8f, -0.1f).gameObject, 0, 0.8f, true);
			SpriteAnimaatio sa = Kuva("rewardboksi" + i, dr, -2.5f + i, 0, -0.1f).gameObject.AddComponent<SpriteAnimaatio>();
			sa.spritet = Ss("rewardboksi", 2);
			sa.aloitaAlussa = false;
		}
		Kuva("rewardsnuoli", dr, 0, -0.8f, -0.1f);
		Teksti("RewardsNPaiva", dr, 0, 2.5f);
		LoopClamp dlt = LC(Teksti("dailyrewardsteksti", dr, 0, -2.5f, "Tap to open", -0.1f).gameObject, 0, 0, true);
		dlt.yksiLiike = false;
		Menu();
	}

	// The scroll menu and its pages (alaMenut): 0 main, 1 stats, 2 virtual cards, 3 options,
	// 4 coins, 5 help, 6 help text, 7 switch place and pet.
	static void Menu()
	{
		GameObject sm = Uusi("ScrollMenu", kamera, 0, 0, 3);
		Alue(sm, 7, 10);
		pc.scrollMenuObj = sm;
		GameObject mi = Uusi("MenuIkkuna", sm);
		LoopClamp lc = LC(mi);
		lc.pysahdyPerilla = true;
		lc.nopeus = 5;
		Nappi("MenuYlaosa", sm, 0, 3.9f, 6, 0.6f, -0.2f);
		string[][] sivut = {
			new[] { "Menu_Stats", "Menu_VirtualCards", "Menu_Options", "Menu_Coins", "Menu_Help", "Menu_Switch", "AvaaKauppaMenusta", "AvaaTyoMenusta", "Aloita_Vaatevaihto", "TyoNappi", "KirjastoNappi" },
			new[] { "AvaaLeaderboards", "AvaaAchievements" },
			new[] { "OstaVC1", "OstaVC2", "OstaVC3", "OstaVC4", "VCFree" },
			new[] { "DeleteAllNappi" },
			new[] { "Vaihtoraha1", "Vaihtoraha2", "Vaihtoraha3", "Vaihtoraha4", "Vaihtoraha5" },
			new[] { "help0", "help1", "help2", "help3", "help4", "help5", "help6" },
			new string[0],
			new[] { "Switch_Ymparisto-", "Switch_Ymparisto+", "Switch_Elain-", "Switch_Elain+", "Switch_HyvaksyValinta" } };
		pc.alaMenut = new GameObject[8];
		for (int s = 0; s < 8; s++)
		{
			GameObject sivu = pc.alaMenut[s] = Uusi("MenuSivu" + s, mi, 0, 0, -0.2f);
			for (int i = 0; i < sivut[s].Length; i++) Nappi(sivut[s][i], sivu, i % 2 == 0 ? -1.5f : 1.5f, 3 - 1.1f * (i / 2), 2.8f, 0.9f);
			if (s > 0) Nappi(s == 6 ? "MenuSubBackNappi" : "MenuBackNappi", sivu, 0, -3.6f, 2.8f, 0.8f);
		}
		Kuva("Menu_OnkoVideoita0", pc.alaMenut[0], 1.5f, -3.6f);
		Kuva("Menu_OnkoVideoita2", pc.alaMenut[2], 1.5f, -2.5f);
		string[] tilastot = { "ennatysCPM", "KolikoitaHeitetty", "ennatysHuoneet", "ennatysRahaaTienattu", "ennatysRahaaKaytetty", "ennatysVCKaytetty" };
		for (int i = 0; i < tilastot.Length; i++) Teksti(tilastot[i], pc.alaMenut[1], 1.5f, 1.8f - 0.6f * i);
		Valinta("MusiikkiCB", pc.alaMenut[3], -1.5f, 1.9f, "Musiikki", 1);
		Valinta("SfxCB", pc.alaMenut[3], 1.5f, 1.9f, "Sfx", 1);
		Valinta("Notification1CB", pc.alaMenut[3], -1.5f, 0.8f, "Notification1", 1);
		Valinta("Notification2CB", pc.alaMenut[3], 1.5f, 0.8f, "Notification2", 1);
		Teksti("MenuInfotekstia", pc.alaMenut[6], 0, 2);
		Kuva("VaihtuvaYmparistoKuva", pc.alaMenut[7], -1.5f, -1.5f);
		Kuva("VaihtuvaElainKuva", pc.alaMenut[7], 1.5f, -1.5f);
		// Saved hidden: PeliController.Awake shows it for a moment, which wakes its buttons, so the
		// option toggles save their defaults before Start reads them.
		sm.SetActive(false);
	}
}
