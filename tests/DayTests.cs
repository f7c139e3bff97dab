// What nothing started before: the day check at the start, the reset, the swipe.
using System;
using UnityEngine;
using Xunit;

public class DayTests : SceneTest
{
	// A save of a player past the tutorial whose last day was daysAgo days ago; then the scene
	// is loaded.
	void Tallennus(int daysAgo, int putkeen)
	{
		DateTime paiva = DateTime.Now.AddDays(-daysAgo);
		Aseta("Level", 3, "Tutorial", 50, "KerjalaisenVaatekoodi", "0,0,0,0,0,0,-1", "JouluToivotus", 1,
			"edellinenPaiva", paiva.DayOfYear, "edellinenVuosi", paiva.Year, "paivatPutkeen", putkeen);
		Kaynnista(2);
	}

	static TyontekijaController Tc()
	{
		return GameObject.Find("TyoController").GetComponent<TyontekijaController>();
	}

	// A day missed breaks the streak and rolls new workers; the same day goes on without a new
	// roll or reward.
	[Fact]
	public void MissedDayRestartsTheStreakAndTheSameDayGoesOn()
	{
		Tallennus(3, 5);
		Assert.Equal(0, PlayerPrefs.GetInt("paivatPutkeen"));
		Assert.StartsWith("There are new workers", Teksti("tausta_teksti"));
		Uudestaan(2);
		Assert.Equal(0, PlayerPrefs.GetInt("paivatPutkeen"));
		Assert.Null(GameObject.Find("tausta_teksti"));
		Assert.Null(GameObject.Find("DailyRewards"));
	}

	// Sam was at work in room 1 with ten minutes left when the game was left two hours ago.
	[Fact]
	public void TimeAwayPaysAWorkingWorker()
	{
		Aseta("Slices", 1000, "OmatTyontekijat", 1, "Nimi0", "Sam", "Vaatekoodi0", "0,0,0,0,0,0,-1", "Palkattu0", 1,
			"TyontekijaLevel0", 1, "Huonetila1", 4, "Toissa0", 1, "TehtavaNro0", 1, "TyoAikaJaljella0", 600,
			"PoistumisAika", Convert.ToBase64String(BitConverter.GetBytes(DateTime.Now.AddHours(-2).Ticks)));
		Tallennus(0, 1);
		// The work done while away levels Sam up; that window comes first.
		Assert.StartsWith("Congratulations,\nSam", Teksti("tausta_teksti"));
		Assert.True(Host.Tap("Continue_nappi"));
		Run(1);
		Assert.StartsWith("While you were away", Teksti("tausta_teksti"));
		Assert.True(GameObject.Find("PeliController").GetComponent<PeliController>().slices > 1000);
		Assert.NotEqual(4, Tc().HaeHuoneenTila(1));
	}

	[Fact]
	public void ResetLeavesNoSaveBehind()
	{
		Tallennus(0, 1);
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
		Transform kamera = GameObject.Find("Main Camera").transform;
		Assert.Equal(0, kamera.position.x);
		// From the beggar to the breakfast board: a swipe to the right, back to the work view.
		Pyyhkaise("Kerjalainen", "ruokalista");
		Assert.Equal(-40, kamera.position.x);
	}
}
