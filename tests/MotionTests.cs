// Scripts that move, fade or animate an object over the frames.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MotionTests : SceneTest
{
	[Fact]
	public void FaderV2FadesSpriteOutAndIn()
	{
		// Add puts the renderer on a new object in the scene being loaded, and Wake ends that
		// load, so fields set before Wake are in place when the scripts wake.
		SpriteRenderer rend = Add<SpriteRenderer>("kuva");
		FaderV2 fader = rend.gameObject.AddComponent<FaderV2>();
		fader.alussa = AlkuAnimaatiot.fade;
		fader.rendPaallePois = true;
		Wake();
		// Half a second after waking, the alpha must be partway down.
		Run(0.5f);
		Assert.InRange(rend.color.a, 0.1f, 0.9f);
		// At 1.5 seconds in all, the alpha must be at zero, and with rendPaallePois set the
		// renderer must be turned off too.
		Run(1);
		Assert.True(rend.color.a <= 0);
		Assert.False(rend.enabled);
		// A direct FadeIn call must bring the alpha back to at least 1 and turn the renderer on
		// again.
		fader.FadeIn();
		Run(1.5f);
		Assert.True(rend.color.a >= 1);
		Assert.True(rend.enabled);
		// A fade sent while a fade-in runs, as a speech bubble's, takes over and ends.
		fader.aVari(0);
		// SendMessage reaches the fader by method name, here with the float as its argument, and
		// the Fade sent 0.3 seconds later lands while the fade-in is still running.
		rend.SendMessage("FadeIn", 1f);
		Run(0.3f);
		rend.SendMessage("Fade");
		Run(1.5f);
		Assert.True(rend.color.a <= 0);
	}

	[Fact]
	public void LoopClampRunsToItsEndAndBack()
	{
		Transform t = new GameObject("liukuja").transform;
		t.position = new Vector3(1, 0, 0);
		LoopClamp loop = t.gameObject.AddComponent<LoopClamp>();
		loop.plTila = plTilat.idle;
		loop.yksiLiike = true;
		loop.pysahdyPerilla = true;
		loop.muutos1 = new Vector3(2, 0, 0);
		Wake();
		// The move starts from idle, and its end is the start plus muutos1: 1 + 2 = 3. Half a
		// second in, x must lie between the two.
		loop.Kaynnista();
		Run(0.5f);
		Assert.InRange(t.position.x, 1.5f, 2.5f);
		Run(1);
		// The third argument compares to three decimal places.
		Assert.Equal(3, t.position.x, 3);
		// Takaisin must carry the object from 3 back to its starting x of 1.
		loop.Takaisin();
		Run(1.5f);
		Assert.Equal(1, t.position.x, 3);
	}

	// An endless loop eases out to its end and back, along a negative axis too, and eases again on
	// the next pass.
	[Fact]
	public void LoopClampEasedLoopGoesBackAndEasesEveryPass()
	{
		Transform t = new GameObject("heiluri").transform;
		LoopClamp loop = t.gameObject.AddComponent<LoopClamp>();
		loop.linearLiike = false;
		loop.muutos1 = new Vector3(0, -2, 0);
		Wake();
		Run(1.2f);
		Assert.InRange(t.position.y, -1.9f, -0.1f);
		// Up to 60 frames, two seconds at the 1/30 s frame time set in SceneTest, stepping until y
		// is back at -0.1 or above. Two frames later y must be below that again, so the next pass
		// has begun.
		for (int i = 0; i < 60 && t.position.y < -0.1f; i++) Host.Step();
		Assert.True(t.position.y >= -0.1f);
		Host.Step();
		Host.Step();
		Assert.InRange(t.position.y, -1.5f, -0.1f);
	}

	// Started again during the pause at the end of a loop, an animation keeps the pace of one left
	// alone.
	[Fact]
	public void SpriteAnimaatioStartedAgainKeepsItsPace()
	{
		Sprite[] frames = { new Sprite { name = "a" }, new Sprite { name = "b" }, new Sprite { name = "c" } };
		SpriteRenderer[] r = new SpriteRenderer[4];
		for (int i = 0; i < 4; i++) r[i] = Add<SpriteRenderer>("anim" + i);
		SpriteAnimaatio[] a = { r[0].gameObject.AddComponent<SpriteAnimaatio>(), r[1].gameObject.AddComponent<SpriteAnimaatio>() };
		SpriteAnimaatio2[] b = { r[2].gameObject.AddComponent<SpriteAnimaatio2>(), r[3].gameObject.AddComponent<SpriteAnimaatio2>() };
		for (int i = 0; i < 2; i++)
		{
			a[i].spritet = b[i].spritet = frames;
			a[i].delayPaadyssa = b[i].delayPaadyssa = 1;
		}
		Wake();
		// r[0] and r[2] run untouched, while r[1] and r[3] are restarted at 0.5 s. For the next 90
		// frames, three seconds and past the one-second end pause, each pair must show the same
		// sprite on every frame.
		Run(0.5f);
		a[1].Kaynnista();
		b[1].Kaynnista();
		for (int i = 0; i < 90; i++)
		{
			Host.Step();
			Assert.Equal(r[0].sprite, r[1].sprite);
			Assert.Equal(r[2].sprite, r[3].sprite);
		}
		NoErrors();
	}

	[Fact]
	public void SpriteAnimaatioStepsItsFramesOnceAndShowsTheFirst()
	{
		SpriteRenderer rend = Add<SpriteRenderer>("anim");
		SpriteAnimaatio anim = rend.gameObject.AddComponent<SpriteAnimaatio>();
		Sprite[] frames = { new Sprite { name = "a" }, new Sprite { name = "b" }, new Sprite { name = "c" } };
		anim.spritet = frames;
		anim.kierrokset = 1;
		Wake();
		List<Sprite> shown = new List<Sprite>();
		for (int i = 0; i < 30; i++)
		{
			Host.Step();
			// A sprite is recorded only when it differs from the last one recorded, so the list
			// holds changes: a, b, c, and then a again after the single round.
			if (rend.sprite != (shown.Count == 0 ? null : shown[shown.Count - 1])) shown.Add(rend.sprite);
		}
		NoErrors();
		Assert.Equal(new[] { frames[0], frames[1], frames[2], frames[0] }, shown);
	}

	[Fact]
	public void AaltoLiikeSwaysToItsEndPoint()
	{
		Transform t = new GameObject("aalto").transform;
		AaltoLiike aalto = t.gameObject.AddComponent<AaltoLiike>();
		aalto.paatepiste = 1;
		Wake();
		aalto.Kaynnista();
		Run(1);
		Assert.InRange(t.position.x, 0.5f, 0.9f);
		Run(1.5f);
		// 0.7 units a second to the right, stopping within one frame's step past the end point;
		// the sine sway lifts it by about 0.15 on the way.
		Assert.InRange(t.position.x, 1, 1.03f);
		Assert.InRange(t.position.y, 0.1f, 0.2f);
	}

	[Fact]
	public void LemmikkiDipsItsHeadAndTurns()
	{
		Transform pet = new GameObject("lemmikki").transform;
		Transform head = new GameObject("paa").transform;
		head.parent = pet;
		head.position = new Vector3(0, 2, 0);
		head.gameObject.AddComponent<Lemmikki>().lemmikkiTr = pet;
		Wake();
		Host.Step();
		// One frame after waking, the head sits 0.05 below its start of 2, and by 0.3 s it must be
		// back at 2.
		Assert.Equal(1.95f, head.position.y, 3);
		Run(0.3f);
		Assert.Equal(2, head.position.y, 3);
		bool turned = false;
		// Over 16 × 30 frames, 16 seconds, the pet's x scale must turn negative at least once.
		for (int i = 0; i < 16 * 30; i++)
		{
			Host.Step();
			turned |= pet.localScale.x < 0;
		}
		NoErrors();
		Assert.True(turned);
	}

	[Fact]
	public void StatsBarShowsAShareOfItsFullLength()
	{
		SpriteRenderer rend = Add<SpriteRenderer>("palkki");
		rend.transform.localScale = new Vector3(2, 0.5f, 1);
		StatsBar bar = rend.gameObject.AddComponent<StatsBar>();
		bar.varinMuutos = true;
		bar.varit = new[] { new Color(1, 0, 0, 1), new Color(1, 1, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1) };
		bar.vakioPituus = 0.3f;
		Wake();
		Run(0.1f);
		// The full length is the starting x scale of 2, so vakioPituus 0.3 gives 0.6 and varit[1].
		Assert.Equal(0.6f, rend.transform.localScale.x, 3);
		Assert.Equal(bar.varit[1], rend.color);
		rend.SendMessage("AsetaPituus", 0.9f);
		// No time runs after the message, so AsetaPituus sets the length and colour at once: 2 ×
		// 0.9 = 1.8, with varit[3].
		Assert.Equal(1.8f, rend.transform.localScale.x, 3);
		Assert.Equal(bar.varit[3], rend.color);
	}
}
