// What nothing started before: the day check at the start, the reset, the swipe.
using System;
using UnityEngine;
using Xunit;

public class DayTests : SceneTest
{
	// A save of a player past the tutorial whose last day was daysAgo days ago.
	void Tallennus(int daysAgo, int putkeen)
	{
		DateTime paiva = DateTime.Now.AddDays(-daysAgo);
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("Tutorial", 50);
		PlayerPrefs.SetString("KerjalaisenVaatekoodi", "0,0,0,0,0,0,-1");
		PlayerPrefs.SetInt("JouluToivotus", 1);
		PlayerPrefs.SetInt("edellinenPaiva", paiva.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", paiva.Year);
		PlayerPrefs.SetInt("paivatPutkeen", putkeen);
		PlayerPrefs.Save();
		Host.UsePrefs(prefsPath);
	}

	static TyontekijaController Tc()
	{
		return GameObject.Find("TyoController").GetComponent<TyontekijaController>();
	}

	[Fact]
	public void NewDayRollsCandidatesAndOpensTheDailyReward()
	{
		Tallennus(1, 2);
		Peli.Lataa();
		Run(2);
		Assert.Equal(3, PlayerPrefs.GetInt("paivatPutkeen"));
		Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("edellinenPaiva"));
		Assert.NotEmpty(Tc().iMyytavat);
		Assert.StartsWith("There are new workers", GameObject.Find("tausta_teksti").GetComponent<TextMesh>().text);
		Assert.True(Host.Tap("Continue_nappi"));
		Run(1);
		Assert.NotNull(GameObject.Find("DailyRewards"));
	}

	// A day missed breaks the streak; the same day goes on without a new roll or reward.
	[Fact]
	public void MissedDayRestartsTheStreakAndTheSameDayGoesOn()
	{
		Tallennus(3, 5);
		Peli.Lataa();
		Run(2);
		Assert.Equal(0, PlayerPrefs.GetInt("paivatPutkeen"));
		Host.Quit();
		Host.UsePrefs(prefsPath);
		Peli.Lataa();
		Run(2);
		Assert.Equal(0, PlayerPrefs.GetInt("paivatPutkeen"));
		Assert.Null(GameObject.Find("DailyRewards"));
	}

	// Sam was at work in room 1 with ten minutes left when the game was left two hours ago.
	[Fact]
	public void TimeAwayPaysAWorkingWorker()
	{
		PlayerPrefs.SetInt("Slices", 1000);
		PlayerPrefs.SetInt("OmatTyontekijat", 1);
		PlayerPrefs.SetString("Nimi0", "Sam");
		PlayerPrefs.SetString("Vaatekoodi0", "0,0,0,0,0,0,-1");
		PlayerPrefs.SetInt("Palkattu0", 1);
		PlayerPrefs.SetInt("TyontekijaLevel0", 1);
		PlayerPrefs.SetInt("Huonetila1", 4);
		PlayerPrefs.SetInt("Toissa0", 1);
		PlayerPrefs.SetInt("TehtavaNro0", 1);
		PlayerPrefs.SetInt("TyoAikaJaljella0", 600);
		PlayerPrefs.SetString("PoistumisAika", Convert.ToBase64String(BitConverter.GetBytes(DateTime.Now.AddHours(-2).Ticks)));
		Tallennus(0, 1);
		Peli.Lataa();
		Run(2);
		// The work done while away levels Sam up; that window comes first.
		Assert.StartsWith("Congratulations,\nSam", GameObject.Find("tausta_teksti").GetComponent<TextMesh>().text);
		Assert.True(Host.Tap("Continue_nappi"));
		Run(1);
		Assert.StartsWith("While you were away", GameObject.Find("tausta_teksti").GetComponent<TextMesh>().text);
		Assert.True(GameObject.Find("PeliController").GetComponent<PeliController>().slices > 1000);
		Assert.NotEqual(4, Tc().HaeHuoneenTila(1));
	}

	[Fact]
	public void ResetLeavesNoSaveBehind()
	{
		Tallennus(0, 1);
		Peli.Lataa();
		Run(2);
		Assert.True(Host.Tap("MenuNappi"));
		Run(1);
		Assert.True(Host.Tap("Menu_Options"));
		Run(1);
		Assert.True(Host.Tap("DeleteAllNappi"));
		Run(1);
		Assert.True(Host.Tap("Y_nappi"));
		Run(1);
		Assert.True(Host.Tap("Y_nappi"));
		Run(2);
		Assert.True(Host.Quitted);
		Assert.Equal("reset", Application.loadedLevelName);
		Host.UsePrefs(prefsPath);
		Assert.False(PlayerPrefs.HasKey("Level"));
	}

	[Fact]
	public void SwipeMovesTheCameraToTheNextView()
	{
		Tallennus(0, 1);
		Peli.Lataa();
		Run(2);
		Transform kamera = GameObject.Find("Main Camera").transform;
		Assert.Equal(0, kamera.position.x);
		// From the beggar to the breakfast board: a swipe to the right, back to the work view.
		Assert.True(Host.Press("Kerjalainen"));
		Assert.True(Host.Press("ruokalista"));
		Host.Release();
		Run(2);
		Assert.Equal(-40, kamera.position.x);
	}
}
