// The jobs of the beggar's look, the menus and the services, each tried through the
// player's scene and its taps: clothes, scenery, breakfast, tasks, daily rewards, Virtual Cards,
// ads, settings, help, info, stats, game services, level progress, save and load.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ServiceJobTests : SceneTest
{
	// A player past the tutorial at level 5, last started today, with 100,000 coins and 30
	// Virtual Cards; lisat are more keys and values. The scene loads with the given seed.
	void Aloita(int siemen, params object[] lisat)
	{
		object[] perus = { "Tutorial", 50, "Level", 5, "Exp", 5400, "Slices", 100000, "Setelit", 30, "JouluToivotus", 1,
			"KerjalaisenVaatekoodi", "57,17,29,0,-1,5,1", "edellinenPaiva", DateTime.Now.DayOfYear, "edellinenVuosi", DateTime.Now.Year };
		Aseta(perus);
		Aseta(lisat);
		Host.Seed(siemen);
		Kaynnista();
	}

	void Aloita(params object[] lisat)
	{
		Aloita(1, lisat);
	}

	// Taps each object in turn, as a user would, with a second between.
	static new void Napauta(params string[] nimet)
	{
		SceneTest.Napauta(1, nimet);
	}

	static string Kuva(string nimi)
	{
		Sprite s = GameObject.Find(nimi).GetComponent<SpriteRenderer>().sprite;
		return s == null ? null : s.name;
	}

	static string Vaatteet()
	{
		return GameObject.Find("Kerjalainen").GetComponent<Ihminen>().HaeVaateKoodi();
	}

	// Lets time run until the object shows, at most the given seconds.
	static void OdotaNakyviin(string nimi, float enintaan)
	{
		for (float t = 0; t < enintaan && GameObject.Find(nimi) == null; t += 5) Run(5);
		Assert.NotNull(GameObject.Find(nimi));
	}

	[Fact]
	public void ClothesArePickedBrowsedAndWornInTheWardrobe()
	{
		Aloita();
		Napauta("MenuNappi", "Aloita_Vaatevaihto", "lasiV");
		Assert.Equal("None", Teksti("Vaatevaihto_Nimiteksti"));
		Napauta("Vaate+");
		Assert.Equal("Glasses 1", Teksti("Vaatevaihto_Nimiteksti"));
		Napauta("wearnappi", "Lopeta_Vaatevaihto");
		Assert.Equal("57,17,29,0,0,5,1", Vaatteet());
		Assert.Equal(0, Camera.main.transform.position.x);
		Assert.NotNull(GameObject.Find("MenuNappi"));
	}

	// A swipe out of the wardrobe goes home and ends it, as its back button does.
	[Fact]
	public void ASwipeOutOfTheWardrobeEndsIt()
	{
		Aloita();
		Napauta("MenuNappi", "Aloita_Vaatevaihto");
		Pyyhkaise("VaateMalli", "Vaate+");
		Assert.Equal(0, Camera.main.transform.position.x);
		Assert.NotNull(GameObject.Find("NuoliVasen"));
		Assert.NotNull(GameObject.Find("MenuNappi"));
	}

	[Fact]
	public void ClothesAreBoughtWithCoinsAndWorn()
	{
		Aloita();
		Napauta("MenuNappi", "Aloita_Vaatevaihto", "lasiV", "Vaate+", "Vaate+", "Vaate+", "Vaate+", "buynappi");
		Assert.Equal("Buy Glasses 4\nfor 300 coins?", Teksti("tausta_teksti"));
		Napauta("Y_nappi");
		Assert.Equal("99,700", Teksti("sText"));
		Assert.Equal("57,17,29,0,3,5,1", Vaatteet());
		Assert.Equal(1, PlayerPrefs.GetInt("lasit3"));
	}

	[Fact]
	public void ClothesDearerThanTheCoinsAreNotBought()
	{
		Aloita("Slices", 100);
		Napauta("MenuNappi", "Aloita_Vaatevaihto", "lasiV", "Vaate+", "Vaate+", "Vaate+", "Vaate+", "buynappi", "Y_nappi");
		Assert.Equal("You don't have\nenough coins to buy\nGlasses 4.", Teksti("tausta_teksti"));
		Assert.Equal("100", Teksti("sText"));
		Assert.False(PlayerPrefs.HasKey("lasit3"));
	}

	[Fact]
	public void PlaceAndPetAreSwitchedFromTheMenu()
	{
		Aloita("Ymparistolevel", 2, "ElainLevel", 3);
		Assert.Equal("Bungalow", Kuva("Ymparisto"));
		Napauta("MenuNappi", "Menu_Switch", "Switch_Ymparisto-", "Switch_Ymparisto-", "Switch_Elain-");
		Assert.Equal("StreetPieni", Kuva("VaihtuvaYmparistoKuva"));
		Assert.Equal("elain1", Kuva("VaihtuvaElainKuva"));
		Napauta("Switch_HyvaksyValinta");
		Assert.Equal("Street", Kuva("Ymparisto"));
		Assert.Equal("elainpaa1", Kuva("elainpaa"));
	}

	[Fact]
	public void BreakfastBoardShowsTodaysMenu()
	{
		Aloita("rLista0", "Ham & Eggs", "rLista1", "Toast", "rLista2", "Tea");
		Napauta("ruokalista");
		Assert.Equal("<color=#aba092>Today's Breakfast</color>\n\nHam & Eggs\nToast\nTea", Teksti("RuokalistaTeksti"));
		Napauta("tyhjaruokalista");
		Assert.Null(GameObject.Find("RuokalistaTeksti"));
	}

	// Seed 2 offers the deposit task first (the pong task is out after three games a day); five
	// cards changed to coins fill it. The next offer, another task, is declined; a dialog asked
	// meanwhile is held back until then.
	[Fact]
	public void RandomTaskIsAcceptedCountedAndPaidOrDeclined()
	{
		Aloita(2, "PongKerrat", 3);
		OdotaNakyviin("Taskvalo", 750);
		Napauta("Taskvalo");
		Assert.StartsWith("We offer you a great deal!", Teksti("TaskTeksti"));
		Napauta("TaskKylla");
		Assert.NotNull(GameObject.Find("TaskMittari"));
		Napauta("ylaPalkkiCoinsTarkastelu", "Vaihtoraha2", "Y_nappi");
		Assert.StartsWith("Task completed!", Teksti("tausta_teksti"));
		Assert.Null(GameObject.Find("TaskMittari"));
		Assert.Equal(1, PlayerPrefs.GetInt("Taskeja"));
		Napauta("Continue_nappi", "MenuYlaosa");
		OdotaNakyviin("Taskvalo", 840);
		Napauta("Taskvalo");
		Assert.DoesNotContain("great deal", Teksti("TaskTeksti"));
		// An exchange asked while the offer is up waits for its own answer, not the Yes given
		// before.
		string kortit = Teksti("seteliText");
		PeliController pc = GameObject.Find("PeliController").GetComponent<PeliController>();
		pc.StartCoroutine(pc.Vaihtoraha(2));
		Run(1);
		Assert.Equal(kortit, Teksti("seteliText"));
		Napauta("TaskEi");
		Assert.StartsWith("Change ", Teksti("tausta_teksti"));
		Napauta("N_nappi");
		Assert.Equal(kortit, Teksti("seteliText"));
		Assert.Null(GameObject.Find("Taskvalo"));
		Assert.Null(GameObject.Find("TaskMittari"));
	}

	// Each day of a streak gives its own prize: the day before today's start is saved with the
	// streak so far (day 0: a start two days ago ends the streak).
	[Theory]
	[InlineData(0, "you received 2,000 coins!$")]
	[InlineData(1, "you received\na free Scratch Card!$")]
	[InlineData(2, "you received [\\d,]+ coins!$")]
	[InlineData(3, "you received [12] Virtual Cards!$")]
	[InlineData(4, "you received [\\d,]+ coins\nand 1 Virtual Cards!$")]
	[InlineData(5, "you received ((7,500|10,000|15,000|25,000) coins|[3578] Virtual Cards|(5,000|7,500|10,000) coins\nand [123] Virtual Cards)!$")]
	public void DailyRewardGivesEachDaysPrize(int paiva, string palkinto)
	{
		DateTime edellinen = DateTime.Now.AddDays(paiva == 0 ? -2 : -1);
		Aloita("edellinenPaiva", edellinen.DayOfYear, "edellinenVuosi", edellinen.Year, "paivatPutkeen", paiva - 1);
		Napauta("Continue_nappi");
		Assert.Equal("Day " + (paiva + 1), Teksti("RewardsNPaiva"));
		string kortit = Teksti("seteliText"), kolikot = Teksti("sText");
		Napauta("PainaTastaReward");
		Run(1);
		Assert.Matches("^Congratulations,\n" + palkinto, Teksti("tausta_teksti"));
		Napauta("Continue_nappi");
		if (paiva == 1) Assert.Equal(120, Camera.main.transform.position.x);
		else Assert.True(kortit != Teksti("seteliText") || kolikot != Teksti("sText"));
		Assert.Null(GameObject.Find("DailyRewards"));
	}

	// The purchase stand-in answers unpaid; only a test's own setting makes it pay.
	[Fact]
	public void PurchasesAreUnpaidUnlessATestPays()
	{
		Aloita();
		Napauta("MenuNappi", "Menu_VirtualCards", "OstaVC1");
		Assert.Equal("30", Teksti("seteliText"));
		Assert.Contains("Purchase: virtual_cards_25 not paid (no billing service)", Host.Log);
		Ostokset.maksaa = true;
		try
		{
			Napauta("OstaVC1");
		}
		finally
		{
			Ostokset.maksaa = false;
		}
		Assert.Equal("55", Teksti("seteliText"));
		Assert.Equal("Thanks for your support!\n\nHere's\n25 Virtual Cards!", Teksti("tausta_teksti"));
		Assert.Contains("Ads: set ad free", Host.Log);
	}

	[Fact]
	public void VirtualCardsAreExchangedForCoins()
	{
		Aloita();
		Napauta("ylaPalkkiCoinsTarkastelu", "Vaihtoraha1");
		Assert.Equal("Change 1 Virtual Cards\nto 2,000 coins?", Teksti("tausta_teksti"));
		Napauta("Y_nappi");
		Assert.Equal("102,000", Teksti("sText"));
		Assert.Equal("29", Teksti("seteliText"));
		Assert.Equal(29, PlayerPrefs.GetInt("Setelit"));
	}

	[Fact]
	public void TooFewCardsToExchangeOfferMoreToBuy()
	{
		Aloita();
		Napauta("ylaPalkkiCoinsTarkastelu", "Vaihtoraha5", "Y_nappi");
		Assert.StartsWith("You don't have\nenough Virtual Cards", Teksti("tausta_teksti"));
		Napauta("Y_nappi");
		Assert.Contains("Purchase: virtual_cards_120 not paid (no billing service)", Host.Log);
		Assert.Equal("100,000", Teksti("sText"));
		Assert.Equal("30", Teksti("seteliText"));
	}

	// The menu shows that a video is there, and shows it again after one is watched.
	[Fact]
	public void VideoAdGivesAFreeVirtualCard()
	{
		Aloita();
		Napauta("MenuNappi");
		Assert.Equal("rnd3", Kuva("Menu_OnkoVideoita0"));
		Napauta("Menu_VirtualCards", "VCFree", "Y_nappi");
		Run(3);
		Assert.Equal("Thanks for watching,\nYou earned a free virtual card!", Teksti("tausta_teksti"));
		Assert.Equal("31", Teksti("seteliText"));
		Assert.Equal(1, PlayerPrefs.GetInt("TunninKatsotutVideot"));
		Assert.Equal("rnd3", Kuva("Menu_OnkoVideoita2"));
	}

	// Five videos watched in the last hour of today: no more this hour.
	[Fact]
	public void NoMoreThanFiveVideoAdsAnHour()
	{
		Aloita("TunninKatsotutVideot", 5, "ViimeTunti", 23, "ViimePaiva", DateTime.Now.DayOfYear);
		Napauta("MenuNappi");
		Assert.Null(Kuva("Menu_OnkoVideoita0"));
		Napauta("Menu_VirtualCards", "VCFree");
		Assert.Equal("There's no video ad\navailable at this time :(", Teksti("tausta_teksti"));
		Assert.DoesNotContain("Video ad: playing", Host.Log);
	}

	// A player who has played on another day gets interstitials: the saved wait runs out, one is
	// shown and the next wait, 90 to 599 s for the day's first two, is saved on quit.
	[Fact]
	public void InterstitialAdIsShownWhenItsWaitRunsOut()
	{
		Aloita("paivapelattu", 1, "AikaSeurMainokseen", 20);
		Assert.Contains("Ads: interstitial requested", Host.Log);
		Assert.DoesNotContain("Ads: interstitial shown", Host.Log);
		Run(20);
		Assert.Contains("Ads: interstitial shown", Host.Log);
		Assert.Equal(1, PlayerPrefs.GetInt("PaivanIntersitial"));
		Host.Quit();
		Host.UsePrefs(prefsPath);
		Assert.InRange(PlayerPrefs.GetInt("AikaSeurMainokseen"), 80, 599);
	}

	// Music and sounds are on until turned off, also for a save made before the options were
	// ever opened; turned off, they stay off after a restart.
	[Fact]
	public void MusicAndSoundTogglesAreKeptAcrossARestart()
	{
		Aloita();
		Assert.False(GameObject.Find("MusicManager").GetComponent<MusicManager>().OnkoMutella());
		Napauta("MenuNappi", "Menu_Options", "MusiikkiCB", "SfxCB");
		Uudestaan();
		MusicManager musiikki = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		Assert.True(musiikki.OnkoMutella());
		Assert.False(musiikki.kaytaSfx);
		Napauta("MenuNappi", "Menu_Options");
		Assert.Equal("MusiikkiCBPois", Kuva("MusiikkiCB"));
		Assert.Equal("SfxCBPois", Kuva("SfxCB"));
	}

	[Fact]
	public void NotificationTogglesReachTheNotificationService()
	{
		Aloita();
		Napauta("MenuNappi", "Menu_Options", "Notification1CB", "Notification2CB", "Notification2CB");
		Assert.Contains("Notifications: notification 1 off", Host.Log);
		Assert.Contains("Notifications: notification 2 on", Host.Log);
		Assert.Equal(0, PlayerPrefs.GetInt("Notification1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Notification2"));
	}

	[Fact]
	public void HelpPagesShowTheirTexts()
	{
		Aloita();
		Napauta("MenuNappi", "Menu_Help", "help2");
		Assert.StartsWith("Workers have their own rooms", Teksti("MenuInfotekstia"));
		Napauta("MenuSubBackNappi", "help5");
		Assert.StartsWith("Play every day to receive a daily reward.", Teksti("MenuInfotekstia"));
		Napauta("MenuSubBackNappi", "MenuBackNappi");
		Assert.NotNull(GameObject.Find("Menu_Help"));
	}

	[Fact]
	public void InfoButtonsOpenTheirPopUps()
	{
		Aloita();
		Napauta("ShopNappi", "Info0");
		Assert.StartsWith("Multiplier-upgrade increases", Teksti("tausta_teksti"));
		Napauta("Continue_nappi", "KauppaNakyma1", "Info3");
		Assert.StartsWith("During the rush hour", Teksti("tausta_teksti"));
	}

	[Fact]
	public void StatsPageShowsTheRecordsAndSendsThemToTheLeaderboards()
	{
		Aloita("EnnatysCPM", 120, "KolikoitaHeitetty", 3456, "RahaaKaytetty", 5000, "VCKaytetty", 30);
		Napauta("MenuNappi", "Menu_Stats");
		Assert.Equal("120", Teksti("ennatysCPM"));
		Assert.Equal("3,456", Teksti("KolikoitaHeitetty"));
		Assert.Equal("105,000", Teksti("ennatysRahaaTienattu"));
		Assert.Equal("30", Teksti("ennatysVCKaytetty"));
		Assert.Contains("Game services: leaderboard 3 score 120", Host.Log);
		Assert.Contains("Game services: achievement 20", Host.Log);
	}

	[Fact]
	public void LeaderboardsAndAchievementsOpenInTheGameService()
	{
		Aloita();
		Napauta("MenuNappi", "Menu_Stats", "AvaaLeaderboards", "AvaaAchievements");
		Assert.Contains("Game services: leaderboards not available", Host.Log);
		Assert.Contains("Game services: achievements not available", Host.Log);
	}

	[Fact]
	public void LevelProgressWindowShowsTheExpOfTheLevel()
	{
		Aloita();
		Napauta("ylaPalkkiLevelTarkastelu");
		Assert.Equal("Level Progress:\n49/4,500", Teksti("tausta_teksti"));
	}

	// Clothes worn, an upgrade bought and a worker hired from the saved hire list are all back,
	// with the coins and the level, after a quit and a new start.
	[Fact]
	public void ProgressIsBackAfterQuitAndRestart()
	{
		Aloita("MyynnissaOlevat", 1, "MyytavaNimi0", "Sam", "MyytavaEtuliite0", 2, "MyytavaAmmattiNro0", 0, "MyytavaVaatekoodi0", "11,9,2,0,-1,17,-1");
		Napauta("MenuNappi", "Aloita_Vaatevaihto", "lasiV", "Vaate+", "wearnappi", "Lopeta_Vaatevaihto");
		Napauta("ShopNappi", "KauppaObject_CPM1", "Y_nappi", "ShopNappi");
		Napauta("NuoliVasen", "TyoIkkunaNappi", "TyontekijaObject0", "Y_nappi");
		string kolikot = Teksti("sText");
		Uudestaan();
		Assert.Equal(kolikot, Teksti("sText"));
		Assert.Equal("5", Teksti("LevelTeksti"));
		Assert.Equal("57,17,29,0,0,5,1", Vaatteet());
		Assert.Equal("2", Teksti("sMinText"));
		Napauta("NuoliVasen", "TyoIkkunaNappi", "Tyo_Omat");
		Assert.Equal("Sam", Teksti("Nimi"));
	}

	// Through the player's command, as a user presses the GUI button.
	[Fact]
	public void SignInButtonReachesTheServiceAndItsAnswerComesBack()
	{
		TextWriter ulos = Console.Out;
		Console.SetIn(new StringReader("click Click\nquit\n"));
		Console.SetOut(TextWriter.Null);
		try
		{
			Program.Main(new[] { "--prefs", prefsPath });
		}
		finally
		{
			Console.SetOut(ulos);
		}
		Assert.Single(Host.Log.FindAll(l => l == "Game services: no service to sign in to"));
		Assert.Single(Host.Log.FindAll(l => l == "Player Disconected Event received"));
	}
}
