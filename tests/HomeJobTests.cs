// The jobs at home (J01-J12, J45, J46), each from its taps to its result through the player's
// scene, most from a save of today past the tutorial; and the rules they rest on that can fail
// by themselves.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeJobTests : SceneTest
{
	// A save of today past the tutorial with the level and coins given (exp at the level's
	// start) and other keys; then the scene is loaded.
	void Aloita(int level, int slices, params object[] muut)
	{
		int[] alut = { 0, 0, 301, 1101, 2601, 5351 };
		object[] p = { "Tutorial", 50, "Level", level, "Exp", level < 6 ? alut[level] : 0, "Slices", slices,
			"KerjalaisenVaatekoodi", "0,0,0,0,0,0,-1", "JouluToivotus", 1, "KirjastossaVierailtu", 1,
			"edellinenPaiva", DateTime.Now.DayOfYear, "edellinenVuosi", DateTime.Now.Year };
		Aseta(p);
		Aseta(muut);
		Kaynnista();
	}

	static void SuljeIkkunat()
	{
		for (int i = 0; i < 5 && GameObject.Find("Continue_nappi") != null; i++) Napauta("Continue_nappi");
	}

	static int Luku(string nimi)
	{
		return int.Parse(Teksti(nimi), NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
	}

	// Waits for the powerup balloon to float onto the screen, or left of x, looking every step
	// seconds; pops it and gives the name it shows ("" for the coin and card drops).
	static string Pallo(float x = 3, float askel = 1)
	{
		Transform p = GameObject.Find("powerup").transform;
		for (int i = 0; i < 400 / askel && !(p.position.x < x && p.position.y < 3); i++) Run(askel);
		Napauta("powerup");
		GameObject t = GameObject.Find("SpawnTeksti2(Clone)");
		return t == null ? "" : t.GetComponent<TextMesh>().text;
	}

	// Holds Bansku for three seconds and gives the coins gained by three seconds after.
	static int PidaBanskua()
	{
		int kolikot = Luku("sText");
		Assert.True(Host.Press("Bansku"));
		Run(3);
		Host.Release();
		Run(3);
		return Luku("sText") - kolikot;
	}

	[Fact]
	public void TappingBanskuRaisesTheMultiplierStacksCoinsAndMightyTosses()
	{
		Aloita(5, 0);
		for (int i = 0; i < 60; i++)
		{
			Assert.True(Host.Tap("Bansku"));
			Run(0.13f);
		}
		Run(3);
		Assert.True(GameObject.Find("Rahapino0").GetComponent<SpriteRenderer>().color.a > 0.9f);
		Napauta("MenuNappi", "Menu_Stats");
		// 59 taps throw a coin each and the 60th, the Mighty Toss, 5 to 10; at x2 they pay more.
		Assert.InRange(Luku("KolikoitaHeitetty"), 64, 69);
		Assert.True(Luku("sText") > Luku("KolikoitaHeitetty"));
	}

	// A coin counts in coins a minute (x12) for the ten half-second samples it lies in.
	[Fact]
	public void ACoinCountsInCoinsPerMinuteForFiveSeconds()
	{
		Aloita(5, 0);
		Napauta("Bansku");
		for (int i = 0; i < 150 && Teksti("sMinText") != "12"; i++) Host.Step();
		Run(4.75f);
		Assert.Equal("12", Teksti("sMinText"));
		Run(0.5f);
		Assert.Equal("0", Teksti("sMinText"));
	}

	// At the yacht passers-by throw often; their coins (+160 or more, where a tap's coin shows
	// +1 or +2) and a Virtual Card are picked up.
	[Fact]
	public void PassersByThrowCoinsAndCardsToPickUp()
	{
		Aloita(30, 0, "Ymparistolevel", 4, "KauppaYmparisto1", 4);
		bool kolikko = false;
		for (int i = 0; i < 1200 && Teksti("seteliText") == "0"; i++)
		{
			Run(0.25f);
			Host.Tap("HeittoKolikko(Clone)");
			kolikko |= Host.SceneObjects().Any(g => g.name == "SpawnTeksti0(Clone)" && g.GetComponent<TextMesh>().text.Length > 3);
		}
		Assert.True(kolikko);
		Assert.Equal("1", Teksti("seteliText"));
	}

	// The balloon's coin drop: a tap aims at a coin on the screen, whichever lies first in the
	// scene, and each takes one tap.
	[Fact]
	public void TheBalloonsCoinsArePickedUpOneTapEach()
	{
		// With this seed the first balloon drops seven coins, three of them on the screen.
		Host.Seed(3);
		Aloita(5, 0);
		Assert.Equal("", Pallo());
		Run(1.5f);
		for (int i = 0, kolikot = 0; i < 3; i++)
		{
			Napauta(1.5f, "HeittoKolikko(Clone)");
			Assert.True(Luku("sText") > kolikot);
			kolikot = Luku("sText");
		}
	}

	[Fact]
	public void CoinCannonFiresWhileHeldUntilItsTimerRunsOut()
	{
		// With this seed the first balloon is the cannon; the loop stays for any other order.
		Host.Seed(10);
		Aloita(5, 0);
		for (int i = 0; i < 12 && Pallo() != "Coin Cannon"; i++) Run(5);
		Run(3);
		Assert.EndsWith("s", Teksti("PowerupAika"));
		Assert.True(PidaBanskua() >= 15);
		for (int i = 0; i < 30 && GameObject.Find("PowerupLaskin(Clone)") != null; i++) Run(1);
		Assert.InRange(PidaBanskua(), 1, 2);
	}

	// On a wide screen the balloon is popped at its left edge: it floats off and the next one is
	// drawn before the powerup starts, and still the one popped is what starts.
	[Fact]
	public void ABalloonPoppedAtTheLeftEdgeStartsItsOwnPowerup()
	{
		Host.Seed(10);
		Screen.width = 1500;
		try
		{
			Aloita(5, 0);
			Assert.Equal("Coin Cannon", Pallo(-4.6f, 0.1f));
			Run(2);
			Assert.True(PidaBanskua() >= 15);
		}
		finally
		{
			Screen.width = 640;
		}
	}

	// A new player's tutorial up to step 7 (found Change Inc.), with the rush hour's coins and
	// cards picked up or not.
	void TutorialVaiheeseen7(bool kerataan)
	{
		Peli.Lataa();
		Run(1.5f);
		for (int i = 0; i < 10; i++)
		{
			Host.Tap("Bansku");
			Run(0.25f);
		}
		Run(3);
		for (int i = 0; i < 40 && Teksti("tutTekstia") == "2|11"; i++)
		{
			Run(1);
			Host.Tap("HeittoKolikko(Clone)");
		}
		Napauta("ShopNappi", "KauppaObject_CPM1", "Y_nappi", "ShopNappi");
		Assert.Equal("Rush Hour", Pallo());
		for (int i = 0; i < 80 && Teksti("tutTekstia") == "5|11"; i++)
		{
			Run(0.5f);
			if (kerataan) Host.Tap("HeittoKolikko(Clone)");
		}
		// The coins picked up may have raised the level, whose dialog is closed first.
		SuljeIkkunat();
		Napauta("NuoliVasen");
		Assert.Equal("7|11", Teksti("tutTekstia"));
	}

	[Fact]
	public void FoundingChangeIncWithoutItsCoinsIsRefused()
	{
		TutorialVaiheeseen7(false);
		Assert.True(Luku("sText") < 99);
		Napauta("perustayritys", "Y_nappi");
		Assert.Equal("You don't have\nenough Coins\nto do that.", Teksti("tausta_teksti"));
		Assert.NotNull(GameObject.Find("TyopaikkaMyytavana"));
		Assert.Equal("7|11", Teksti("tutTekstia"));
	}

	[Fact]
	public void TutorialRunsFromItsFirstStepToItsEnd()
	{
		TutorialVaiheeseen7(true);
		int kolikot = Luku("sText");
		Napauta("perustayritys", "Y_nappi");
		Assert.Equal(kolikot - 99, Luku("sText"));
		Assert.Null(GameObject.Find("TyopaikkaMyytavana"));
		Napauta("TyoIkkunaNappi", "TyontekijaObject0", "Y_nappi");
		SuljeIkkunat();
		Napauta("Huone_Odottaa_Tyo1");
		for (int i = 0; i < 60 && Teksti("tutTekstia2").StartsWith("Workers get"); i++) Run(1);
		kolikot = Luku("sText");
		Napauta("Kaytossa_Skip", "Y_nappi");
		Run(1);
		Assert.Equal("You have completed\nthe tutorial!", Teksti("tausta_teksti"));
		Assert.True(Luku("sText") >= kolikot + 2500);
		Assert.Null(GameObject.Find("TutorialTausta"));
		Assert.Equal(50, PlayerPrefs.GetInt("Tutorial"));
	}

	[Fact]
	public void ShopIsClosedUntilItsTutorialStep()
	{
		Peli.Lataa();
		Run(1.5f);
		Napauta("ShopNappi");
		Assert.Equal("Complete the tutorial first!", Teksti("tausta_teksti"));
		Assert.Null(GameObject.Find("Kauppa"));
	}

	// From the menu the shop opens, and once the menu has closed the normal GUI stays hidden and the
	// swipe off, also when a slow frame closes the menu after the shop has opened.
	[Fact]
	public void ShopOpensClosesSwitchesTabsAndOpensFromTheMenu()
	{
		Aloita(10, 0);
		Napauta("ShopNappi");
		Assert.Equal("Max multiplier x3", Teksti("Description", "KauppaObject_CPM0"));
		Napauta("KauppaNakyma1");
		Assert.Null(GameObject.Find("CPMNakyma"));
		Assert.Equal("+50% duration", Teksti("Description", "KauppaObject_Powerup0"));
		Napauta("KauppaNakyma3");
		Assert.Equal("500", Teksti("Cost", "KauppaObject_Special0"));
		Napauta("ShopNappi");
		Assert.Null(GameObject.Find("Kauppa"));
		Napauta("MenuNappi");
		Host.frameTime = 0.12f;
		Assert.True(Host.Tap("AvaaKauppaMenusta"));
		Host.Run(1);
		Assert.NotNull(GameObject.Find("CPMNakyma"));
		Assert.Null(GameObject.Find("ScrollMenu"));
		Assert.Null(GameObject.Find("SubGUI1"));
		Assert.False(Camera.main.GetComponent<SwipeControl>().paalla);
		NoErrors();
	}

	[Fact]
	public void BuyingTheMultiplierRaisesItsLevelAndPrice()
	{
		Aloita(10, 1000);
		Napauta("ShopNappi", "KauppaObject_CPM0", "Y_nappi");
		Assert.Equal(900, Luku("sText"));
		Assert.Equal("1", Teksti("Level", "KauppaObject_CPM0"));
		Assert.Equal("300", Teksti("Cost", "KauppaObject_CPM0"));
		Assert.Equal("Max multiplier x4", Teksti("Description", "KauppaObject_CPM0"));
		Assert.Equal(1, PlayerPrefs.GetInt("KauppaCPM0"));
	}

	// J47: the max multiplier bought at level 5 (x7) is the same after a restart.
	[Fact]
	public void TheMultiplierBoughtIsTheSameAfterARestart()
	{
		Aloita(22, 30000, "KauppaCPM0", 4);
		Napauta("ShopNappi", "KauppaObject_CPM0", "Y_nappi");
		Assert.Equal(7, GameObject.Find("PeliController").GetComponent<PeliController>().maxKolikkoKerroin);
		Uudestaan();
		Assert.Equal(7, GameObject.Find("PeliController").GetComponent<PeliController>().maxKolikkoKerroin);
	}

	[Fact]
	public void BuyingWithoutEnoughCoinsIsRefused()
	{
		Aloita(5, 50);
		Napauta("ShopNappi", "KauppaObject_CPM0", "Y_nappi");
		Assert.Equal("You don't have\nenough coins\nto buy that.", Teksti("tausta_teksti"));
		Assert.Equal(50, Luku("sText"));
		Assert.Equal("0", Teksti("Level", "KauppaObject_CPM0"));
	}

	// Item 0, the general powerup upgrade, keeps its level after a restart.
	[Fact]
	public void PowerupUpgradeKeepsItsLevelAfterARestart()
	{
		Aloita(5, 5000);
		Napauta("ShopNappi", "KauppaNakyma1", "KauppaObject_Powerup0", "Y_nappi");
		Assert.Equal(4000, Luku("sText"));
		Assert.Equal("1", Teksti("Level", "KauppaObject_Powerup0"));
		Uudestaan();
		Napauta("ShopNappi", "KauppaNakyma1");
		Assert.Equal("1", Teksti("Level", "KauppaObject_Powerup0"));
		Assert.Equal("2,500", Teksti("Cost", "KauppaObject_Powerup0"));
	}

	[Fact]
	public void BuyingThePetShowsItAndSavesItsLevel()
	{
		Aloita(5, 3000);
		Napauta("ShopNappi", "KauppaNakyma2", "KauppaObject_Ymparisto0", "Y_nappi");
		Assert.Equal(1000, Luku("sText"));
		Assert.Equal("elainpaa0", GameObject.Find("elainpaa").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("ElainLevel"));
		Assert.Equal("1", Teksti("Level", "KauppaObject_Ymparisto0"));
	}

	[Fact]
	public void BuyingTheMansionMovesHomeAndSendsItsAchievement()
	{
		Aloita(20, 2000000, "Ymparistolevel", 2, "KauppaYmparisto1", 2);
		Napauta("ShopNappi", "KauppaNakyma2", "KauppaObject_Ymparisto1", "Y_nappi");
		Assert.StartsWith("You bought the mansion!", Teksti("tausta_teksti"));
		Assert.Equal(400000, Luku("sText"));
		Assert.Equal("Mansion", GameObject.Find("Ymparisto").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(3, PlayerPrefs.GetInt("Ymparistolevel"));
		Assert.Contains("Game services: achievement 2", Host.Log);
	}

	[Fact]
	public void BlimpRidePlaysToItsEndAndPaysItsExp()
	{
		Aloita(5, 10000);
		Napauta("ShopNappi", "KauppaNakyma2", "KauppaObject_Ymparisto4", "Y_nappi");
		Run(3);
		Assert.Equal(-120, Camera.main.transform.position.x);
		Run(25);
		Assert.Equal(0, Camera.main.transform.position.x);
		Assert.Equal("2,000", Teksti("ExpMaarat"));
		Assert.Equal(5000, Luku("sText"));
		Assert.Contains("Game services: achievement 5", Host.Log);
	}

	// Tickets are bought until one shows a prize three times; it pays the prize the table shows,
	// in coins or in Virtual Cards.
	[Fact]
	public void ScratchCardPaysItsThreeOfAKind()
	{
		Aloita(5, 20000);
		Napauta("ShopNappi", "KauppaNakyma3");
		for (int lippu = 0; lippu < 10; lippu++)
		{
			int kolikot = Luku("sText"), kortit = Luku("seteliText");
			Napauta("KauppaObject_Special0", "Y_nappi", "Voittoluokat");
			string[] taulukko = Enumerable.Range(0, 12).Select(i => Teksti("LuokkaTeksti" + i)).ToArray();
			Napauta("Arpaan");
			for (int i = 0; i < 9; i++) Napauta("ruutu" + i);
			IGrouping<string, string> kolme = Enumerable.Range(0, 9).Select(i => GameObject.Find("Voitto" + i).GetComponent<SpriteRenderer>().sprite.name)
				.GroupBy(s => s).FirstOrDefault(g => g.Count() == 3);
			Run(6);
			Assert.Equal(0, Camera.main.transform.position.x);
			if (kolme == null)
			{
				Assert.Equal(kolikot - 500, Luku("sText"));
				continue;
			}
			int voitto = int.Parse(taulukko[int.Parse(kolme.Key.Substring(12)) - 1], NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
			Assert.StartsWith("Congratulations", Teksti("tausta_teksti"));
			Assert.True(Luku("sText") == kolikot - 500 + voitto && Luku("seteliText") == kortit
				|| Luku("sText") == kolikot - 500 && Luku("seteliText") == kortit + voitto);
			return;
		}
		Assert.Fail("no ticket won");
	}

	// Plays pong until its end: with the paddle held under the ball (press and release), or not.
	static void Pong(bool pelataan)
	{
		string pidetty = null;
		for (int i = 0; i < 3000 && GameObject.Find("PongPeli") != null; i++)
		{
			float ero = GameObject.Find("Kuula").transform.position.x - GameObject.Find("P1").transform.position.x;
			string nappi = !pelataan ? null : ero > 0.3f ? "PongOikea" : ero < -0.3f ? "PongVasen" : null;
			if (nappi != pidetty)
			{
				if (pidetty != null) Host.Release();
				if (nappi != null) Assert.True(Host.Press(nappi));
				pidetty = nappi;
			}
			Host.Step();
		}
		if (pidetty != null) Host.Release();
		NoErrors();
	}

	[Fact]
	public void PongLostKeepsTheStakeAndWonPaysItDouble()
	{
		Aloita(5, 20000);
		Napauta("NuoliVasen", "NuoliVasen", "PongStranger");
		Assert.Equal("Challenge stranger\nin pong for\n1,300?", Teksti("tausta_teksti"));
		Napauta("Y_nappi");
		Assert.Equal(18700, Luku("sText"));
		Pong(false);
		Assert.Equal(18700, Luku("sText"));
		Napauta("PongStranger", "Y_nappi");
		Pong(true);
		Assert.Equal("Congratulations,\nyou won\n2,600!", Teksti("tausta_teksti"));
		Assert.Equal(20000, Luku("sText"));
		Assert.Equal(2, PlayerPrefs.GetInt("PongKerrat"));
	}

	[Fact]
	public void PongIsThreeGamesADay()
	{
		Aloita(5, 20000, "PongKerrat", 3);
		Napauta("NuoliVasen", "NuoliVasen", "PongStranger");
		Assert.Equal("Come back tomorrow\nfor more challenges!", Teksti("tausta_teksti"));
		Assert.Equal(20000, Luku("sText"));
	}

	[Fact]
	public void LevelUpUnlocksAHatAndGivesAVirtualCard()
	{
		Aloita(1, 0, "Exp", 295);
		for (int i = 0; i < 12; i++)
		{
			Assert.True(Host.Tap("Bansku"));
			Run(0.25f);
		}
		Run(3);
		Assert.Equal("2", Teksti("LevelTeksti"));
		Assert.Equal("1", Teksti("seteliText"));
		Assert.Equal("You unlocked\nHat 13!", Teksti("tausta_teksti"));
		Assert.EndsWith("level 2!", Teksti("OmaLevelViestiTeksti"));
		Assert.Equal(1, PlayerPrefs.GetInt("hattu12"));
	}
}
