// Scripts that keep the clock, the frame rate, saved data and the music.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the clock, frame-rate, menu and music scripts through a scene harness. Each test adds
/// components, calls Wake to start them, then advances time with Run or Host.Step and checks the
/// text or clip they produce. The menu test calls Host.BeginLoad between two Wake calls, so the
/// second component must read back the menu the first one drew.
/// </summary>
public class ServiceTests : SceneTest
{
	[Fact]
	public void AikaControlWritesTheClockEverySecond()
	{
		GUIText teksti = Add<GUIText>("teksti");
		Add<AikaControl>("kello");
		Wake();
		// After 0.9 seconds nothing is written yet; 0.2 seconds more crosses the one-second mark.
		Run(0.9f);
		Assert.Equal("", teksti.text);
		Run(0.2f);
		Assert.Matches("^" + DateTime.Now.DayOfWeek + "     \\d{1,2}   \\d{1,2}$", teksti.text);
	}

	[Fact]
	public void FpsShowsTheFrameRate()
	{
		GUIText text = Add<GUIText>("fps");
		text.gameObject.AddComponent<Fps>();
		Wake();
		Run(0.6f);
		// For a frame time of 0.02 this expects "50.00".
		Assert.Equal((1 / Host.frameTime).ToString("f2"), text.text);
	}

	[Fact]
	public void StringSplitNumeroReadsTheNumberAfterTheSeparator()
	{
		Assert.Equal(12, StringSplit.Numero("taso:12", ":"));
	}

	[Fact]
	public void SatunnaisuuttaDrawsAMenuThatTheNextSceneLoads()
	{
		Satunnaisuutta aamu = Add<Satunnaisuutta>("aamiainen");
		Wake();
		aamu.ArvoRuokalista();
		string menu = aamu.HaeRuokalista();
		Host.BeginLoad("Test");
		Satunnaisuutta seuraava = Add<Satunnaisuutta>("aamiainen");
		Wake();
		seuraava.LataaRuokalista();
		Assert.Equal(menu, seuraava.HaeRuokalista());
		string[] lines = menu.Split('\n');
		Assert.Equal(5, lines.Length);
		// Only lines three to five must be non-empty; the first two may be blank.
		Assert.DoesNotContain("", lines.Skip(2));
	}

	[Fact]
	public void MusicManagerPlaysTheTracksInAShuffledLoop()
	{
		GameObject go = new GameObject("MusicManager");
		for (int i = 0; i < 16; i++) go.AddComponent<AudioSource>();
		MusicManager music = go.AddComponent<MusicManager>();
		music.mainMusics = new[] { Host.Clip("a", 1), Host.Clip("b", 1), Host.Clip("c", 1) };
		Host.Seed(2);
		Wake();
		// GetComponent returns the first of the sixteen sources, the one this test watches.
		AudioSource source = go.GetComponent<AudioSource>();
		List<AudioClip> played = new List<AudioClip> { source.clip };
		for (int i = 0; i < 10 * 30; i++)
		{
			Host.Step();
			// Logs a clip only when it changes, so each play adds one entry.
			if (source.clip != played[played.Count - 1]) played.Add(source.clip);
		}
		NoErrors();
		// A track every 1 + 2 seconds: each of the three once, then the same order again. Seed 2
		// draws an order other than the listed one.
		Assert.Equal(4, played.Count);
		Assert.Equal(3, played.Take(3).Distinct().Count());
		Assert.NotEqual(music.mainMusics, played.Take(3));
		Assert.Same(played[0], played[3]);
	}
}
