/*
 * Runs the random side tasks, the daily streak with its rewards, and the coin bookkeeping.
 * ArvoTask draws a task and shows its marker. A tap opens AloitetaankoTask or TarkasteleTaskia,
 * which wait for AsetaTaskVastaus; accepting sets nTask. From then on the coin paths
 * (KolikkoPerilla, LisaaSiivu, PaivitaTilastot) feed TaskPiste according to nTask, and finishing,
 * failing or declining schedules the next draw 30 to 840 seconds later. TarkistaPaiva and the
 * midnight Invoke of UusiPaivaDM decide whether the streak goes on, and UusiPaiva resets the daily
 * counters and opens the daily rewards. Every coin path adds to slices capped at 2,000,000,000,
 * and landed coins also drive the multiplier and money-stack timers.
 */
using UnityEngine;
using System.Collections; //for ienumerator summoninng 
using System;
using Random = UnityEngine.Random;

public partial class PeliController : MonoBehaviour
{

	   // task koodaus

	public void AlustaTaskit()
	{
		// Task 0's goal is 250 by default. A first roll of 0 in Random.Range(0, 3), a 1 in 3
		// chance, makes it 500. Otherwise a second 1 in 3 roll makes it 750, so 750 comes up about
		// 2 times in 9.
		task[0].paaty = 250;
		if (Random.Range(0, 3) == 0) task[0].paaty = 500;
		else if (Random.Range(0, 3) == 0) task[0].paaty = 750;

		// The goal scales with ymparistolevel. At level 2 the base is 2250, which becomes 3375
		// with ×1.5 or 4500 with ×2; the int cast drops any fraction.
		task[1].paaty = 750 * (ymparistolevel + 1);
		if (Random.Range(0, 3) == 0) task[1].paaty = (int)(task[1].paaty * 1.5f);
		else if (Random.Range(0, 3) == 0) task[1].paaty = (int)(task[1].paaty * 2f);

		// The drawn profession and task are kept in tyoTaskAmmatti and tyoTaskTehtava so that
		// OnkoTyoTaskSuoritettu can match them later.
		AmmattiTehtava arvottuTyo = tc.ArvoOmienTyotehtavista();
		// Without own workers the draw gives -1 and task 4 is never picked (ArvoTask), so no name.
		string tehtavanNimi = arvottuTyo.ammatti < 0 ? "" : tc.HaeAmmatinTietynTehtavanNimi(arvottuTyo.ammatti, arvottuTyo.tehtava);
		tyoTaskAmmatti = arvottuTyo.ammatti;
		tyoTaskTehtava = arvottuTyo.tehtava;
		task[4].nimi = tehtavanNimi;

		// Task 5 counts growth in rahaaKaytetty plus slices after acceptance (see
		// PaivitaTilastot), so its goal is the largest: 3500 at level 0 before the ×1.5 or ×2
		// roll.
		task[5].paaty = 3500 * (ymparistolevel + 1);
		if (Random.Range(0, 3) == 0) task[5].paaty = (int)(task[5].paaty * 1.5f);
		else if (Random.Range(0, 3) == 0) task[5].paaty = (int)(task[5].paaty * 2f);

		// The texts are built after the goals are drawn, so the amounts shown match the goals that
		// TaskPiste checks against.
		task[0].kysymys = "Hello, \nthis is the king speaking.\nI'm worried about our\ncity's disadvantaged.\n\nCould you help them by\nthrowing <color=#aba092>" + MuotoileRaha(task[0].paaty) + " coins</color>?";
		task[1].kysymys = "Hi, we're doing survey\nhow generous\nthe people are here.\n\nPlease help us and collect\n<color=#aba092>" + MuotoileRaha(task[1].paaty) + " coins</color> from\nthe passers-by?";
		task[2].kysymys = "People are saying that\nthey keep losing their money\nto our brand new\nscratch card, crdit.\n\nProve them that they are\nwrong and we'll award you.";
		task[3].kysymys = "My son has spent all\nday long playing that\nstupid game in the library.\n\nMaybe if you beat him\nin that game, he'd quit\nplaying for a while.";
		task[4].kysymys = "We've made some research\nin the city council concerning\nthe services of high demand.\n\nEspecially we'd need now \n<color=#aba092>" + tehtavanNimi + "</color>.";
		task[5].kysymys = "We offer you a great deal!\nOpen our bank account now\nand deposit <color=#aba092>" + MuotoileRaha(task[5].paaty) + " coins</color> to\nreceive a reward?\n\n(you have to earn the coins)";
	}

