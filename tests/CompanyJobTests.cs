// The company's jobs (J13-J27), each from its taps to its result through the player's scene,
// started from a save of today; and the rules they rest on that can fail by themselves.
using System;
using UnityEngine;
using Xunit;

public class CompanyJobTests : SceneTest
{
	const string Vaatteet = "6,6,0,-25,4,9,13";
	PeliController pc;
	TyontekijaController tc;

	// A save of today past the tutorial with coins and cards and two candidates, Anna and Leo (a
	// businessman, profession 8, paid in Virtual Cards); with a level, Sam the construction worker
	// is hired into a room in the state given. Then the scene is loaded.
	void Aloita(int slices = 100000, int setelit = 100, int level = 0, int tila = 2, int huone = 1, params object[] muut)
	{
		Aseta("Tutorial", 50, "Level", 3, "Slices", slices, "Setelit", setelit, "KerjalaisenVaatekoodi", Vaatteet,
			"JouluToivotus", 1, "TutorialPalkattu", 1, "KirjastossaVierailtu", 1, "edellinenPaiva", DateTime.Now.DayOfYear,
			"edellinenVuosi", DateTime.Now.Year, "MyynnissaOlevat", 2, "MyytavaNimi0", "Anna", "MyytavaVaatekoodi0", Vaatteet,
			"MyytavaNimi1", "Leo", "MyytavaAmmattiNro1", 8, "MyytavaVaatekoodi1", Vaatteet);
		if (level > 0)
			Aseta("OmatTyontekijat", 1, "Nimi0", "Sam", "Vaatekoodi0", Vaatteet, "Palkattu0", huone, "TyontekijaLevel0", level,
				"KerratLepoon0", 1, "Huonetila" + huone, tila);
		Aseta(muut);
		Kaynnista();
		pc = GameObject.Find("PeliController").GetComponent<PeliController>();
		tc = GameObject.Find("TyoController").GetComponent<TyontekijaController>();
	}

	static float KameraX()
	{
		return Camera.main.transform.position.x;
	}

	// J13
	[Fact]
	public void ArrowsAndMenuButtonsMoveBetweenTheViews()
	{
		Aloita();
		Napauta("NuoliVasen");
		Assert.Equal(-40, KameraX());
		Napauta("MenuNappi", "KirjastoNappi");
		Assert.Equal(-80, KameraX());
		Napauta("TyoNappi");
		Assert.Equal(-40, KameraX());
		Napauta("MenuYlaosa", "NuoliOikea");
		Assert.Equal(0, KameraX());
		Napauta("NuoliOikea");
		Assert.Equal(40, KameraX());
	}

	// A swipe turns no view while a room, a worker's card or the new-floor view is open, and turns
	// it again once they are left.
	[Fact]
	public void ASwipeWaitsUntilTheViewsAreLeft()
	{
		Aloita(level: 1, muut: new object[] { "Kerrokset", 1 });
		Napauta("NuoliVasen", "huone1");
		Pyyhkaise("Odottaa_Levelteksti", "Odottaa_Valokuva");
		Assert.Equal(-40, KameraX());
		Assert.Equal("Sam", Teksti("Odottaa_Nimi"));
		Napauta("Odottaa_Valokuva");
		Pyyhkaise("huone3", "huone1");
		Assert.Equal(-40, KameraX());
		Assert.Equal("Sam", Teksti("Nimi", "Tarkastelu"));
		Napauta("Tarkastelu_Back", "Huone_Exit", "upgradeTyopaikkaa");
		Pyyhkaise("huone6", "huone4");
		Assert.Equal(-40, KameraX());
		Napauta("Kerros_Exit");
		Pyyhkaise("huone3", "huone1");
		Assert.Equal(0, KameraX());
	}

	// J14
	[Fact]
	public void WorkMenuFromTheMenuShowsCandidatesAndOwnWorkers()
	{
		Aloita(level: 1);
		Napauta("MenuNappi", "AvaaTyoMenusta");
		Assert.Equal(-40, KameraX());
		Assert.Equal("Anna", Teksti("Nimi", "TyontekijaObject0"));
		Napauta("Tyo_Omat");
		Assert.Null(GameObject.Find("HireSivu"));
		Assert.Equal("Sam", Teksti("Nimi", "OmaTyoObject0"));
		Napauta("Tyo_Hire");
		Assert.Equal("Leo", Teksti("Nimi", "TyontekijaObject1"));
		Napauta("TyoIkkunaNappi");
		Assert.Null(GameObject.Find("TyoIkkuna"));
	}

