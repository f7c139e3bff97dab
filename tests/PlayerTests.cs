// Tests through the player's scene "peli": the start, a start from a save, the first taps of
// a new player. (The purchase stand-in's test is in ServiceJobTests, through the menu.)
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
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
		Aseta("Level", 5, "Exp", 5400, "Slices", 1234, "Setelit", 7, "Tutorial", 50, "KerjalaisenVaatekoodi", "3,4,5,0,2,6,-1");
		Kaynnista();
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
}