	/// <summary>
	/// While elokuvaKaynnissa is set, the draw is retried every 30 seconds. Otherwise the goals are
	/// redrawn and an index is rerolled while it equals the last task, is task 3 after three or
	/// more PongKerrat, or is task 4 with no own workers. Because &amp;&amp; binds tighter than ||,
	/// each exclusion applies only to its own index.
	/// </summary>
	public void ArvoTask()
	{
		if (elokuvaKaynnissa)
		{
			Invoke("ArvoTask", 30f);
		}
		else
		{
			AlustaTaskit();
			// The last task is kept in PlayerPrefs, so a restart can't offer the same task twice
			// in a row.
			int edellinenTask = PlayerPrefs.GetInt("EdellinenTask");
			arvottuTask = Random.Range(0, task.Length);
			while (arvottuTask == edellinenTask || (arvottuTask == 3 && PlayerPrefs.GetInt("PongKerrat") >= 3 || arvottuTask == 4 && tc.iOmat.Count == 0))
				arvottuTask = Random.Range(0, task.Length);
			// Sprite 4 marks an offer; AloitetaankoTask switches it to sprite 5 once the task is
			// accepted.
			taskObj.SetActive(true);
			taskSprite.sprite = rndSpritet[4];
			PlayerPrefs.SetInt("EdellinenTask", arvottuTask);
			SoitaAani(13);
		}
	}

	/// <summary>
	/// Taps are ignored while the camera is left of x = -80. With no active task (nTask &lt; 0) the
	/// offer dialog opens; otherwise the view dialog opens, where the player can give up.
	/// </summary>
	public void TaskObjPainettu()
	{
		if (cc.HaeKameranPaikkaX() < -80f) return;
		if (nTask < 0) StartCoroutine(AloitetaankoTask());
		else StartCoroutine(TarkasteleTaskia());
	}

	public IEnumerator TarkasteleTaskia()
	{
		Invoke("VaihdaTaskMalliAjastuksella", 0.01f);
		taskGrafiikat.SetActive(true);
		// The answer is cleared before polling, so a value left from an earlier dialog can't close
		// this one at once.
		taskVastaus = 0;
		while (taskVastaus == 0) yield return new WaitForSeconds(0f);
		// Answer 1 abandons the active task through TaskEpaonnistui; any other non-zero answer
		// only closes the dialog.
		if (taskVastaus == 1)
		{
			taskGrafiikat.SetActive(false);
			taskMalli.SetActive(false);
			taskTeksti.text = "";
			TaskEpaonnistui();
			yield break;
		}
		taskGrafiikat.SetActive(false);
		taskMalli.SetActive(false);
		taskTeksti.text = "";
	}

	public IEnumerator AloitetaankoTask()
	{
		Invoke("VaihdaTaskMalliAjastuksella", 0.01f);
		taskGrafiikat.SetActive(true);
		taskVastaus = 0;
		while (taskVastaus == 0) yield return new WaitForSeconds(0f);
		// Answer 1 declines the offer: everything is hidden and a new draw is scheduled 30 to 840
		// seconds later, while nTask stays -1.
		if (taskVastaus == 1)
		{
			taskMalli.SetActive(false);
			taskTeksti.text = "";
			taskMittariObj.SetActive(false);
			taskGrafiikat.SetActive(false);
			taskObj.SetActive(false);
			Invoke("ArvoTask", Random.Range(30f, 840f));
			yield break;
		}
		taskMalli.SetActive(false);
		taskGrafiikat.SetActive(false);
		taskTeksti.text = "";
		taskMittariObj.SetActive(true);
		taskSprite.sprite = rndSpritet[5];
		// Accepting activates the drawn task. The baseline rahaaKaytetty + slices is taken now, so
		// task 5 counts only growth after this moment.
		nTask = arvottuTask;
		nTaskPisteet = 0;
		edellisetTaskPisteet = rahaaKaytetty + slices;
		taskMittari.AsetaPituus(0f);
	}

	public void VaihdaTaskMalliAjastuksella()
	{
		taskMalli.SetActive(true);
		// This reads arvottuTask rather than nTask, because it also runs for offers, before nTask
		// is set.
		taskMalli.GetComponent<Ihminen>().VaihdaVaatteetKoodilla(task[arvottuTask].vKoodi);
		taskTeksti.text = "" + task[arvottuTask].kysymys;
	}

	public void TaskPiste()
	{
		TaskPiste(1);
	}

	/// <summary>
	/// Does nothing with no active task. The bar length is points over goal, for example 125 of 250
	/// gives 0.5; the 1f factor forces float division. A final step can overshoot, so 740 + 20 of
	/// 750 gives about 1.01 before completion.
	/// </summary>
	public void TaskPiste(int pisteet)
	{
		if (nTask < 0) return;
		nTaskPisteet += pisteet;
		float osuus = nTaskPisteet * 1f / task[nTask].paaty;
		taskMittari.AsetaPituus(osuus);
		if (nTaskPisteet >= task[nTask].paaty) TaskSuoritettu();
	}

	public void TaskEpaonnistui()
	{
		taskMittariObj.SetActive(false);
		taskObj.SetActive(false);
		// Setting nTask to -1 makes later TaskPiste calls from the coin paths return at once.
		nTask = -1;
		Invoke("ArvoTask", Random.Range(30f, 840f));
	}