	// J15
	[Fact]
	public void HiringForCoinsPutsTheWorkerInTheFirstFreeRoom()
	{
		Aloita();
		Napauta("NuoliVasen", "TyoIkkunaNappi", "TyontekijaObject0");
		Assert.Equal("Hire Anna for\n2,500 coins?", Teksti("tausta_teksti"));
		Napauta("Y_nappi");
		Assert.Equal("97,500", Teksti("sText"));
		Assert.Equal("Hired into\nroom 1!", Teksti("tausta_teksti"));
		Assert.Equal("Anna", Teksti("Odottaa_Nimi"));
		Assert.Equal(1, PlayerPrefs.GetInt("Palkattu0"));
	}

	[Fact]
	public void HiringABusinessmanCostsVirtualCards()
	{
		Aloita(setelit: 150);
		Napauta("NuoliVasen", "TyoIkkunaNappi", "TyontekijaObject1", "Y_nappi");
		Assert.Equal("30", Teksti("seteliText"));
		Assert.Equal("100,000", Teksti("sText"));
		Assert.Equal("Leo", Teksti("Odottaa_Nimi"));
	}

	// The tutorial's earlier steps are not saved (they are played in the tutorial's tests): a new
	// player is put at step 8, the work menu.
	[Fact]
	public void TheFirstCandidateIsFreeInTheTutorial()
	{
		Peli.Lataa();
		Run(1.5f);
		GameObject.Find("PeliController").GetComponent<PeliController>().tutorial = 8;
		Napauta("NuoliVasen", "TyoIkkunaNappi");
		Assert.Equal("FREE", Teksti("Cost", "TyontekijaObject0"));
		Napauta("TyontekijaObject0");
		Assert.EndsWith(" for\n0 coins?", Teksti("tausta_teksti"));
		Napauta("Y_nappi");
		Assert.Equal("0", Teksti("sText"));
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialPalkattu"));
		Assert.Equal("10|11", Teksti("tutTekstia"));
	}

	[Fact]
	public void HiringNeedsAFreeRoom()
	{
		Aloita(level: 1, muut: new object[] { "Huonetila2", 0 });
		Napauta("NuoliVasen", "TyoIkkunaNappi", "TyontekijaObject0");
		Assert.Equal("There's no empty\nroom available...", Teksti("tausta_teksti"));
		Assert.Equal("100,000", Teksti("sText"));
	}

	// J16
	[Fact]
	public void RefreshingTheCandidatesCostsFiveVirtualCards()
	{
		Aloita();
		Napauta("NuoliVasen", "TyoIkkunaNappi", "RefreshJobs", "Y_nappi");
		Assert.Equal("95", Teksti("seteliText"));
		Assert.Equal(7, PlayerPrefs.GetInt("MyynnissaOlevat"));
		Assert.NotNull(GameObject.Find("TyontekijaObject6"));
	}

	// J17: Fix a fence takes 1m 24s and pays 80.
	[Fact]
	public void AWorkerWalksInWorksIsPaidAndRests()
	{
		Aloita(level: 1);
		Napauta("NuoliVasen", "huone1", "Huone_Odottaa_Tyo1");
		Assert.Equal("Waiting Sam\nto arrive", Teksti("ToArriveTeksti"));
		Run(15);
		Assert.Equal(4, tc.HaeHuoneenTila(1));
		Assert.Equal("Fix a fence", Teksti("Kaytossa_Tyotehtava"));
		Run(120);
		// Paid by the minute while at work; the task's pay, 80 at level 1, is counted when done.
		Assert.True(pc.slices >= 100079);
		Assert.True(PlayerPrefs.GetInt("TopWorker0") >= 80);
		Assert.Equal(5, tc.HaeHuoneenTila(1));
	}

	// J18
	[Fact]
	public void SkippingWorkCostsAVirtualCardAndPaysTheRestAtOnce()
	{
		Aloita(level: 1);
		Napauta("NuoliVasen", "huone1", "Huone_Odottaa_Tyo1");
		Run(15);
		Napauta("Kaytossa_Skip");
		Assert.Equal("Skip Sam's work\n for 1 virtual cards?", Teksti("tausta_teksti"));
		Napauta("Y_nappi");
		Assert.Equal("99", Teksti("seteliText"));
		Assert.True(pc.slices >= 100077);
		Assert.Equal("Sam\nGoing home", Teksti("ToArriveTeksti"));
	}

	// J19
	[Fact]
	public void SkippingRestCostsAVirtualCard()
	{
		Aloita(level: 1, tila: 5, muut: new object[] { "LepoJaljella0", 100 });
		Napauta("NuoliVasen", "huone1", "Lepaa_Skip", "Y_nappi");
		Assert.Equal("99", Teksti("seteliText"));
		Assert.Equal(2, tc.HaeHuoneenTila(1));
		Assert.NotNull(GameObject.Find("HuoneOdottaa"));
	}

