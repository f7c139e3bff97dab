// The scene "peli", continued: the Inspector data lists, in their plainest working form.
using System;
using UnityEngine;

public static partial class Peli
{
	/// <summary>
	/// Every list below comes from the Tavara, Sarja and Vaatelista helpers at the end of the
	/// class. The only arithmetic per level is inside those helpers, so the literal arguments are
	/// the whole tuning. For example, Recycling's Sarja(10, 2, 2) gives ten levels whose bonuses
	/// are 2, 4 and so on up to 20.
	/// </summary>
	static void Data()
	{
		// Shop items: price grows by a factor a level, each level unlocks a few player levels later.
		pc.cpmUpgrades = new[] {
			Tavara("Multiplier", 100, 3, 2, 4, "Max multiplier x{0}", Sarja(6, 3, 1)),
			Tavara("Recycling", 20, 2.5f, 1, 3, "+{0} coins|min", Sarja(10, 2, 2)),
			Tavara("Begging sign", 150, 2.5f, 3, 3, "+{0} coins|min", Sarja(10, 10, 10)),
			Tavara("Harmonica", 600, 2.5f, 5, 3, "+{0} coins|min", Sarja(10, 30, 30)),
			Tavara("Guitar", 2500, 2.5f, 8, 3, "+{0} coins|min", Sarja(10, 100, 100)),
			Tavara("Juggling", 10000, 2.5f, 11, 3, "+{0} coins|min", Sarja(10, 300, 300)),
			Tavara("Magic tricks", 40000, 2.5f, 14, 3, "+{0} coins|min", Sarja(10, 1000, 1000)),
			Tavara("Puppet show", 150000, 2.5f, 17, 3, "+{0} coins|min", Sarja(10, 3000, 3000)),
			Tavara("Street band", 600000, 2.5f, 20, 3, "+{0} coins|min", Sarja(10, 10000, 10000)),
			Tavara("Mighty Toss", 300, 3, 4, 4, "Mighty toss more often", Sarja(8, 0, 0)) };
		// Sarja(n, 0, 0) gives n levels whose lisa is 0, so for these items the array only sets
		// the level count. The text has no {0} placeholder, so it is the same on every level.
		pc.powerupUpgrades = new[] {
			Tavara("Powerups", 1000, 2.5f, 3, 4, "Powerups last longer", Sarja(5, 0, 0)),
			Tavara("Rush Hour", 500, 2.2f, 5, 3, "Stronger rush hour", Sarja(9, 0, 0)),
			Tavara("Coin Cannon", 800, 2.2f, 6, 3, "Faster coin cannon", Sarja(9, 0, 0)),
			Tavara("Payday", 1500, 2.2f, 9, 3, "Bigger payday", Sarja(9, 0, 0)),
			Tavara("XP Boost", 1200, 2.2f, 7, 3, "Bigger XP boost", Sarja(9, 0, 0)) };
		// Home has four levels. They unlock at player levels 8, 14, 20 and 26 and cost 25000,
		// 200000, 1600000 and 12800000, because the growth factor is 8.
		KauppaTavara koti = Tavara("Home", 25000, 8, 8, 6, "", Sarja(4, 0, 0));
		// One name for each of the four levels, in the same order as places 1 to 4 in pc.paikka.
		koti.nimet = new[] { "Motel", "Bungalow", "Mansion", "Yacht" };
		// The last argument 0 binds to params float[] as a one-element array. Each trip therefore
		// gets exactly one level, with growth 1 and lisa 0.
		pc.ymparistoUpgrades = new[] {
			Tavara("Pet", 2000, 3, 3, 4, "", Sarja(6, 0, 0)), koti,
			Tavara("Caribbean trip", 50000, 1, 12, 0, "A trip to the Caribbean", 0),
			Tavara("Space travel", 1000000, 1, 25, 0, "A trip to space", 0),
			Tavara("Blimp ride", 5000, 1, 5, 0, "A ride in a blimp", 0) };
		// The price text written just below is the level-0 price, 500.
		pc.specials = new[] { Tavara("Scratch Card", 500, 1, 1, 0, "Scratch and win!", 0) };
		// PaivitaKauppa never fills the specials page: its texts are the Inspector's.
		foreach (TextMesh t in Etsi("KauppaObject_Special0").GetComponentsInChildren<TextMesh>())
			if (t.name != "Level") t.text = t.name == "Cost" ? "" + pc.specials[0].HaeHinta() : pc.specials[0].HaeTiedot();

		// Places: the street, motel, bungalow, mansion and yacht.
		string[] paikat = { "Street", "Motel", "Bungalow", "Mansion", "Yacht" };
		// There are five places, and index 0 is the street. The beggar and pet positions equal
		// those Koti gives the beggar and the pet at home.
		pc.paikka = new Paikat[5];
		// Kaistat returns a new array on each call, so no place shares its lane array with another
		// place or with the spawner.
		for (int i = 0; i < 5; i++)
			pc.paikka[i] = new Paikat {
				nimi = paikat[i], sprite = S(paikat[i]), pikkuKuva = S(paikat[i] + "Pieni"), koko = new Vector3(1, 1, 1),
				kerjalaisenPaikka = new Vector3(-1.08f, -2.2f, 0), kerjalaisenKoko = new Vector3(0.5f, 0.5f, 1), lemmikinPaikka = new Vector3(-0.3f, -2.6f, -0.1f),
				heittoKolikoidenRajat = new Vector2(-3.1f, -1.9f), kavelevienY = Kaistat() };

		// There are six tasks, and tehtavat, koodit and the loop bound must all stay the same
		// length.
		string[] tehtavat = { "Throw coins", "Collect coins", "Scratch card", "Pong", "Work", "Deposit" };
		string[] koodit = { "11,9,2,0,-1,17,-1", "9,5,10,0,-1,2,-1", "5,1,11,0,-1,3,4", "3,7,5,0,8,4,4", "11,9,13,0,-1,17,-1", "11,9,2,0,5,17,3" };
		pc.task = new Taskit[6];
		// Only "Work" (index 4) gets paaty 3; every other task gets 1. The vKoodi strings are
		// copied through unchanged.
		for (int i = 0; i < 6; i++) pc.task[i] = new Taskit { nimi = tehtavat[i], paaty = i == 4 ? 3 : 1, vKoodi = koodit[i] };

		// The movie order sets sceneNro 0, 1 and 2 through Elokuva's second argument.
		pc.elokuva = new[] {
			new Elokuvat { myPrefab = Elokuva("Avaruusmatka", 0), palkintoExp = 30000 },
			new Elokuvat { myPrefab = Elokuva("Karibia", 1), palkintoExp = 8000 },
			new Elokuvat { myPrefab = Elokuva("Ilmalaiva", 2), palkintoExp = 2000 } };
		// Ss numbers the sprite names from 0, so this gives sakkiMaassa0 to sakkiMaassa3.
		pc.sakkiMaassaSpritet = Ss("sakkiMaassa", 4);
		pc.rndSpritet = Ss("rnd", 6);

		// Clothes; the beggar wears shirt 57, pants 17, hat 29, shoes 1 and beard 5 from the start.
		PelaajaController pec = pc.GetComponent<PelaajaController>();
		// There are 68 shirts. Index 57 is owned along with indices 0 to 2, and its price is 150 +
		// 50·57 = 3000.
		pec.paidat = Vaatelista("Shirt", 68, 57);
		pec.housut = Vaatelista("Pants", 25, 17);
		pec.ylaHousut = Vaatelista("Belt", 25, 17);
		pec.hatut = Vaatelista("Hat", 44, 29);
		// Glasses take no third argument, so oma stays 0 and only glasses 0 to 2 start owned.
		pec.lasit = Vaatelista("Glasses", 11);
		pec.parrat = Vaatelista("Beard", 16, 5);
		pec.kengat = Vaatelista("Shoes", 18, 1);
		// Marks the odd-numbered beards 1, 3 and so on up to 15, which is 8 of the 16.
		for (int i = 1; i < pec.parrat.Length; i += 2) pec.parrat[i].vainMiehille = true;
		// The index must stay below the 44 hats.
		pec.hatut[35].unlockteksti = "Christmas gift";
		pec.varit = new[] { new Color(0.8f, 0.2f, 0.2f, 1), new Color(0.2f, 0.4f, 0.8f, 1), new Color(0.3f, 0.7f, 0.3f, 1), new Color(0.9f, 0.8f, 0.3f, 1) };
		pec.silmaVarit = new[] { new Color(0.3f, 0.2f, 0.1f, 1), new Color(0.2f, 0.4f, 0.8f, 1), new Color(0.3f, 0.6f, 0.3f, 1), new Color(0.5f, 0.5f, 0.5f, 1) };
		// Levels 2, 6, ... unlock a hat and levels 4, 8, ... a shirt.
		pc.lvlUnlock = new LevelUnlock[41];
		// Entries 0 to 40 are made. Entry 0, and every odd level, gets an empty vaatekappale and
		// unlocks nothing.
		for (int l = 0; l < 41; l++)
		{
			// Hats take index 12 + l/4: level 2 gives hat 12, level 6 gives hat 13, and level 38
			// gives hat 21. Shirts take index 40 + l/4: level 4 gives shirt 41, and level 40 gives
			// shirt 50. Every one of these indices stays inside its list.
			pc.lvlUnlock[l] = new LevelUnlock { vaatekappale = l % 4 == 2 ? "hattu" : l % 4 == 0 && l > 0 ? "paita" : "", vaateInd = l % 4 == 2 ? 12 + l / 4 : 40 + l / 4 };
			// The array is looked up by the strings "hattu" or "paita". Only non-empty entries
			// reach the lookup.
			if (pc.lvlUnlock[l].vaatekappale != "")
				pec.HaeVaatteenTaulukko(pc.lvlUnlock[l].vaatekappale)[pc.lvlUnlock[l].vaateInd].unlockteksti = "Unlocked at level " + l;
		}

		// Professions: the order is the one the scripts index (ammnimet, the hire rewards, the
		// workers' comments); tier 4 is hired with Virtual Cards.
		string[] ammatit = { "Construction Worker", "Postman", "Artist", "Cook", "Magician", "Scientist", "Doctor", "Computer Engineer", "Businessman", "Gardener", "Journalist", "Negotiator", "Teacher" };
		// Tiers run parallel to ammatit. They set rest time, task time and pay in the loop below.
		int[] tierit = { 0, 0, 1, 0, 2, 2, 3, 3, 4, 1, 1, 2, 1 };
		string[] tyot = { "Fix a fence|Lay bricks|Build a house", "Deliver letters|Deliver parcels|Sort the mail", "Paint a sign|Paint a portrait|Paint a mural",
			"Make soup|Cook dinner|Cater a party", "Card tricks|Kids' party|Stage show", "Run tests|Write a paper|Invent a gadget",
			"Check-up|Vaccinate|Operate", "Fix a printer|Make a website|Write an app", "Balance books|Trade stocks|Merge companies",
			"Mow the lawn|Plant trees|Design a park", "Write news|Interview|Investigate", "Haggle|Close a deal|Make peace", "Tutor|Teach a class|Give a lecture" };
		// These are the base seconds and pay of the three tasks of each profession, and they grow
		// with tier.
		int[] ajat = { 60, 300, 1200 };
		int[] palkat = { 100, 600, 3000 };
		tc.ammatit = new Ammatit[13];
		for (int i = 0; i < 13; i++)
		{
			// Rest time is 120 + 60·tier, which is 120 s at tier 0 and 360 s at tier 4.
			Ammatit a = tc.ammatit[i] = new Ammatit { nimi = ammatit[i], tier = tierit[i], valokuva = S(ammatit[i]), lepoaika = 120 + 60 * tierit[i], tyoTehtavat = new Tyotehtavat[3] };
			// Each tyot entry must split into at least three names, because j runs from 0 to 2.
			string[] t = tyot[i].Split('|');
			// Time is scaled by 1 + 0.5·tier and truncated: tier 1, task 0 gives 90, and tier 2,
			// task 2 gives 2400. Pay grows with (tier + 1)²: tier 2, task 0 gives 900, and tier 4,
			// task 2 gives 75000.
			for (int j = 0; j < 3; j++)
				a.tyoTehtavat[j] = new Tyotehtavat { tyotehtava = t[j], tyoaika = (int)(ajat[j] * (1 + 0.5f * a.tier)), palkka = palkat[j] * (a.tier + 1) * (a.tier + 1), sprite = S(t[j]) };
		}
		string[] etuliitteet = { "Lazy", "Sleepy", "Normal", "Active", "Hardworking", "Tireless" };
		float[] ajanKertoimet = { 1.4f, 1.2f, 1, 0.9f, 0.8f, 0.7f };
		float[] palkanKertoimet = { 0.8f, 0.9f, 1, 1.1f, 1.25f, 1.5f };
		int[] lepo = { 1, 2, 3, 5, 8, 0 };
		tc.etuliitteet = new EtuLiitteet[6];
		// The colour runs from (0, 1, 0.5) for "Lazy" to (1, 0, 0.5) for "Tireless", in fifths.
		// "Tireless" is the one with vasymysKerrat 0.
		for (int i = 0; i < 6; i++) tc.etuliitteet[i] = new EtuLiitteet { etuLiite = etuliitteet[i], vari = new Color(i / 5f, 1 - i / 5f, 0.5f, 1), tyoaikaKerroin = ajanKertoimet[i], palkkaKerroin = palkanKertoimet[i], vasymysKerrat = lepo[i] };
		// These three names match the first three courses the library view labels. The fourth
		// library course has no entry here.
		tc.koulutustehtavat = new[] {
			new Koulutustehtavat { sprite = S("Study"), nimi = "Study", hinta = 500, aika = 300, exp = 50 },
			new Koulutustehtavat { sprite = S("Study hard"), nimi = "Study hard", hinta = 2000, aika = 900, exp = 150 },
			new Koulutustehtavat { sprite = S("Book marathon"), nimi = "Book marathon", hinta = 8000, aika = 2700, exp = 400 } };
	}