	public void TaskSuoritettu()
	{
		taskMittariObj.SetActive(false);
		taskObj.SetActive(false);
		nTask = -1;
		int palkinto = 0;
		// Half the time the reward is 2 Virtual Cards. Otherwise it is coins: 3500 at level 0,
		// 7000 at level 1, a fixed 15000 at level 2 and 40000 at level 3. Coins are paid through
		// LisaaSiivu type 4, which gives no exp and no task points.
		if (Random.Range(0, 2) == 0)
		{
			palkinto = 2;
			AvaaIkkuna("Task completed!\n\nYou received\n" + palkinto + " Virtual Cards!");
			LisaaSeteli(palkinto);
		}
		else
		{
			palkinto = 3500 * (ymparistolevel + 1);
			if (ymparistolevel == 2) palkinto = 15000;
			else if (ymparistolevel == 3) palkinto = 40000;
			AvaaIkkuna("Task completed!!\n\nYou received\n" + MuotoileRaha(palkinto) + " Coins!");
			LisaaSiivu(palkinto, Vector3.zero, 4);
		}
		// Exp is 300 × (level + 1), whichever reward was given.
		LisaaExp(300 * (ymparistolevel + 1));
		if (tiedotLadattu) TallennaOleelliset();
		SoitaAani(6);
		// The persistent Taskeja count is compared by equality, so achievement 11 fires on the
		// first completion and 12 on the twentieth, each only once as the count passes.
		PlayerPrefs.SetInt("Taskeja", PlayerPrefs.GetInt("Taskeja") + 1);
		int taskeja = PlayerPrefs.GetInt("Taskeja");
		if (taskeja == 1) AsetaAchievement(11);
		else if (taskeja == 20) AsetaAchievement(12);
		Invoke("ArvoTask", Random.Range(30f, 840f));
	}

	public void AsetaTaskVastaus(int vastaus)
	{
		taskVastaus = vastaus;
	}

	/// <summary>
	/// True only when both values equal the pair stored by the last AlustaTaskit. With no own
	/// workers the stored profession is -1.
	/// </summary>
	public bool OnkoTyoTaskSuoritettu(int suorittavaAmmatti, int suoritettuTehtava)
	{
		return tyoTaskAmmatti == suorittavaAmmatti && tyoTaskTehtava == suoritettuTehtava;
	}

	public void Aika()
	{
		SpriteRenderer taivas = GameObject.Find("taivas").GetComponent<SpriteRenderer>();
		taivas.color = Color.white;
	}

	public void AsetaAikaEro(int ero)
	{
		aikaEro = ero;
	}

	public int HaeAikaEro()
	{
		return aikaEro;
	}

	/// <summary>
	/// Invoke takes seconds, so LaskeAikaSeuraavaanPaivaan's result is the delay until UusiPaivaDM
	/// runs. Callers cancel any pending call first, leaving at most one scheduled.
	/// </summary>
	public void TarkastaAikaSeuraavaanPaivaan()
	{
		Invoke("UusiPaivaDM", LaskeAikaSeuraavaanPaivaan());
	}