	// J20: the ad stand-in plays the video for 3 s.
	[Fact]
	public void AVideoAdSkipsTheRest()
	{
		Aloita(level: 1, tila: 5, muut: new object[] { "LepoJaljella0", 100 });
		Napauta("NuoliVasen", "huone1", "Lepaa_FreeSkip", "Y_nappi");
		Run(4);
		Assert.Equal("Thanks for watching,\nSam is now fully rested!", Teksti("tausta_teksti"));
		Assert.Equal(2, tc.HaeHuoneenTila(1));
		Assert.Equal("100", Teksti("seteliText"));
		Assert.Equal(1, PlayerPrefs.GetInt("TunninKatsotutVideot"));
	}

	// J21
	[Fact]
	public void TheReadyLightOpensTheWaitingRoomAndARoomOpensByATap()
	{
		Aloita(level: 1);
		Napauta("Huonevalo");
		Assert.Equal(-40, KameraX());
		Assert.Equal("Sam", Teksti("Odottaa_Nimi"));
		Napauta("Huone_Exit", "huone2");
		Assert.NotNull(GameObject.Find("Huone_Tyhja_Hire"));
	}

	// J22
	[Fact]
	public void BuyingARoomUnlocksIt()
	{
		Aloita();
		Napauta("NuoliVasen", "huone3");
		Assert.Equal("5000", Teksti("Huone_Lukittu_Hinta"));
		Napauta("Huone_Lukittu_Buy", "Y_nappi");
		Assert.Equal("95,000", Teksti("sText"));
		Assert.Equal(1, PlayerPrefs.GetInt("Huonetila3"));
		Assert.NotNull(GameObject.Find("Huone_Tyhja_Hire"));
	}

	[Fact]
	public void ARoomStaysLockedWithoutEnoughCoins()
	{
		Aloita(slices: 4999);
		Napauta("NuoliVasen", "huone3", "Huone_Lukittu_Buy", "Y_nappi");
		Assert.Equal("You don't have\nenough coins\nto do that.", Teksti("tausta_teksti"));
		Assert.Equal(0, tc.HaeHuoneenTila(3));
	}

	// J23: the first floor for 10 Virtual Cards, then the second for 4,000,000 coins; the sign on
	// the roof, now up at the top bar, is still reached by a tap.
	[Fact]
	public void BuildingFloorsForCardsAndForCoins()
	{
		Aloita(slices: 5000000);
		Napauta("NuoliVasen", "upgradeTyopaikkaa", "Kerros_OstaVC", "Y_nappi");
		Assert.Equal("90", Teksti("seteliText"));
		// A floor's step is the camera's scroll step, more than a room's 2.03 height.
		Assert.Equal(2.2433f, GameObject.Find("huone4").transform.position.y - GameObject.Find("huone1").transform.position.y, 3);
		Napauta("upgradeTyopaikkaa", "Kerros_OstaCoins", "Y_nappi");
		Assert.Equal("1,000,000", Teksti("sText"));
		Assert.Equal(2, PlayerPrefs.GetInt("Kerrokset"));
		// The floor's exp took the player to level 4, which gives a shirt. Scrolled up a floor.
		Napauta("Continue_nappi");
		Pyyhkaise("huone4", "huone1");
		Napauta("huone7");
		Assert.NotNull(GameObject.Find("Huone_Lukittu_Buy"));
	}

	// J24
	[Fact]
	public void InspectAWorkerGoBackAndFireHim()
	{
		Aloita(level: 1);
		Napauta("NuoliVasen", "TyoIkkunaNappi", "Tyo_Omat", "OmaTyoObject0");
		Assert.Equal("Construction Worker", Teksti("Ammatti", "Tarkastelu"));
		Napauta("Tarkastelu_Back");
		Assert.Null(GameObject.Find("Tarkastelu"));
		Napauta("OmaTyoObject0", "Tarkastelu_Fire");
		Assert.Equal("Fire Sam?", Teksti("tausta_teksti"));
		Napauta("Y_nappi");
		Assert.Equal(0, PlayerPrefs.GetInt("OmatTyontekijat"));
		Assert.Equal(1, tc.HaeHuoneenTila(1));
		Assert.Null(GameObject.Find("OmaTyoObject0"));
	}