	/// <summary>
	/// This builds an arithmetic series of maara values: Sarja(6, 3, 1) gives 3, 4, 5, 6, 7, 8. If
	/// maara is 0, the array is empty.
	/// </summary>
	static float[] Sarja(int maara, float alku, float askel)
	{
		float[] s = new float[maara];
		for (int i = 0; i < maara; i++) s[i] = alku + askel * i;
		return s;
	}

	/// <summary>
	/// There is one level per value in lisat. Level i unlocks at taso + tasoVali·i, and its text is
	/// tiedot formatted with that level's value.
	/// </summary>
	static KauppaTavara Tavara(string nimi, int hinta, float kasvu, int taso, int tasoVali, string tiedot, params float[] lisat)
	{
		KauppaTavara t = new KauppaTavara { nimi = nimi, lvlTiedot = new LevelTiedot[lisat.Length] };
		for (int i = 0; i < lisat.Length; i++)
			t.lvlTiedot[i] = new LevelTiedot { hinta = (int)Math.Round(hinta * Math.Pow(kasvu, i) / 5) * 5, lisa = lisat[i], unlockedAtLevel = taso + tasoVali * i, tiedot = string.Format(tiedot, lisat[i]) };
		return t;
	}

	// The first three of a kind are owned, and so are those the beggar wears from the start.
	static Vaatteet[] Vaatelista(string nimi, int maara, int oma = 0)
	{
		// Sprites are named with the 0-based index, such as "Shirt0", while display names are
		// 1-based, such as "Shirt 1".
		Vaatteet[] v = new Vaatteet[maara];
		for (int i = 0; i < maara; i++)
			v[i] = new Vaatteet { sprite = S(nimi + i), nimi = nimi + " " + (i + 1), avattu = i < 3 || i == oma, hinta = 150 + 50 * i, variMahdollisuus = i % 3 == 1 };
		return v;
	}
}
