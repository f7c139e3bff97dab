// The scene "peli", continued: the views (home, shop, work, library, wardrobe), the prefabs
// and the Inspector data lists.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Peli
{
	// ---- Home (x 0): the beggar, the pet, the passers-by, the tap area, the balloon ----

	static void Koti()
	{
		// The sky at z 20 and the surroundings at z 10 sit behind the rest of the home, and
		// neither has a collider.
		Kuva("taivas", null, 0, 2, 20);
		Kuva("Ymparisto", null, 0, 0, 10);
		// This single passer-by coin prefab is shared by pc, the beggar and all seven passers-by.
		GameObject heitto = pc.heittoKolikko = Kolikko("HeittoKolikko", true);
		// The position (-1.08, -2.2) and scale 0.5 match kerjalaisenPaikka and kerjalaisenKoko in
		// Data's places. The pet's position matches lemmikinPaikka in the same way.
		Ihminen k = Hahmo("Kerjalainen", null, -1.08f, -2.2f, 0.5f);
		k.kerjalainen = true;
		k.heittoKolikko = heitto;
		GameObject lem = Uusi("Lemmikki", null, -0.3f, -2.6f, -0.1f, 0.5f);
		// The Lemmikki script sits on the head sprite, raised 0.3, while the feet are a sibling.
		// lemmikkiTr is their parent, so moving it moves both parts together.
		Lemmikki l = Kuva("elainpaa", lem, 0, 0.3f).gameObject.AddComponent<Lemmikki>();
		l.myRend = l.GetComponent<SpriteRenderer>();
		l.jalkaRend = Kuva("elainjalat", lem);
		l.lemmikkiTr = lem.transform;
		l.elainpaat = Ss("elainpaa", 6);
		l.elainjalat = Ss("elainjalat", 6);
		l.kokoKuvat = Ss("elain", 6);
		// Taps on the street throw coins; everything else lies in front of it.
		Alue(Uusi("Bansku", null, 0, 0.5f, 5), 7, 10).gameObject.AddComponent<CoinDetector>();
		pc.rahapinot = new FaderV2[5];
		for (int i = 0; i < 5; i++)
		{
			// Five stacks sit 0.25 apart, from x -1.6 to -0.6, just in front of the beggar.
			pc.rahapinot[i] = Kuva("Rahapino" + i, null, -1.6f + 0.25f * i, -2.7f, 0.5f).gameObject.AddComponent<FaderV2>();
			pc.rahapinot[i].opacity0Alussa = true;
		}
		Lisaa<ParticleSystem>("Kolikkoanim", null);
		Lisaa<ParticleSystem>("Kolikkoanim2", null);
		Lisaa<ParticleSystem>("Ilotulitukset", null, 0, 3);
		// At z -4 it lies in front of the scene. Its 1 × 1.5 collider includes the basket hung 0.6
		// below.
		GameObject pu = Kuva("powerup", null, 5.5f, 2.23f, -4).gameObject;
		Alue(pu, 1, 1.5f);
		PowerupControl puc = pu.AddComponent<PowerupControl>();
		puc.koriSRend = Kuva("kori", pu, 0, -0.6f);
		puc.tyhjaKoriSprite = S("tyhjakori");
		string[] pNimet = { "Rush Hour", "Coin Cannon", "Payday", "XP Boost", "Coins!", "Virtual Card!" };
		// The first four are timed for 30, 20, 120 and 60. Index 4 and up are flagged ajaton and
		// keep aika 0. The first four names are the ones the powerup upgrades in Data use.
		int[] ajat = { 30, 20, 120, 60, 0, 0 };
		puc.pUps = new PowerUP[6];
		for (int i = 0; i < 6; i++) puc.pUps[i] = new PowerUP { nimi = pNimet[i], aika = ajat[i], ajaton = i > 3, sprite = S("powerup" + i), koriSprite = S("kori" + i) };
		// The LoopClamp, the Poweruplaskin and the time text 0.6 below are all added to the object
		// Prefab returns.
		GameObject laskin = Prefab(Kuva("PowerupLaskin", null).gameObject);
		LC(laskin);
		laskin.AddComponent<Poweruplaskin>();
		Teksti("PowerupAika", laskin, 0, -0.6f);
		puc.pUpObj = laskin;
		Lisaa<Satunnaisuutta>("Satunnaisuutta", null);
		Nappi("ruokalista", null, 2.4f, 1.3f, 1, 1, 1);
		// The menu is hidden here. When shown, its LoopClamp moves it 0.3 up and it stays there.
		GameObject rl = pc.ruokaListaObj = Nappi("tyhjaruokalista", null, 0, 0.5f, 4, 4, -3);
		LC(rl, 0, 0.3f).pysahdyPerilla = true;
		Teksti("RuokalistaTeksti", rl, 0, 0);
		rl.SetActive(false);
		Lisaa<Mainokset>("Mainokset", null);
		GameObject mm = Uusi("MusicManager");
		mm.AddComponent<MusicManager>().mainMusics = new[] { Host.Clip("Musiikki0", 120), Host.Clip("Musiikki1", 150), Host.Clip("Musiikki2", 100) };
		// This gives sixteen AudioSources on the music manager, in addition to the three clips.
		for (int i = 0; i < 16; i++) mm.AddComponent<AudioSource>();
		// The passers-by walk along seven lanes; the tap coins come from a pool.
		Uusi("Kierratettavat");
		GameObject sp = Uusi("Spawner");
		Spawner s = sp.AddComponent<Spawner>();
		// This tap-coin prefab has no collider and is not destroyed at the end of its move. kMaara
		// sets 40 of them.
		s.kolikkoObject = Kolikko("Kolikko", false);
		s.kMaara = 40;
		SpawnIhmiset si = sp.AddComponent<SpawnIhmiset>();
		// These are the same seven lane heights the places carry.
		si.positionsY = Kaistat();
		si.ihmiset = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// The passers-by are made at y -30, well below the view, and flagged npc.
			Ihminen ih = Hahmo("Ihminen" + i, null, 0, -30, 0.5f, true);
			ih.heittoKolikko = heitto;
			si.ihmiset[i] = ih.gameObject;
		}
		pc.spawnTekstit = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// There are four floating texts. Each fades out while it moves up by 1 (0.5 for the
			// last), starts moving at once and is destroyed at the end. The first two move at
			// speed 1 and the others at 0.5.
			GameObject t = pc.spawnTekstit[i] = Prefab(Teksti("SpawnTeksti" + i, null, 0, 0).gameObject);
			LoopClamp lc = LC(t, 0, i == 3 ? 0.5f : 1, true);
			lc.plTila = plTilat.liikkuu1;
			lc.tuhoaPerilla = true;
			lc.nopeus = i < 2 ? 1 : 0.5f;
		}
		pc.Arpa = Arpa();
		pc.pong = Pong();
	}

	static float[] Kaistat()
	{
		// The lanes run from -0.9 down to -3.3. A new array is made on each call.
		return new[] { -0.9f, -1.25f, -1.6f, -1.95f, -2.6f, -2.95f, -3.3f };
	}

	// A coin: thrown by a passer-by (heitto: lands, can be picked up, fades) or thrown by a tap
	// (from the pool: lands and flies to the beggar).
	static GameObject Kolikko(string nimi, bool heitto)
	{
		// The sprite, its object and every component added below belong to the object Prefab
		// returns.
		SpriteRenderer sr = Kuva(nimi, null);
		GameObject go = Prefab(sr.gameObject);
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		if (heitto)
		{
			// The pickup collider is disabled here. OnMouse is added only to the passer-by coin.
			Alue(go, 0.4f, 0.4f).enabled = false;
			go.AddComponent<OnMouse>();
		}
		// The coin fades instead of moving (kaytaLiiketta false). Only the passer-by coin is
		// destroyed when the fade ends.
		LoopClamp lc = LC(go, 0, 0, true);
		lc.kaytaLiiketta = false;
		lc.tuhoaPerilla = heitto;
		// The note and the money bag have their own frames, started when the coin is one.
		SpriteAnimaatio seteli = go.AddComponent<SpriteAnimaatio>();
		seteli.spritet = Ss("seteli", 3);
		seteli.aloitaAlussa = false;
		SpriteAnimaatio2 sakki = go.AddComponent<SpriteAnimaatio2>();
		sakki.spritet = Ss("sakki", 3);
		sakki.aloitaAlussa = false;
		Seteli s = go.AddComponent<Seteli>();
		s.heittoKolikko = heitto;
		s.sr = sr;
		s.myTransform = go.transform;
		s.myRigidbody = rb;
		// The Seteli script swaps between these four coin frames and the note and bag sprites. It
		// keeps direct references to the renderer, transform and body built above.
		s.spritet = Ss("kolikko", 4);
		s.seteliSprite = S("seteli");
		s.sakkiSprite = S("sakki");
		return go;
	}

	// The scratch card (camera at x 120): nine squares over the prizes, the prize table above
	// (camera y 10) and the buttons that flip between them.
	static GameObject Arpa()
	{
		GameObject a = Prefab(Uusi("Arpa"));
		Uhkapelit u = a.AddComponent<Uhkapelit>();
		// There are thirteen prize classes, with voittoOnkoSetelit and voittoluokkaSpritet
		// parallel to them, all indexed alike.
		u.voittoLuokat = new[] { 0, 1, 2, 4, 5, 10, 20, 50, 100, 200, 500, 1000, 2000 };
		u.voittoOnkoSetelit = new[] { false, true, false, true, false, true, true, false, true, false, true, false, true };
		u.voittoluokkaSpritet = Ss("voittoluokka", 13);
		u.sRends = new SpriteRenderer[9];
		for (int i = 0; i < 9; i++)
		{
			// This makes a 3 × 3 grid starting at the top-left, with columns at -0.15, 1.15 and
			// 2.45 and rows at 1.8, 0.5 and -0.8.
			float x = 1.15f + (i % 3 - 1) * 1.3f, y = 0.5f + (1 - i / 3) * 1.3f;
			u.sRends[i] = Kuva("Voitto" + i, a, x, y, 0.1f);
			// The prize sprite sits at z 0.1 and the square covering it at -0.2. Only the square
			// has a collider, so it takes the taps and fades away.
			GameObject r = Kuva("Ruutu" + i, a, x, y, -0.2f).gameObject;
			Alue(r, 1.2f, 1.2f);
			ArvanRuutu ar = r.AddComponent<ArvanRuutu>();
			ar.arpa = u;
			ar.nro = i;
			r.AddComponent<FaderV2>();
		}
		u.voittoluokkienSpritet = new SpriteRenderer[12];
		u.voittoluokkienTeksit = new TextMesh[12];
		for (int i = 0; i < 12; i++)
		{
			// There are twelve rows from y 14 down to 7.95, in steps of 0.55. Each row is a
			// picture, with its text at x 1.6.
			u.voittoluokkienSpritet[i] = Kuva("Luokka" + i, a, 0.3f, 14 - 0.55f * i);
			u.voittoluokkienTeksit[i] = Teksti("LuokkaTeksti" + i, a, 1.6f, 14 - 0.55f * i);
		}
		foreach (string n in new[] { "Voittoluokat", "Arpaan" })
		{
			// "Arpaan" at y 7.2 sits in the prize table. "Voittoluokat" at y -2.2 sits on the
			// card. Both are ArvanRuutu flagged as flip buttons, with no nro set.
			GameObject k = Kuva(n, a, 2.8f, n == "Arpaan" ? 7.2f : -2.2f, -0.2f).gameObject;
			Alue(k, 1.2f, 0.7f);
			k.AddComponent<ArvanRuutu>().kaantoNappi = true;
		}
		return a;
	}

	// Pong (camera at x -120): P1 is the player's paddle at the bottom, P2 the stranger's.
	static GameObject Pong()
	{
		GameObject p = Prefab(Uusi("Pong"));
		GameObject pallo = Kuva("Kuula", p, -0.65f, 0).gameObject;
		Alue(pallo, 0.25f, 0.25f);
		// The ball has a kinematic body, so its motion comes from PongKuula rather than from
		// physics forces.
		pallo.AddComponent<Rigidbody2D>().isKinematic = true;
		PongKuula kuula = pallo.AddComponent<PongKuula>();
		kuula.aaniS = pallo.AddComponent<AudioSource>();
		Pong oma = null;
		foreach (string n in new[] { "P1", "P2" })
		{
			// P1 sits at y -3.5 and P2 at 3.5, both on the court's centre line x -0.65.
			GameObject m = Kuva(n, p, -0.65f, n == "P1" ? -3.5f : 3.5f).gameObject;
			Alue(m, 1.3f, 0.4f);
			Pong po = m.AddComponent<Pong>();
			po.kuula = kuula;
			po.pelaaja = n == "P1";
			// This remembers the player's paddle so that both buttons below can drive it.
			if (po.pelaaja) oma = po;
		}
		// The walls at -3.45 and 2.15 lie 2.8 to each side of the centre line. The two back lines
		// at y ±4.9 lie behind the paddles.
		Alue(Uusi("Seina", p, -3.45f, 0), 0.6f, 10);
		Alue(Uusi("Seina", p, 2.15f, 0), 0.6f, 10);
		Alue(Uusi("Takaraja1", p, -0.65f, -4.9f), 7, 0.6f);
		Alue(Uusi("Takaraja2", p, -0.65f, 4.9f), 7, 0.6f);
		foreach (string n in new[] { "PongVasen", "PongOikea" })
		{
			// The buttons at y -4.2 sit below the player's paddle. oikeaNappi tells the left one
			// from the right one.
			GameObject b = Kuva(n, p, n == "PongVasen" ? -2.2f : 2.2f, -4.2f, -1).gameObject;
			Alue(b, 1.6f, 0.8f);
			PongMouse pm = b.AddComponent<PongMouse>();
			pm.pong = oma;
			pm.oikeaNappi = n == "PongOikea";
		}
		return p;
	}

	// A movie (made at x -160, camera at -120 and then two cuts of 40 to the left): the
	// objects the Elokuva script finds by name, in its three shots.
	static GameObject Elokuva(string nimi, int nro)
	{
		GameObject e = Prefab(Uusi(nimi));
		e.AddComponent<Elokuva>().sceneNro = nro;
		// The root's LoopClamp is set up with movement off.
		LC(e).kaytaLiiketta = false;
		// There are four fades: two at x 40, one at 0 and one at -40, each fading in front at z
		// -1.
		for (int i = 0; i < 4; i++) LC(Kuva("Fade" + i, e, i < 2 ? 40 : i == 2 ? 0 : -40, 0, -1).gameObject, 0, 0, true);
		string[] tekstit = { "IsoTeksti1", "From rags", "PieniTeksti1", "to riches", "IsoTeksti2", "Thanks", "PieniTeksti2", "for playing" };
		// The pairs of (name, text) go to x -40 at y 2, 1, 0 and -1.
		for (int i = 0; i < 8; i += 2) LC(Teksti(tekstit[i], e, -40, 2 - i * 0.5f, tekstit[i + 1], -0.5f).gameObject, 0, 0, true);
		// The rocket rises 8 and both ships move 4 to the right, all at speed 0.2.
		foreach (string n in new[] { "raketti2", "ElokuvaLaiva", "ElokuvaIlmalaiva" }) LC(Kuva(n, e, 0, 0, -0.5f).gameObject, n == "raketti2" ? 0 : 4, n == "raketti2" ? 8 : 0).nopeus = 0.2f;
		// Models stand at 40, 0, -41 and -39, flagged elokuvassa.
		Hahmo("ElokuvaMalli", e, 40, -1.5f, 0.8f, false, false, true);
		Hahmo("ElokuvaMalli2", e, 0, -1.5f, 0.8f, false, false, true);
		Hahmo("ElokuvaMalli3", e, -41, -1.5f, 0.8f, false, false, true);
		Hahmo("ElokuvaMalli4", e, -39, -1.5f, 0.8f, false, false, true);
		return e;
	}

	// ---- The shop (at home): four pages of items with their lock covers ----

	static void Kauppa()
	{
		// At z -4.5 the shop lies in front of the scene. Its 7 × 10 collider takes every tap the
		// rows do not.
		GameObject k = Uusi("Kauppa", null, 0, 0, -4.5f);
		Alue(k, 7, 10);
		pc.kauppaObject = k;
		string[] sivut = { "CPM", "Powerup", "Ymparisto", "Special" };
		// These counts must match the lengths of the four lists that Data fills: 10, 5, 5 and 1.
		int[] maarat = { 10, 5, 5, 1 };
		// Each row has one entry per item. -1 means no info button, and any other value is passed
		// as infoNro.
		int[,] info = { { 0, 2, 2, 2, 2, 2, 2, 2, 2, 1 }, { -1, 3, 4, 5, 6, -1, -1, -1, -1, -1 }, { -1, -1, 8, 9, 7, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 } };
		pc.kauppaNakymat = new GameObject[4];
		for (int s = 0; s < 4; s++)
		{
			// The four tab buttons sit at x -2.4, -0.8, 0.8 and 2.4.
			Nappi("KauppaNakyma" + s, k, -2.4f + 1.6f * s, 3.65f, 1.5f, 0.5f, -0.4f);
			GameObject sivu = pc.kauppaNakymat[s] = Uusi(sivut[s] + "Nakyma", k, 0, 0, -0.2f);
			// These lists are named CPMLista, PowerupLista and so on. Rakenna finds the first
			// three by name and gives them to CameraControl.
			GameObject lista = Uusi(sivut[s] + "Lista", sivu);
			for (int j = 0; j < maarat[s]; j++)
			{
				// Rows step 0.72 down from y 3, so row 9 is at -3.48.
				float y = 3 - 0.72f * j;
				GameObject o = Kuva("KauppaObject_" + sivut[s] + j, lista, 0, y).gameObject;
				Alue(o, 6, 0.66f);
				OnMouseKauppa om = o.AddComponent<OnMouseKauppa>();
				om.tyyppiNro = s;
				om.nro = j;
				om.animaatio = true;
				Kuva("kuva", o, -2.6f, 0, -0.01f);
				Teksti("Description", o, -0.4f, 0.12f);
				Teksti("Level", o, -2.1f, -0.2f);
				Teksti("Cost", o, 2.2f, 0);
				// Only the environment rows carry a name text, which is where the home's level
				// names can be shown.
				if (s == 2) Teksti("Nimi", o, -0.4f, -0.2f);
				if (info[s, j] >= 0)
				{
					GameObject i = Kuva("Info" + info[s, j], o, 2.8f, 0.2f, -0.2f).gameObject;
					Alue(i, 0.35f, 0.3f);
					i.AddComponent<OnMouseInfo>().infoNro = info[s, j];
				}
				// Specials have no lock cover.
				if (s == 3) continue;
				// The cover is a child of the list, not of the row, at the row's height and 0.1
				// nearer the camera. With the same 6 × 0.66 collider, it takes the row's taps
				// while it is shown.
				GameObject lukko = Kuva(sivut[s] + "Locked" + j, lista, 0, y, -0.1f).gameObject;
				Alue(lukko, 6, 0.66f);
				Teksti("LockTeksti", lukko, 0, 0);
			}
		}
	}

	// ---- Work (x -40): the building with its floors and rooms, the workers window, the room
	// view and the new-floor view ----

	// SpawnaaKerros steps the floors 0.70552 in the building's units and AsetaKameranRajat scrolls
	// 2.2433 a floor: the building is scaled so that the two agree (and the floors, 2.03 high, do
	// not overlap); what lies in it is scaled back.
	const float Rakennus = 2.2433f / 0.70552f;

	static void Tyopaikka()
	{
		// Rakennus is about 3.18. Child positions are given in building units, and a child scaled
		// by 1/Rakennus comes back to world size.
		GameObject tp = Uusi("tyopaikka", null, -40.02f, -0.78f, 0, Rakennus);
		GameObject kerros = Kerros(tp);
		kerros.transform.localPosition = new Vector3(0.01721992f, 0.3837978f, 0);
		// SpawnaaKerros sets this scale before the parent, so it is the floor's scale in the world.
		kerros.transform.localScale = new Vector3(3.128642f / Rakennus, 3.128642f / Rakennus, 1);
		// A disabled dummy room under TyoController fills index 0 of huoneet. This lets the three
		// rooms of the scene's floor land at indices 1 to 3, equal to their huoneNro.
		GameObject dummy = Uusi("huone0", Etsi("TyoController"));
		tc.huoneet = new List<Tyohuone> { dummy.AddComponent<Tyohuone>() };
		dummy.SetActive(false);
		// GetComponentsInChildren returns the rooms depth-first, which here is the order rooms 1,
		// 2, 3.
		foreach (Tyohuone h in kerros.GetComponentsInChildren<Tyohuone>()) tc.huoneet.Add(h);
		// The template floor is named "Kerros" and has every room at state 0. The scene floor is
		// named "Kerros1".
		tc.kerrosObj = Prefab(Kerros(null));
		GameObject katto = Kuva("Katto", tp, 0, 0.8853058f, 0, 1 / Rakennus).gameObject;
		// The upgrade sign slides 0.4 up at speed 3 and stays there.
		LoopClamp kyltti = LC(Nappi("upgradeTyopaikkaa", katto, -0.5f, 0.2f, 1.2f, 0.5f), 0, 0.4f);
		kyltti.pysahdyPerilla = true;
		kyltti.nopeus = 3;
		Nappi("tyopaikanylapaa", katto, -0.7f, 0.25f, 1.5f, 0.5f);
		tc.ovet = new LoopClamp[4];
		for (int i = 0; i < 4; i++)
		{
			// Before the division, the doors sit at x -0.6, -0.3, -2.0 and -1.7. Even doors move
			// 0.3 left and odd doors 0.3 right, so each pair opens outward. Dividing by Rakennus
			// keeps these world distances.
			LoopClamp ovi = tc.ovet[i] = LC(Kuva("Ovi" + (i + 1), tp, (i < 2 ? -0.6f + 0.3f * i : -2.6f + 0.3f * i) / Rakennus, -1.5f / Rakennus, -0.1f, 1 / Rakennus).gameObject, (i % 2 == 0 ? -0.3f : 0.3f) / Rakennus);
			// yksiLiike false, with one loop and a 1 s delay, gives each door a move out and back
			// instead of the single move LC sets up.
			ovi.yksiLiike = false;
			ovi.loopKerrat = 1;
			ovi.delay = 1;
			ovi.nopeus = 2;
		}
		// The sign covers the building up to the roof's buttons until the company is founded.
		GameObject myyty = Kuva("TyopaikkaMyytavana", null, -40, 0.35f, -1).gameObject;
		// The sign is 6 × 5.4, reaching up to y 3.05 in the world. Its founding button sits 1.05
		// below its centre.
		Alue(myyty, 6, 5.4f);
		Nappi("perustayritys", myyty, 0, -1.05f, 2, 0.8f);
		Uusi("PalkatutTyontekijat");
		Uusi("Camera2", null, -40, 0, -3.5f);
		// Beside the entrance, below the rooms of every floor.
		Nappi("TopWorker_Avaa", null, -37.4f, -1.6f, 1.2f, 0.8f, -0.5f);
		// TopWorkers lies at world z -6, the overlay layer. Its rows fall at local y 3.5, 2.5 and
		// 1.5, with the exit above them.
		GameObject tw = pc.topWorkerObj = Uusi("TopWorkers", null, -40, -3, -6);
		Alue(tw, 7, 20);
		for (int i = 1; i <= 3; i++)
		{
			Teksti("TopWorkerNimi" + i, tw, -1, 4.5f - i, "", -0.1f);
			Teksti("TopWorkerRaha" + i, tw, 1.5f, 4.5f - i, "", -0.1f);
		}
		Nappi("TopWorker_Exit", tw, 2.6f, 6.3f);
		tw.SetActive(false);
		TyoIkkuna();
		HuoneIkkuna();
		// z 4 under the camera at -10 puts it at world -6. The work, room and library windows use
		// the same placement.
		GameObject kn = pc.kerrosNakyma = Uusi("KerrosNakyma", kamera, 0, 0, 4);
		Alue(kn, 7, 10);
		Teksti("KerrosVCTeksti", Nappi("Kerros_OstaVC", kn, -1.4f, 0, 2.6f, 1, -0.3f), 0, 0, "Virtual Cards");
		Teksti("KerrosCoinsTeksti", Nappi("Kerros_OstaCoins", kn, 1.4f, 0, 2.6f, 1, -0.3f), 0, 0, "Coins");
		Nappi("Kerros_Exit", kn, 2.6f, 3.3f, 1, 0.8f, -0.3f);
		kn.SetActive(false);
		tc.tyontekijaObject = Prefab(Hahmo("Tyontekija", null, 0, 0, 1, false, true).gameObject);
		// A row of the hire list (its person is the worker for sale) and a card of the own list.
		GameObject rivi = Prefab(Kuva("TyontekijaObject", null).gameObject);
		Alue(rivi, 6, 1.1f);
		rivi.AddComponent<OnMouseMyytava>();
		string[] tekstit = { "Nimi", "Etuliite", "Ammatti", "Cost", "NappiTeksti" };
		// Name, prefix and profession run down from y 0.3 at x -0.8. Cost and the button text sit
		// at x 1.8, y 0.4 and -0.2.
		for (int i = 0; i < 5; i++) Teksti(tekstit[i], rivi, i < 3 ? -0.8f : 1.8f, i < 3 ? 0.3f - 0.3f * i : 0.4f - 0.6f * (i - 3), "", -0.01f);
		Kuva("Tyo_Valokuva", rivi, 0.6f, 0, -0.01f);
		Kuva("kolikkoMyytavassa", rivi, 2.6f, 0.1f, -0.01f);
		Hahmo("MalliMyytava", rivi, -2.3f, -0.45f, 0.4f, false, true);
		tc.tyontekijaObjectFull = rivi;
		GameObject kortti = Prefab(Kuva("OmaTyoObject", null).gameObject);
		Alue(kortti, 1.7f, 2.6f);
		kortti.AddComponent<OnMouseMyytava>().omaTyontekija = true;
		Teksti("Nimi", kortti, 0, 1, "", -0.01f);
		Teksti("Omat_Levelteksti", kortti, 0.6f, 0.7f, "", -0.01f);
		Kuva("Omat_Valokuva", kortti, -0.5f, 0.8f, -0.01f);
		Kuva("Omat_Reunat", kortti, 0, 0, 0.01f);
		Palkki("Omat_Levelbar", kortti, 0, -1.1f, 1.4f);
		Hahmo("MalliMyytava", kortti, 0, -0.8f, 0.4f);
		tc.tyontekijaOmaObjectFull = kortti;
		GameObject tausta = Prefab(Kuva("Kerrostausta", null).gameObject);
		// x 41.7 is in the background's own units.
		Teksti("KerrosNumero", tausta, 41.7f, 0, "", -0.01f);
		tc.kerrosTausta = tausta;
	}

	// One floor: three rooms; on the scene's floor the first two are bought.
	static GameObject Kerros(GameObject isa)
	{
		// Only a floor with a parent is named "Kerros1".
		GameObject k = Kuva(isa == null ? "Kerros" : "Kerros1", isa).gameObject;
		for (int i = 1; i <= 3; i++)
		{
			// The rooms sit at x -0.57, 0 and 0.57. The lock and the work group each lie 0.01
			// nearer the camera than the room.
			GameObject h = Kuva("huone" + i, k, -0.57f + 0.57f * (i - 1), 0, -0.01f).gameObject;
			Alue(h, 0.55f, 0.65f);
			Tyohuone t = h.AddComponent<Tyohuone>();
			t.huoneNro = i;
			// In the room view's numbering, state 1 is empty and state 0 is locked.
			t.huonetila = isa != null && i < 3 ? 1 : 0;
			t.myTransform = h.transform;
			t.lukittuObj = Kuva("HuoneLukko", h, 0, 0, -0.01f).gameObject;
			GameObject tyo = t.tyoObj = Uusi("HuoneTyo", h, 0, 0, -0.01f);
			t.tyoSprite = Kuva("HuoneTyoKuva", tyo, 0, 0.15f);
			t.tyoBar = Palkki("HuonePalkki", tyo, 0, -0.2f, 0.4f);
			t.jaljellaTeksti = Teksti("HuoneenAika", tyo, 0, 0.05f);
			t.palkkaTeksti = Teksti("HuoneenPalkka", tyo, 0, -0.1f);
		}
		return k;
	}

	// The workers window: 0 workers for hire, 1 own workers by floor, 2 one worker inspected.
	static void TyoIkkuna()
	{
		GameObject ti = pc.tyoObject = Uusi("TyoIkkuna", kamera, 0, 0, 4);
		Alue(ti, 7, 10);
		// tyonapit holds two buttons and the title text's object.
		pc.tyonapit = new[] { Nappi("Tyo_Hire", ti, -2.3f, 3.85f, 1.3f, 0.5f, -0.3f), Nappi("Tyo_Omat", ti, -0.9f, 3.85f, 1.3f, 0.5f, -0.3f), Teksti("TyoOtsikko", ti, 2.2f, 4.2f, "Workers").gameObject };
		pc.tyoNakymat = new GameObject[3];
		GameObject hire = pc.tyoNakymat[0] = Uusi("HireSivu", ti);
		// Hire is at scale 0.5 and x -13.683. LoppuPala's local x of 27.366 therefore lands at x 0
		// of the page, 9 below its top.
		GameObject h = Uusi("Hire", hire, -13.683f, 3.35f, 0, 0.5f);
		Kuva("LoppuPala", h, 27.366f, -18);
		Nappi("RefreshJobs", hire, 0.8f, 3.85f, 1.6f, 0.5f, -0.3f);
		Teksti("RefreshAikaTeksti", hire, 2.4f, 3.85f);
		// The own list holder sits far to the left, at x -43.54, and 2 behind the page.
		Uusi("Omat", pc.tyoNakymat[1] = Uusi("OmatSivu", ti), -43.54f, 0, 2);
		GameObject ta = pc.tyoNakymat[2] = tc.tarkasteluObject = Uusi("Tarkastelu", ti, 0, 0, -0.3f);
		string[] tekstit = { "Nimi", "Etuliite", "Ammatti", "Levelteksti" };
		// Name, prefix and profession go at y 2.5, 2.0 and 1.5. The level text sits at x 2.2, y
		// 2.5.
		for (int i = 0; i < 4; i++) Teksti(tekstit[i], ta, i < 3 ? 0.5f : 2.2f, i < 3 ? 2.5f - 0.5f * i : 2.5f);
		Hahmo("Malli_Tarkastelu", ta, -1.8f, 0.5f, 0.8f);
		Palkki("Tarkastelu_Bar", ta, 0.5f, 1, 1.5f);
		Kuva("Tarkastelu_Reunat", ta, 0, 0, 0.05f);
		Nappi("Tarkastelu_Back", ta, -2.1f, -3.2f);
		Nappi("Tarkastelu_Fire", ta, 0, -3.2f);
		Nappi("Tarkastelu_Upgrade", ta, 2.1f, -3.2f);
		ti.SetActive(false);
	}

	// The room view, a page for each room state: 0 locked, 1 empty, 2 worker ready, 3 walking,
	// 4 working, 5 resting.
	static void HuoneIkkuna()
	{
		GameObject hi = pc.huoneObject = Uusi("HuoneIkkuna", kamera, 0, 0, 4);
		Alue(hi, 7, 10);
		Nappi("Huone_Exit", hi, 2.6f, 3.3f, 1, 0.8f, -0.3f);
		string[] sivut = { "Lukittu", "Tyhja", "Odottaa", "Kavellaan", "Kaytossa", "Levataan" };
		pc.huoneNakymat = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject s = pc.huoneNakymat[i] = Uusi("Huone" + sivut[i], hi, 0, 0, -0.3f);
			// Every page from "worker ready" on shows a model.
			if (i >= 2) Hahmo(sivut[i] + "_Malli", s, -2, 1.2f, 0.7f);
			// Ready, working and resting get a photo, a background and a name. Resting skips the
			// level text, bar and borders.
			if (i == 2 || i >= 4)
			{
				string p = i == 5 ? "Levataan" : sivut[i];
				Nappi(i == 5 ? "Lepaa_Valokuva" : p + "_Valokuva", s, -2, 3.1f, 0.9f, 0.9f);
				Nappi("TyontekijaBackground", s, -2, 1.5f, 1.6f, 2.4f, -0.05f);
				Teksti(p + "_Nimi", s, -0.4f, 3.2f);
				if (i != 5)
				{
					Teksti(p + "_Levelteksti", s, 1.5f, 3.2f);
					Palkki(p + "_Levelbar", s, 0.5f, 2.7f, 1.5f);
					Kuva(p + "_Reunat", s, 0, 0, 0.05f);
				}
			}
			// Every page starts hidden.
			s.SetActive(false);
		}
		GameObject[] v = pc.huoneNakymat;
		Teksti("Huone_Lukittu_Hinta", v[0], 0, 0.5f);
		Nappi("Huone_Lukittu_Buy", v[0], 0, -0.8f, 2.4f, 0.9f);
		Nappi("Huone_Tyhja_Hire", v[1], 0, 0.6f, 2.8f, 0.9f);
		Nappi("Huone_Tyhja_Assign", v[1], 0, -0.6f, 2.8f, 0.9f);
		tc.tyoTehtavaTekstit = new TextMesh[3];
		tc.tehtavaUnlockit = new GameObject[2];
		for (int k = 1; k <= 3; k++)
		{
			// The three task buttons sit at y 0.3, -1.0 and -2.3.
			GameObject b = Nappi("Huone_Odottaa_Tyo" + k, v[2], 0.6f, 1.6f - 1.3f * k, 4.2f, 1.1f);
			tc.tyoTehtavaTekstit[k - 1] = Teksti("Tyotehtava" + k, b, -0.8f, 0.2f);
			Teksti("InfoAika" + k, b, -0.8f, -0.2f);
			Teksti("InfoPalkka" + k, b, 1.2f, -0.2f);
			Kuva("Tyosprite" + k, b, -1.8f, 0, -0.01f);
			if (k == 1) continue;
			// tehtavaUnlockit[0] covers task 2 and [1] covers task 3. The cover's collider takes
			// the button's taps while it is shown.
			GameObject lukko = tc.tehtavaUnlockit[k - 2] = Kuva("Tyo" + k + "Lukko", b, 0, 0, -0.1f).gameObject;
			Alue(lukko, 4.2f, 1.1f);
			// Task 2 shows level 3 and task 3 shows level 8.
			Teksti("Tyo" + k + "LukkoTeksti", lukko, 0, 0, "Unlocked at\nlevel " + (k == 2 ? 3 : 8));
		}
		Teksti("Kavellaan_Ylateksti", v[3], 0.5f, 2.5f);
		Teksti("ToArriveTeksti", v[3], 0.5f, 1.5f);
		Teksti("Kavellaan_Tekstia", v[3], 0.5f, 0.5f);
		tc.tyoAikaTeksti = Teksti("aikaTeksti", v[4], 0.5f, 0);
		Palkki("Kaytossa_Bar", v[4], 0.5f, -0.5f, 2);
		Teksti("Kaytossa_Tyotehtava", v[4], 0.5f, 1.2f);
		Kuva("Kaytossa_Sprite", v[4], -1.5f, 0.6f);
		Teksti("Kaytossa_Skipteksti", Nappi("Kaytossa_Skip", v[4], 0, -2.3f, 2.8f, 0.9f), 0, 0);
		Teksti("Levataan_Aika", v[5], 0.5f, 0);
		Palkki("Levataan_Bar", v[5], 0.5f, -0.5f, 2);
		Teksti("Levataan_Skipteksti", Nappi("Lepaa_Skip", v[5], -1.4f, -2.3f, 2.4f, 0.9f), 0, 0);
		Nappi("Lepaa_FreeSkip", v[5], 1.4f, -2.3f, 2.4f, 0.9f);
	}

	// ---- Library (x -80): the worker who studies, the training views, pong ----

	static void Kirjasto()
	{
		Hahmo("Kirjasto_Malli", null, -81.5f, -2, 0.5f);
		Nappi("Koulutustarkastelu", null, -80, 0.5f, 2.4f, 1.2f, -0.5f);
		Nappi("PongStranger", null, -78, -2, 1, 1.8f, -0.5f);
		GameObject ko = pc.kirjastoObject = Uusi("KirjastoIkkuna", kamera, 0, 0, 4);
		Alue(ko, 7, 10);
		Nappi("Kirjasto_Exit", ko, 2.6f, 3.3f, 1, 0.8f, -0.3f);
		// Two pages: the choice of course and the course in progress.
		GameObject v = Uusi("KirjastoValinta", ko, 0, 0, -0.3f), k = Uusi("KirjastoKoulutus", ko, 0, 0, -0.3f);
		pc.kirjastoNakymat = new[] { v, k };
		Hahmo("Koulutus_Malli", v, -2, 1.2f, 0.7f);
		Teksti("Kirjasto1_Nimi", v, -0.4f, 3.2f);
		Kuva("Kirjasto1_Valokuva", v, -2, 3.1f);
		Teksti("Kirjasto1_Levelteksti", v, 1.5f, 3.2f);
		Palkki("Kirjasto1_Levelbar", v, 0.5f, 2.7f, 1.5f);
		Kuva("Kirjasto1_Reunat", v, 0, 0, 0.05f);
		string[] kurssit = { "Study", "Study hard", "Book marathon", "Endurance upgrade" };
		// The course buttons sit at y 1.1, -0.1, -1.3 and -2.5. The first three labels match the
		// names in tc.koulutustehtavat.
		for (int i = 1; i <= 4; i++) Teksti("KoulutusNimi" + i, Nappi("KoulutusTehtava" + i, v, 0.6f, 2.3f - 1.2f * i, 4, 1), -0.5f, 0, kurssit[i - 1]);
		// The price and its lock belong to the fourth course only.
		Teksti("kirjastoEndrHinta", Etsi("KoulutusTehtava4"), 1.4f, 0);
		GameObject lukko = tc.unlockedKirjastoObj = Kuva("EndrLukko", Etsi("KoulutusTehtava4"), 0, 0, -0.1f).gameObject;
		Alue(lukko, 4, 1);
		Teksti("unlockedatkirjastoteksti", lukko, 0, 0);
		Hahmo("Koulutus_Malli2", k, -2, 1.2f, 0.7f);
		Teksti("Koulutus_Nimi", k, -0.4f, 3.2f);
		Kuva("Koulutus_Valokuva", k, -2, 3.1f);
		Kuva("Koulutus_Sprite", k, -1, 0.6f);
		Teksti("Koulutus_Tyotehtava", k, 0.5f, 1.2f);
		Teksti("Koulutus_Aika", k, 0.5f, 0);
		Palkki("Koulutus_Bar", k, 0.5f, -0.5f, 2);
		Teksti("Koulutus_Skipteksti", Nappi("Koulutus_Skip", k, 0, -2.3f, 2.8f, 0.9f), 0, 0);
		// The library window starts hidden.
		ko.SetActive(false);
	}

	// ---- Wardrobe (x 40): the model, the choices and the wear and buy buttons ----

	static void Vaatekauppa()
	{
		Hahmo("VaateMalli", null, 40, -0.8f, 1);
		Teksti("Vaatevaihto_Nimiteksti", null, 40, 2.6f);
		Teksti("Vaatevaihto_Hintateksti", null, 40.4f, 2);
		Kuva("Vaatekauppa_Kolikko", null, 39.6f, 2);
		Nappi("Vaate-", null, 37.6f, 0, 0.9f, 1.2f, -1);
		Nappi("Vaate+", null, 42.4f, 0, 0.9f, 1.2f, -1);
		string[] lajit = { "paitaV", "housuV", "kenkaV", "hattuV", "lasiV", "partaV" };
		// Six category buttons run from x 37.5 to 42.5, 1 apart.
		for (int i = 0; i < 6; i++) Nappi(lajit[i], null, 37.5f + i, -3.3f, 0.9f, 0.8f, -1);
		PelaajaController pec = pc.GetComponent<PelaajaController>();
		// The wear and buy buttons share one position and size.
		pec.wearNappi = Nappi("wearnappi", null, 41.6f, -4.3f, 1.8f, 0.8f, -1);
		pec.buyNappi = Nappi("buynappi", null, 41.6f, -4.3f, 1.8f, 0.8f, -1);
		Nappi("Lopeta_Vaatevaihto", null, 38.4f, -4.3f, 1.8f, 0.8f, -1);
	}
}