	// Firing Sam moves Liz down a number, with her task and earnings; the cards are named by
	// their places again, so the next fire takes the right card.
	[Fact]
	public void FiringMovesTheNextWorkerDownWithHerTaskAndEarnings()
	{
		Aloita(level: 1, muut: new object[] { "OmatTyontekijat", 2, "Nimi1", "Liz", "Vaatekoodi1", Vaatteet, "Palkattu1", 2,
			"TyontekijaLevel1", 1, "KerratLepoon1", 1, "Huonetila2", 4, "Toissa1", 1, "TehtavaNro1", 1, "TyoAikaJaljella1", 600, "TopWorker1", 900 });
		Napauta("NuoliVasen", "TyoIkkunaNappi", "Tyo_Omat", "OmaTyoObject0", "Tarkastelu_Fire", "Y_nappi");
		Napauta("Tyo_Hire", "TyontekijaObject0", "Y_nappi", "Continue_nappi", "Continue_nappi", "Huone_Exit", "TyoIkkunaNappi", "Tyo_Omat");
		Assert.Equal("Liz", Teksti("Nimi", "OmaTyoObject0"));
		Assert.Equal("Anna", Teksti("Nimi", "OmaTyoObject1"));
		Uudestaan();
		Assert.Equal("Fix a fence", tc.HaeHuoneenTehtavaNimi(2));
		Napauta("NuoliVasen", "TopWorker_Avaa");
		Assert.Equal("Liz", Teksti("TopWorkerNimi1"));
		Assert.Equal("900", Teksti("TopWorkerRaha1"));
	}

	// J25: Study costs 500 coins and gives 50 exp, all of it (below level 5's 136, so no level up).
	[Fact]
	public void TrainingInTheLibraryAndSkippingIt()
	{
		Aloita(level: 5);
		Napauta("NuoliVasen", "huone1", "Odottaa_Valokuva", "Tarkastelu_Upgrade", "KoulutusTehtava1", "Y_nappi");
		Assert.Equal(-80, KameraX());
		Assert.Equal("99,500", Teksti("sText"));
		Assert.Equal("Study", Teksti("Koulutus_Tyotehtava"));
		Napauta("Koulutus_Skip", "Y_nappi");
		Assert.Equal("98", Teksti("seteliText"));
		Assert.Equal("Sam's education\nhas ended.", Teksti("tausta_teksti"));
		Assert.Equal(50, tc.iOmat[0].tyo.exp);
		Assert.Equal(2, tc.HaeHuoneenTila(1));
	}

	[Fact]
	public void AWorkerStudiesOnceADay()
	{
		Aloita(level: 5, muut: new object[] { "Koulutettu1", 1 });
		Napauta("NuoliVasen", "huone1", "Odottaa_Valokuva", "Tarkastelu_Upgrade", "KoulutusTehtava1");
		Assert.Equal("Sam is exhausted\nfrom studying too\nmuch today.", Teksti("tausta_teksti"));
		Assert.Equal("100,000", Teksti("sText"));
	}

	// From the library a worker is picked in the list of own workers; a resting one can't study,
	// and the work button closes the list.
	[Fact]
	public void OnlyAReadyWorkerIsPickedForStudyInTheLibrary()
	{
		Aloita(level: 5, tila: 5, muut: new object[] { "LepoJaljella0", 100 });
		Napauta("NuoliVasen", "NuoliVasen", "Koulutustarkastelu", "OmaTyoObject0");
		Assert.Equal("Worker must be ready\nin order you\ncan train him/her.", Teksti("tausta_teksti"));
		Napauta("Continue_nappi", "TyoIkkunaNappi");
		Assert.Null(GameObject.Find("TyoIkkuna"));
		Assert.Null(GameObject.Find("TyoIkkunaNappi"));
		Assert.NotNull(GameObject.Find("NuoliOikea"));
	}

	// J26
	[Fact]
	public void EnduranceUpgradeForVirtualCards()
	{
		Aloita(level: 10);
		Napauta("NuoliVasen", "huone1", "Odottaa_Valokuva", "Tarkastelu_Upgrade");
		Assert.Equal("2", Teksti("kirjastoEndrHinta"));
		Napauta("KoulutusTehtava4", "Y_nappi");
		Assert.Equal("98", Teksti("seteliText"));
		Assert.Equal(1, PlayerPrefs.GetInt("Etuliite0"));
		Assert.Equal(1, PlayerPrefs.GetInt("TyontekijaLevel0"));
	}

	// J27
	[Fact]
	public void TopWorkersPanelShowsWhatTheWorkerEarned()
	{
		Aloita(level: 1, muut: new object[] { "TopWorker0", 1234 });
		Napauta("NuoliVasen", "TopWorker_Avaa");
		Assert.Equal("Sam", Teksti("TopWorkerNimi1"));
		Assert.Equal("1,234", Teksti("TopWorkerRaha1"));
		Napauta("TopWorker_Exit");
		Assert.Null(GameObject.Find("TopWorkers"));
	}

	// RandPuhe goes on to the upper floors when nobody works on the ground floor.
	[Fact]
	public void AWorkerOnAnUpperFloorTalksWhileTheGroundFloorIsIdle()
	{
		Aloita(level: 1, tila: 4, huone: 4, muut: new object[] { "Kerrokset", 1, "Toissa0", 1, "TyoAikaJaljella0", 600, "TehtavaNro0", 1 });
		Run(60);
		Assert.NotEqual("", tc.iOmat[0].oPKupla.GetComponent<TextMesh>().text);
	}
}
