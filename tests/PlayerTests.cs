// Tests through the player's scene "peli": the start and a start from a save. (The purchase
// stand-in's test is in ServiceJobTests, through the menu.)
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
}
