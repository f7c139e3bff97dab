// Tests through the player's scene "peli": the start, a start from a save, the first taps of
// a new player, and the purchase stand-in.
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
	static string Teksti(string nimi)
	{
		return GameObject.Find(nimi).GetComponent<TextMesh>().text;
	}

	// PeliController's Awake and Start run without an error and the tutorial begins.
	[Fact]
	public void FreshStartShowsTheTutorial()
	{
		Peli.Lataa();
		Run(1.5f);
		Assert.StartsWith("Look at this poor fellow", Teksti("tutTekstia2"));
		Assert.Equal("0", Teksti("sText"));
	}

	[Fact]
	public void StartFromASaveLoadsLevelCoinsAndClothes()
	{
		PlayerPrefs.SetInt("Level", 5);
		PlayerPrefs.SetInt("Exp", 5400);
		PlayerPrefs.SetInt("Slices", 1234);
		PlayerPrefs.SetInt("Setelit", 7);
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetString("KerjalaisenVaatekoodi", "3,4,5,0,2,6,-1");
		PlayerPrefs.Save();
		Host.UsePrefs(prefsPath);
		Peli.Lataa();
		Run(1.5f);
		Assert.Equal("5", Teksti("LevelTeksti"));
		Assert.Equal("1,234", Teksti("sText"));
		Assert.Equal("7", Teksti("seteliText"));
		Assert.Equal("3,4,5,0,2,6,-1", GameObject.Find("Kerjalainen").GetComponent<Ihminen>().HaeVaateKoodi());
		Assert.Null(GameObject.Find("TutorialTausta"));
	}

	// A new player, tried as a new user would, can throw the first coins by tapping Bansku and
	// see them counted; ten quick taps take the tutorial to its next step.
	[Fact]
	public void NewPlayerThrowsCoinsByTappingBansku()
	{
		Peli.Lataa();
		Run(1.5f);
		for (int i = 0; i < 10; i++)
		{
			Assert.True(Host.Tap("Bansku"));
			Run(0.25f);
		}
		Run(3);
		Assert.True(int.Parse(Teksti("sText")) >= 10);
		Assert.Equal("2|11", Teksti("tutTekstia"));
	}

	// The purchase stand-in answers unpaid; only a test's own setting makes it pay.
	[Fact]
	public void PurchasesAreUnpaidUnlessATestPays()
	{
		Peli.Lataa();
		Run(1.5f);
		PeliController pc = GameObject.Find("PeliController").GetComponent<PeliController>();
		pc.OstoPyynto(1);
		Assert.Equal(0, pc.setelit);
		Assert.Contains("Purchase: virtual_cards_25 not paid (no billing service)", Host.Log);
		Ostokset.maksaa = true;
		try
		{
			pc.OstoPyynto(1);
		}
		finally
		{
			Ostokset.maksaa = false;
		}
		Assert.Equal(25, pc.setelit);
	}
}