	/// <summary>
	/// Fires when the day changes during play. Staying in the game across midnight counts as
	/// consecutive, so the streak is raised without the day check. jatketaankoPelia is set so
	/// UusiPaiva keeps the current workers.
	/// </summary>
	public void UusiPaivaDM()
	{
		int paivatPutkeen = PlayerPrefs.GetInt("paivatPutkeen") + 1;
		PlayerPrefs.SetInt("paivatPutkeen", paivatPutkeen);
		PlayerPrefs.SetInt("edellinenPaiva", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", DateTime.Now.Year);
		jatketaankoPelia = true;
		UusiPaiva(paivatPutkeen);
	}

	public bool JatketaankoPelia()
	{
		return jatketaankoPelia;
	}

	public void AsetaJatketaankoPelia()
	{
		jatketaankoPelia = true;
	}

	public void UusiPaiva(int paivatPutkeen)
	{
		// The new-workers notice shows on any streak day above 0. On day 0 it shows only if a
		// saved Level exists.
		if (paivatPutkeen == 0 && PlayerPrefs.HasKey("Level")) AvaaIkkuna("There are new workers\nlooking for a job!");
		else if (paivatPutkeen > 0) AvaaIkkuna("There are new workers\nlooking for a job!");
		if (paivatPutkeen == 7) AsetaAchievement(4);
		// When not continuing, new job objects are drawn and own workers spawned. When continuing,
		// only uudetTyontekijat is flagged.
		if (!jatketaankoPelia) tc.ArvoTyoObjektit();
		else uudetTyontekijat = true;
		if (!jatketaankoPelia && PlayerPrefs.HasKey("Level")) tc.SpawnaaOmat();
		// Cancelling first keeps a single pending midnight call when UusiPaiva comes from
		// TarkistaPaiva rather than from the timer.
		CancelInvoke("UusiPaivaDM");
		TarkastaAikaSeuraavaanPaivaan();
		// Clearing PongKerrat lets task 3 be drawn again by ArvoTask.
		PlayerPrefs.SetInt("PongKerrat", 0);
		// paivapelattu is written once, the first time the streak is above 0.
		if (!PlayerPrefs.HasKey("paivapelattu") && paivatPutkeen > 0) PlayerPrefs.SetInt("paivapelattu", 1);
		PlayerPrefs.SetInt("PaivanIntersitial", 0);
		Invoke("NollaaKirjastoTiedot", 0.5f);
		GameObject.Find("Satunnaisuutta").GetComponent<Satunnaisuutta>().ArvoRuokalista();
		if (tutorial > 40) StartCoroutine(AvaaDailyRewards(paivatPutkeen));
		print("jatketaankopelia " + jatketaankoPelia);
		if (jatketaankoPelia) tc.JatkaOmienPelia();
	}

	/// <summary>
	/// The same day goes on: only the midnight timer is re-armed and the spawn state checked, with
	/// no streak or reward changes.
	/// </summary>
	public void PaivaJatkuu(bool peliaJatketaan)
	{
		CancelInvoke("UusiPaivaDM");
		TarkastaAikaSeuraavaanPaivaan();
		jatketaankoPelia = peliaJatketaan;
		tc.TarkistaSpawnataankoArvotut();
		if (peliaJatketaan) tc.JatkaOmienPelia();
	}

	/// <summary>
	/// The day check, at the start and on return from a pause: the seconds since the game was left
	/// go to AsetaAikaEro; the day saved at the last new day goes on, the next day continues the
	/// streak and a later day, or the first, starts it again.
	/// </summary>
	public void TarkistaPaiva()
	{
		// Elapsed seconds are the tick difference divided by TicksPerSecond; leaving 90 minutes
		// ago gives 5400.
		if (PlayerPrefs.HasKey("PoistumisAika")) AsetaAikaEro((int)((DateTime.Now.Ticks - Hae64Tietoa("PoistumisAika")) / TimeSpan.TicksPerSecond));
		int paivia = -1;
		// The saved year and day-of-year become a date: January 1 plus day − 1. Whole days are
		// then counted to today, so day 365 of a non-leap year and day 1 of the next give 1.
		if (PlayerPrefs.HasKey("edellinenPaiva")) paivia = (DateTime.Now.Date - new DateTime(PlayerPrefs.GetInt("edellinenVuosi"), 1, 1).AddDays(PlayerPrefs.GetInt("edellinenPaiva") - 1)).Days;
		if (paivia == 0)
		{
			PaivaJatkuu(jatketaankoPelia);
			return;
		}
		// Only a gap of exactly one day extends the streak. Gaps of 2 or more, negative gaps from
		// a clock set back, and -1 with no record all reset it to 0.
		int paivatPutkeen = paivia == 1 ? PlayerPrefs.GetInt("paivatPutkeen") + 1 : 0;
		PlayerPrefs.SetInt("paivatPutkeen", paivatPutkeen);
		PlayerPrefs.SetInt("edellinenPaiva", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("edellinenVuosi", DateTime.Now.Year);
		UusiPaiva(paivatPutkeen);
	}

	public void NollaaKirjastoTiedot()
	{
		// Clears keys Koulutettu1 to KoulutettuN with N = (kerrokset + 1) × 3; kerrokset 2 clears
		// keys 1 to 9.
		int tietoja = (tc.kerrokset + 1) * 3;
		for (int i = 1; i < tietoja + 1; i++) PlayerPrefs.SetInt("Koulutettu" + i, 0);
	}

	/// <summary>
	/// Waits until no other window is open, then takes ikkunaAuki until DailyRewards releases it.
	/// saaPainaaReward blocks claiming until half a second after the box is shown.
	/// </summary>
	public IEnumerator AvaaDailyRewards(int paivatPutkeen)
	{
		paiviaPelattuPutkeen = paivatPutkeen;
		saaPainaaReward = false;
		while (ikkunaAuki) yield return new WaitForSeconds(0f);
		ikkunaAuki = true;
		RewardsLaatikko.SetActive(true);
		// The streak maps onto boxes 0 to 5. Above 5, multiples of 5 go to box 5 and others to
		// streak mod 5: 6 gives 1, 10 gives 5, 12 gives 2.
		if (paiviaPelattuPutkeen > 5)
		{
			if (paiviaPelattuPutkeen % 5 == 0) paiviaPelattuPutkeen = 5;
			else paiviaPelattuPutkeen %= 5;
		}
		// Boxes before today's are shown as taken; the arrow and the "Day n" label then point at
		// today's box.
		for (int i = 0; i < paiviaPelattuPutkeen; i++)
		{
			LoopClamp nLC = GameObject.Find("palkinto" + i).GetComponent<LoopClamp>();
			nLC.AsetaVariA(0f);
			SpriteAnimaatio sAnimaatio = GameObject.Find("rewardboksi" + i).GetComponent<SpriteAnimaatio>();
			sAnimaatio.AsetaSprite(1);
		}
		Transform nRewardTr = GameObject.Find("rewardboksi" + paiviaPelattuPutkeen).transform;
		Transform nuoliTr = GameObject.Find("rewardsnuoli").transform;
		Vector3 nuoliPaikka = nuoliTr.position;
		nuoliPaikka.x = nRewardTr.position.x;
		nuoliTr.position = nuoliPaikka;
		GameObject.Find("RewardsNPaiva").GetComponent<TextMesh>().text = "Day " + (paiviaPelattuPutkeen + 1);
		LoopClamp dlt = GameObject.Find("dailyrewardsteksti").GetComponent<LoopClamp>();
		dlt.Kaynnista();
		yield return new WaitForSeconds(0.5f);
		saaPainaaReward = true;
	}

	public IEnumerator DailyRewards()
	{
		// The flag is cleared at once, so a repeated press during the delays below can't claim
		// twice.
		if (!saaPainaaReward) yield break;
		saaPainaaReward = false;
		LoopClamp dlt = GameObject.Find("dailyrewardsteksti").GetComponent<LoopClamp>();
		dlt.Pysayta();
		dlt.AsetaVariA(0f);
		GameObject nPalkintoObj = GameObject.Find("palkinto" + paiviaPelattuPutkeen);
		LoopClamp nLC = nPalkintoObj.GetComponent<LoopClamp>();
		nLC.Kaynnista();
		SoitaAani(5);
		int[] kolikkoPalkinnot = new int[] { 2000, 5000, 7500, 10000, 15000, 25000 };
		int[] seteliPalkinnot = new int[] { 1, 2, 3, 5, 7, 8, 9, 10 };
		int kolikkoPalkinto = 0;
		int seteliPalkinto = 0;
		bool arpaPalkinto = false;
		int paiva = paiviaPelattuPutkeen;
		if (paiva == 0)
		{
			kolikkoPalkinto = 2000;
			LisaaSiivu(kolikkoPalkinto, Vector3.zero, 4);
		}
		else if (paiva == 1)
		{
			arpaPalkinto = true;
			rewardArpa = true;
		}
		else if (paiva == 2)
		{
			// Random.Range with ints excludes the upper bound, so index 0..2 gives 2000, 5000 or
			// 7500.
			kolikkoPalkinto = kolikkoPalkinnot[Random.Range(0, 3)];
			LisaaSiivu(kolikkoPalkinto, Vector3.zero, 4);
		}
		else if (paiva == 3)
		{
			// Index 0..1 gives 1 or 2 cards.
			seteliPalkinto = seteliPalkinnot[Random.Range(0, 2)];
			LisaaSeteli(seteliPalkinto);
		}
		else if (paiva == 4)
		{
			// Index 0..3 gives 2000 to 10000 coins, plus 1 card.
			kolikkoPalkinto = kolikkoPalkinnot[Random.Range(0, 4)];
			seteliPalkinto = 1;
			LisaaSiivu(kolikkoPalkinto, Vector3.zero, 4);
			LisaaSeteli(seteliPalkinto);
		}
		else if (paiva == 5)
		{
			// Box 5 picks one of three: 7500 to 25000 coins, 3 to 8 cards, or 5000 to 10000 coins
			// plus 1 to 3 cards.
			int rndNro = Random.Range(0, 3);
			if (rndNro == 0)
			{
				kolikkoPalkinto = kolikkoPalkinnot[Random.Range(2, kolikkoPalkinnot.Length)];
				LisaaSiivu(kolikkoPalkinto, Vector3.zero, 4);
			}
			else if (rndNro == 1)
			{
				seteliPalkinto = seteliPalkinnot[Random.Range(2, 6)];
				LisaaSeteli(seteliPalkinto);
			}
			else
			{
				kolikkoPalkinto = kolikkoPalkinnot[Random.Range(1, 4)];
				seteliPalkinto = seteliPalkinnot[Random.Range(0, 3)];
				LisaaSiivu(kolikkoPalkinto, Vector3.zero, 4);
				LisaaSeteli(seteliPalkinto);
			}
		}
		Sprite palkintoKuva = nPalkintoObj.GetComponent<SpriteRenderer>().sprite;
		// The scratch-card day leaves both amounts at 0, so the combined-message test can't catch
		// it and the last branch does.
		if (kolikkoPalkinto > 0 && seteliPalkinto == 0 && !arpaPalkinto)
			AvaaIkkuna("Congratulations,\nyou received " + MuotoileRaha(kolikkoPalkinto) + " coins!", palkintoKuva);
		else if (kolikkoPalkinto == 0 && seteliPalkinto > 0 && !arpaPalkinto)
			AvaaIkkuna("Congratulations,\nyou received " + seteliPalkinto + " Virtual Cards!", palkintoKuva);
		else if (kolikkoPalkinto > 0 && seteliPalkinto > 0)
			AvaaIkkuna("Congratulations,\nyou received " + MuotoileRaha(kolikkoPalkinto) + " coins\nand " + seteliPalkinto + " Virtual Cards!", palkintoKuva);
		else if (arpaPalkinto)
			AvaaIkkuna("Congratulations,\nyou received\na free Scratch Card!");
		yield return new WaitForSeconds(0.8f);
		SpriteAnimaatio sAnimaatio = GameObject.Find("rewardboksi" + paiviaPelattuPutkeen).GetComponent<SpriteAnimaatio>();
		sAnimaatio.AsetaSprite(1);
		yield return new WaitForSeconds(0.6f);
		RewardsLaatikko.SetActive(false);
		ikkunaAuki = false;
		// The scratch card loads only after the rewards box is closed and ikkunaAuki is released.
		if (arpaPalkinto) LataaArpa();
	}

	public void PaivitaTilastot()
	{
		// Passive income accrues as slicesMin / 120 per call in the float tarkkaMaara. Whole coins
		// are paid and the fraction is kept: slicesMin 300 gives 2.5, so 2 are paid and 0.5
		// carries over.
		tarkkaMaara += slicesMin / 120;
		if (tarkkaMaara >= 1)
		{
			LisaaSiivu(Mathf.FloorToInt(tarkkaMaara), new Vector3(0f, 0f, 0f), 2);
			tarkkaMaara -= Mathf.FloorToInt(tarkkaMaara);
		}
		float kolikotNyt = saadutKolikot;
		saadutKolikot = 0;
		// kCPM is a running sum over the ten CPMLista slots. The current slot still holds the
		// oldest sample, ten calls old, so it is subtracted before it is overwritten.
		kCPM += kolikotNyt - CPMLista[vertailuKerroin];
		CPMLista[vertailuKerroin] = kolikotNyt;
		// The shown rate is the ten-slot sum × 12 plus passive slicesMin, and ennatysCPM keeps its
		// highest value.
		float cpm = kCPM * 12 + slicesMin;
		slicesMinText.text = "" + string.Format("{0:#,###0}", cpm);
		if (cpm > ennatysCPM) ennatysCPM = (int)cpm;
		// A higher rate gives a shorter delay for the lower coin; a rate of 700 lands in the <
		// 1000 band, giving 3.
		if (cpm == 0) alaKolikko.delayPaadyssa = 50f;
		else if (cpm < 100) alaKolikko.delayPaadyssa = 5f;
		else if (cpm < 500) alaKolikko.delayPaadyssa = 4f;
		else if (cpm < 1000) alaKolikko.delayPaadyssa = 3f;
		else if (cpm < 1500) alaKolikko.delayPaadyssa = 2.5f;
		else if (cpm < 3000) alaKolikko.delayPaadyssa = 2f;
		else if (cpm < 6000) alaKolikko.delayPaadyssa = 1.5f;
		else if (cpm < 10000) alaKolikko.delayPaadyssa = 1f;
		else if (cpm < 15000) alaKolikko.delayPaadyssa = 0.85f;
		else if (cpm < 25000) alaKolikko.delayPaadyssa = 0.7f;
		else if (cpm < 50000) alaKolikko.delayPaadyssa = 0.5f;
		else alaKolikko.delayPaadyssa = 0.4f;
		vertailuKerroin++;
		if (vertailuKerroin == 10) vertailuKerroin = 0;
		// Task 5 gets the growth of rahaaKaytetty + slices since the last call, and the baseline
		// then moves up so nothing is counted twice.
		if (nTask == 5)
		{
			TaskPiste(rahaaKaytetty + slices - edellisetTaskPisteet);
			edellisetTaskPisteet = rahaaKaytetty + slices;
		}
	}

	public void PaivitaTekstit()
	{
		if (slices < 10000000) slicesText.text = "" + string.Format("{0:#,###0}", slices);
		else slicesText.text = "" + (slices / 1000000) + "m";
		seteliText.text = "" + string.Format("{0:#,###0}", setelit);
	}

	public void TarkistaKerroin()
	{
		// The timer starts with the first coin of a window. It is started and stopped by name,
		// because StopCoroutine(string) only stops coroutines started by string.
		if (edellinenMaara == 0) StartCoroutine("KaynnistaKerroinAjastin");
		int raja = 0;
		// The threshold is 10 × multiplier below x4, otherwise 30; at x2, 20 coins within one
		// 5-second window raise it.
		if (kolikkoKerroin < 4) raja = 10 * kolikkoKerroin;
		else raja = 30;
		if (edellinenMaara >= raja && kolikkoKerroin < maxKolikkoKerroin)
		{
			kolikkoKerroin++;
			// Steps skip 9 and 11, so x8 goes to x10 and x10 to x12.
			if (kolikkoKerroin == 9 || kolikkoKerroin == 11) kolikkoKerroin++;
			edellinenMaara = 0;
			StopCoroutine("KaynnistaKerroinAjastin");
			// The count is now 0 and the threshold is positive for multipliers of 1 or more, so
			// this call only restarts the window timer.
			TarkistaKerroin();
			SpawnTeksti("x" + kolikkoKerroin, new Vector3(Random.Range(-0.8f, 0.8f), Random.Range(1.25f, 2.5f), 0f), 1);
		}
	}

	public void TarkistaPutoaakoKerroin()
	{
		if (kolikkoKerroin == 1)
		{
			StopCoroutine("KaynnistaKerroinAjastin");
			edellinenMaara = 0;
		}
		else
		{
			// Runs when a 5-second window ends. At x4, 20 or fewer coins drop it to x3, while 30
			// would already have raised it. Falls skip 11 and 9 the same way.
			if (edellinenMaara <= 5 * kolikkoKerroin && kolikkoKerroin > 1)
			{
				kolikkoKerroin--;
				if (kolikkoKerroin == 9 || kolikkoKerroin == 11) kolikkoKerroin--;
				SpawnTeksti("x" + kolikkoKerroin, new Vector3(Random.Range(-0.8f, 0.8f), Random.Range(1.25f, 2.5f), 0f), 1);
			}
			edellinenMaara = 0;
			StopCoroutine("KaynnistaKerroinAjastin");
			TarkistaKerroin();
		}
	}

	public int HaeKolikkoKerroin()
	{
		return kolikkoKerroin;
	}

	public IEnumerator KaynnistaKerroinAjastin()
	{
		yield return new WaitForSeconds(5f);
		TarkistaPutoaakoKerroin();
	}

	public void TarkistaRahapino()
	{
		if (edellinenPinoMaara == 0) StartCoroutine("KaynnistaPinoAjastin");
		// Works like the multiplier, with per-level pinoMaarat thresholds, up to index 5 and
		// 14-second windows. Rising fades in stack rahapinoInd − 1.
		if (edellinenPinoMaara >= pinoMaarat[rahapinoInd] && rahapinoInd < 5)
		{
			rahapinoInd++;
			edellinenPinoMaara = 0;
			StopCoroutine("KaynnistaPinoAjastin");
			TarkistaRahapino();
			rahapinot[rahapinoInd - 1].FadeIn();
		}
	}

	public void TarkistaPutoaakoPino()
	{
		if (rahapinoInd == 0)
		{
			StopCoroutine("KaynnistaPinoAjastin");
			edellinenPinoMaara = 0;
		}
		else
		{
			// A stack level drops when at most 2 × index + 2 coins landed in the window; at index
			// 3 that is 8 or fewer, and stack 2 then fades.
			if (edellinenPinoMaara <= 2 * rahapinoInd + 2 && rahapinoInd > 0)
			{
				rahapinoInd--;
				StartCoroutine(rahapinot[rahapinoInd].Fade());
			}
			edellinenPinoMaara = 0;
			StopCoroutine("KaynnistaPinoAjastin");
			TarkistaRahapino();
		}
	}

	public IEnumerator KaynnistaPinoAjastin()
	{
		yield return new WaitForSeconds(14f);
		TarkistaPutoaakoPino();
	}

	public IEnumerator PinoPoisPaalta(int pinoNro)
	{
		yield return new WaitForSeconds(2f);
		rahapinot[pinoNro].aVari(0f);
	}

	/// <summary>
	/// tNro chooses the path. Type 1 spawns coins without changing the balance and counts for
	/// TarkastaOnkoHeitetty. Type 2 is passive income. Types 3 and 5 are picked-up coins that count
	/// for the rate, task 1 and the tutorial step. Type 4 pays rewards with no exp. Any other value
	/// does nothing.
	/// </summary>
	public void LisaaSiivu(int maara, Vector3 koord, int tNro)
	{
		int lisays = 0;
		if (tNro == 1)
		{
			spawner.Spawnaa(maara, koord);
			edellinenTarkastusMaara++;
			kolikkoAnimTr.position = koord;
			kolikkoAnim.Play();
			if (maara == 1) musicManager.SoitaAani(0);
			else musicManager.SoitaAani(0, 2f);
		}
		else if (tNro == 2)
		{
			lisays += maara;
			slices += lisays;
			// The cap of 2,000,000,000 stays below int.MaxValue (2,147,483,647).
			if (slices > 2000000000) slices = 2000000000;
			PaivitaTekstit();
			// Exp uses integer division, so 3 coins give 0 exp.
			LisaaExp(lisays / 4);
		}
		else if (tNro == 3)
		{
			if (tutorial == 2 && tutorialKeratyt < 2)
			{
				tutorialKeratyt++;
				// In tutorial step 2, the second pickup advances the tutorial after half a second.
				if (tutorialKeratyt == 2) SeuraavaVaihdeViiveella(0.5f);
			}
			lisays += maara;
			saadutKolikot += lisays;
			slices += lisays;
			if (slices > 2000000000) slices = 2000000000;
			PaivitaTekstit();
			SpawnTeksti("+" + maara, koord);
			musicManager.SoitaAani(2);
			if (tutorial > 49) LisaaExp(lisays / 2);
			else LisaaExp(lisays / 4);
			if (nTask == 1) TaskPiste(lisays);
		}
		else if (tNro == 4)
		{
			lisays += maara;
			slices += lisays;
			if (slices > 2000000000) slices = 2000000000;
			PaivitaTekstit();
			// The text is placed relative to the camera's x so it appears beside the current view.
			Vector3 tekstinPaikka = new Vector3(-2f + cc.HaeKameranPaikkaX(), 4.2f, -14.8f);
			SpawnTeksti("+" + maara, tekstinPaikka, 0);
		}
		else if (tNro == 5)
		{
			if (tutorial == 2 && tutorialKeratyt < 2)
			{
				tutorialKeratyt++;
				if (tutorialKeratyt == 2) SeuraavaVaihdeViiveella(0.5f);
			}
			lisays += maara;
			saadutKolikot += lisays;
			slices += lisays;
			if (slices > 2000000000) slices = 2000000000;
			PaivitaTekstit();
			SpawnTeksti("+" + maara, koord);
			musicManager.SoitaAani(12);
			if (tutorial > 49) LisaaExp(lisays / 3);
			else LisaaExp(lisays / 5);
			if (nTask == 1) TaskPiste(lisays);
		}
	}

	public void LisaaSiivu(int maara, Vector3 koord)
	{
		LisaaSiivu(maara, koord, 1);
	}

	public void LisaaSiivu(int maara)
	{
		LisaaSiivu(maara, Vector3.zero, 1);
	}

	public void KolikkoPerilla()
	{
		// The tutorial's first step advances once more than 8 coins are counted in the current
		// multiplier window.
		if (tutorial == 1 && edellinenMaara > 8) SeuraavaVaihde();
		// Both checks run before the counters are raised, so each compares the count without this
		// coin.
		TarkistaKerroin();
		TarkistaRahapino();
		edellinenMaara++;
		edellinenPinoMaara++;
		kolikoitaHeitetty++;
		if (kolikoitaHeitetty == 250000) AsetaAchievement(10);
		else if (kolikoitaHeitetty == 50000) AsetaAchievement(9);
		else if (kolikoitaHeitetty == 10000) AsetaAchievement(8);
		else if (kolikoitaHeitetty == 1000) AsetaAchievement(7);
		// The balance and exp grow by the multiplier, but task 0 below gets one point per coin
		// whatever the multiplier.
		int lisays = kolikkoKerroin;
		saadutKolikot += lisays;
		slices += lisays;
		if (slices > 2000000000) slices = 2000000000;
		PaivitaTekstit();
		if (!juuriHeitetty) StartCoroutine(AloitaJuuriHeitetty());
		else PidennaJuuriHeitetty();
		if (nTask == 0) TaskPiste();
		Vector3 kerjalaisenPaikka = paikka[ymparistolevel].kerjalaisenPaikka;
		// The floating text is shifted by the x distance between this location's begging spot and
		// location 0's.
		float erotusX = kerjalaisenPaikka.x - paikka[0].kerjalaisenPaikka.x;
		SpawnTeksti("+" + kolikkoKerroin, new Vector3(Random.Range(-1.58f, -0.58f) + erotusX, Random.Range(-1.45f, -2f) + 1.2f, -1f));
		LisaaExp(lisays);
		SoitaAani(11);
	}

	/// <summary>
	/// juuriHeitetty stays true until 2 seconds pass with no new coin. PidennaJuuriHeitetty resets
	/// the timer instead of starting a second coroutine.
	/// </summary>
	public IEnumerator AloitaJuuriHeitetty()
	{
		juuriHeitettyAika1 = 2f;
		juuriHeitetty = true;
		while (juuriHeitettyAika1 > 0)
		{
			juuriHeitettyAika1 -= Time.deltaTime;
			yield return new WaitForSeconds(0f);
		}
		juuriHeitetty = false;
	}

	public void PidennaJuuriHeitetty()
	{
		juuriHeitettyAika1 = 2f;
	}

	public void TarkastaOnkoHeitetty()
	{
		// Any type-1 spawn since the last check sets the upper coin's delay to 0; otherwise it is
		// 0.5.
		if (edellinenTarkastusMaara != tarkastusMaara)
		{
			tarkastusMaara = edellinenTarkastusMaara;
			ylaKolikko.delayPaadyssa = 0;
		}
		else
		{
			ylaKolikko.delayPaadyssa = 0.5f;
		}
	}

	public void LisaaSeteli(int maara)
	{
		LisaaSeteli(maara, Vector3.zero, 1);
	}

	/// <summary>
	/// Cards have no cap. Only type 2 shows a floating number and, after tutorial step 49, gives 50
	/// exp.
	/// </summary>
	public void LisaaSeteli(int maara, Vector3 koord, int tNro)
	{
		setelit += maara;
		PaivitaTekstit();
		if (tNro == 2)
		{
			SpawnTeksti("+" + maara, koord, 0);
			if (tutorial > 49) LisaaExp(50);
		}
		SoitaAani(12);
		GameObject.Find("ylaSeteli").GetComponent<SpriteAnimaatio>().Kaynnista();
	}
}
