/*
 * Runs PeliController's timed and dialog-driven coroutines as enumerator classes. Each generator
 * keeps its arguments and the controller, and GetEnumerator hands them to a new enumerator whose
 * MoveNext switches on _state. The default branch is the first step. Yield(n, wait) gives Unity a
 * WaitForSeconds, and the next MoveNext resumes at case n; state 1 means finished. The purchase,
 * pong, clothes and refresh flows open a yes/no dialog and then poll YNVastaus once per frame.
 * They change controller fields such as slices, setelit and vcKaytetty and write PlayerPrefs keys,
 * and the public virtual methods return these enumerators for StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class PeliController : MonoBehaviour
{
    internal sealed partial class MultiplierTimerGenerator : GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// Holds only the controller. All progress lives in the inherited _state, so a newly made
        /// enumerator always starts from its first step.
        /// </summary>
        [Serializable]
        internal sealed class MultiplierTimerEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// Set once by the constructor and dereferenced in case 2, so it must refer to a live
            /// controller by the time the wait ends.
            /// </summary>
            internal PeliController controller;

            public MultiplierTimerEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                // The default branch covers the initial state. Cases 2 and 1 are the states that
                // Yield and YieldDefault set below.
                switch (_state)
                {
                    default:
                        // Checks once, 5 s after starting, whether a multiplier pickup drops.
                        return Yield(2, new WaitForSeconds(5f));
                    case 2:
                        controller.TarkistaPutoaakoKerroin();
                        // Moves to state 1 before returning false, so any further MoveNext call
                        // also returns false instead of running the check a second time.
                        YieldDefault(1);
                        return false;
                    case 1:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Same one-shot pattern as the multiplier timer, with a 14 s delay and the coin-stack check.
    /// Each GetEnumerator call returns an independent timer with its own state.
    /// </summary>
    [Serializable]
    internal sealed class StackTimerGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public StackTimerGenerator(PeliController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new StackTimerEnumerator(controller);
        }

        [Serializable]
        internal sealed class StackTimerEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal PeliController controller;

            public StackTimerEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // Checks once, 14 s after starting, whether a coin stack drops.
                        return Yield(2, new WaitForSeconds(14f));
                    case 2:
                        // Reached only on the step after the 14 s yield, so TarkistaPutoaakoPino
                        // runs exactly once per enumerator.
                        controller.TarkistaPutoaakoPino();
                        YieldDefault(1);
                        return false;
                    case 1:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Passes the stack index pinoNro on to its enumerator, so each run acts on one element of
    /// rahapinot.
    /// </summary>
    [Serializable]
    internal sealed class StackOffTopGenerator : GenericGenerator<WaitForSeconds>
    {
        internal int pinoNro;
        internal PeliController controller;

        public StackOffTopGenerator(int pinoNro, PeliController self_)
        {
            this.pinoNro = pinoNro;
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new StackOffTopEnumerator(pinoNro, controller);
        }

        [Serializable]
        internal sealed class StackOffTopEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int pinoNro;
            internal PeliController controller;

            public StackOffTopEnumerator(int pinoNro, PeliController self_)
            {
                this.pinoNro = pinoNro;
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // Sets the colour value of stack pinoNro to 0 two seconds later. The index
                        // is not range-checked.
                        return Yield(2, new WaitForSeconds(2f));
                    case 2:
                        // rahapinot is indexed when the two-second wait ends, not when the timer
                        // was started, so it uses whatever the array holds at that moment.
                        controller.rahapinot[pinoNro].aVari(0f);
                        YieldDefault(1);
                        return false;
                    case 1:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Passes the item index nro and the list number tyyppiNro on to the enumerator, which does the
    /// confirmation, payment and upgrade in one run.
    /// </summary>
    [Serializable]
    internal sealed class BuyItemGenerator : GenericGenerator<WaitForSeconds>
    {
        internal int nro;
        internal int tyyppiNro;
        internal PeliController controller;

        public BuyItemGenerator(int nro, int tyyppiNro, PeliController self_)
        {
            this.nro = nro;
            this.tyyppiNro = tyyppiNro;
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new BuyItemEnumerator(nro, tyyppiNro, controller);
        }

        [Serializable]
        internal sealed class BuyItemEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// tavara, hinta, nimi and luottokortteina are set on the first step and kept as
            /// fields, because MoveNext returns between frames while the dialog is open. The price
            /// is not read again after the answer.
            /// </summary>
            internal KauppaTavara tavara;
            internal int hinta;
            internal string nimi;
            internal bool luottokortteina;
            internal int nro;
            internal int tyyppiNro;
            internal PeliController controller;

            public BuyItemEnumerator(int nro, int tyyppiNro, PeliController self_)
            {
                this.nro = nro;
                this.tyyppiNro = tyyppiNro;
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // Skips the purchase when kameraLiikkunut is set, so no prompt opens and
                        // nothing is charged.
                        if (controller.kameraLiikkunut)
                        {
                            return false;
                        }

                        // During the payday boost, item 3 of the powerup list (tyyppiNro 1) cannot
                        // be bought; every other item stays available.
                        if (controller.palkkaBoost)
                        {
                            if (nro == 3)
                            {
                                if (tyyppiNro == 1)
                                {
                                    controller.AvaaIkkuna("You can't\nupgrade that\nduring the payday");
                                    return false;
                                }
                            }
                        }

                        // tyyppiNro selects the list: 0 coins-per-minute upgrades, 1 powerups, 2
                        // environment, 3 specials. Any other value leaves tavara null and the next
                        // line throws.
                        tavara = null;
                        if (tyyppiNro == 0)
                            tavara = controller.cpmUpgrades[nro];
                        else if (tyyppiNro == 1)
                            tavara = controller.powerupUpgrades[nro];
                        else if (tyyppiNro == 2)
                            tavara = controller.ymparistoUpgrades[nro];
                        else if (tyyppiNro == 3) tavara = controller.specials[nro];
                        // A maxed item exits before any prompt, so it is never charged again.
                        if (tavara.OnkoMaxLevel())
                        {
                            return false;
                        }

                        // Price and currency are read before the prompt, so the amount charged
                        // after a yes is the amount the prompt showed.
                        hinta = tavara.HaeHinta();
                        nimi = tavara.nimi;
                        luottokortteina = tavara.luottokortteina;
                        // Only environment item 1 takes its name from HaeNimi, so the prompt names
                        // the next home rather than the fixed item name.
                        if (nro == 1)
                        {
                            if (tyyppiNro == 2) nimi = tavara.HaeNimi();
                        }

                        // The coins prompt and the cards prompt break their lines in different
                        // places. Both format the price through MuotoileRaha.
                        if (!luottokortteina)
                            controller.AvaaIkkunaYN("Buy " + nimi + "\nfor " + controller.MuotoileRaha(hinta) + " coins?");
                        else
                            controller.AvaaIkkunaYN("Buy " + nimi + " for\n" + controller.MuotoileRaha(hinta) + " Virtual Cards?");
                        // break leaves the switch, so the first step falls straight into the
                        // answer check below in the same call. If YNVastaus is already nonzero at
                        // that point, it is acted on at once.
                        break;
                    case 2:
                        // Resumed after a zero-second wait. Nothing is redone here; control just
                        // falls through to the answer check.
                        break;
                    case 1:
                        return false;
                }

                // YNVastaus is read as 0 while the yes/no prompt is still open, 1 for "no" and
                // anything else for "yes"; on 0 the enumerator yields a zero-second wait and
                // re-enters at state 2, so this check repeats every frame until the player
                // answers.
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0));
                }

                // A no ends the coroutine without spending anything and without the sound, shop
                // refresh or text refresh at the end.
                if (controller.YNVastaus == 1)
                {
                    return false;
                }

                // Coins are spent here and the amount is added to the spent total. If coins fall
                // short, a message shows and the coroutine exits with nothing changed.
                if (luottokortteina == false)
                {
                    // For example, slices 500 and hinta 300 leave 200 coins and add 300 to the
                    // spent total through LisaaRahaaKaytetty.
                    if (controller.slices >= hinta)
                    {
                        controller.slices = controller.slices - hinta;
                        controller.LisaaRahaaKaytetty(hinta);
                    }
                    else if (controller.slices < hinta && luottokortteina == false)
                    {
                        controller.AvaaIkkuna("You don't have\nenough coins\nto buy that.");
                        return false;
                    }
                }

                // Virtual cards are saved at once with TallennaOleelliset. If cards fall short,
                // the buy-more-cards flow starts with the same price.
                if (luottokortteina)
                {
                    if (controller.setelit >= hinta)
                    {
                        controller.setelit = controller.setelit - hinta;
                        controller.vcKaytetty = controller.vcKaytetty + hinta;
                        controller.TallennaOleelliset();
                    }
                    else if (controller.setelit < hinta && luottokortteina)
                    {
                        // HankiLisaaVC is passed the full price, not the shortfall. The item is
                        // not bought in this run.
                        controller.StartCoroutine_Auto(controller.HankiLisaaVC(hinta));
                        return false;
                    }
                }

                // From here the item is paid for. Each list applies its own effect and stores the
                // new level under its own PlayerPrefs key prefix.
                if (tyyppiNro == 0)
                {
                    // For coin item 0 the upgrade sets the cap outright. Item 9 sets the coin toss
                    // level one above the current level, because LevelUp has not run yet. Every
                    // other item adds its bonus to the per-minute rate.
                    if (nro == 0)
                        controller.maxKolikkoKerroin = (int) tavara.HaeLisa();
                    else if (nro == 9)
                        controller.AsetaCoinTossLevel(tavara.level + 1);
                    else
                    {
                        // slicesMin and cpmUpgradeSpm grow by the same HaeLisa value, so for these
                        // items the two totals rise together.
                        controller.slicesMin = controller.slicesMin + tavara.HaeLisa();
                        controller.cpmUpgradeSpm = controller.cpmUpgradeSpm + tavara.HaeLisa();
                    }

                    // Buying coin item 1 during tutorial step 4.0 moves the tutorial on.
                    if (controller.tutorial == 4)
                    {
                        if (controller.subTutorial == 0)
                        {
                            if (nro == 1) controller.SeuraavaVaihde();
                        }
                    }

                    // LevelUp runs after the bonus above is applied, so HaeLisa reads the
                    // pre-upgrade level's value. The new level is then stored under "KauppaCPM" +
                    // index.
                    tavara.LevelUp();
                    // The key includes nro, so each item in the list keeps its own saved level.
                    // There is no explicit PlayerPrefs.Save here; the environment branch below
                    // does call Save after its write.
                    PlayerPrefs.SetInt("KauppaCPM" + nro, tavara.level);
                    // Achievement 26 is set on the purchase that reaches the max level. Later
                    // attempts stop at the earlier OnkoMaxLevel check and never get this far.
                    if (tavara.OnkoMaxLevel()) controller.AsetaAchievement(26);
                }
                else if (tyyppiNro == 1)
                {
                    // For powerups, the level goes up first. Item 0 sets the general powerup
                    // level. Items 1 and up map to powerup slot nro - 1 in both puc and the
                    // controller.
                    tavara.LevelUp();
                    if (nro == 0)
                        controller.puc.AsetaPowerupYleisLevel(tavara.level);
                    else
                    {
                        // For example, powerup item 2 sets slot 1 both in puc and in the
                        // controller, each to the new level.
                        controller.puc.AsetaPowerupLevel(nro - 1, tavara.level);
                        controller.AsetaPowerUpLevel(nro - 1, tavara.level);
                    }

                    // Same key pattern as the coin list, with the KauppaPowerup prefix.
                    // Achievement 27 is set when any powerup reaches its max level.
                    PlayerPrefs.SetInt("KauppaPowerup" + nro, tavara.level);
                    if (tavara.OnkoMaxLevel()) controller.AsetaAchievement(27);
                }
                else if (tyyppiNro == 2)
                {
                    // Only environment items 0 and 1 level up and get saved. Items 2 to 4 only
                    // start a movie with a fixed index.
                    if (nro == 0 || nro == 1) tavara.LevelUp();
                    if (nro == 0)
                        controller.ElainUpgrade();
                    else if (nro == 1)
                    {
                        // The home upgrade runs as its own coroutine (HomeUpgradeGenerator below),
                        // so this purchase finishes before the new home's shop and messages
                        // appear.
                        controller.StartCoroutine_Auto(controller.YmparistoUpgrade());
                        // After a home upgrade, the refresh flags for shop lists 0, 1 and 3 are
                        // cleared, since a new home unlocks items.
                        controller.kauppaPaivitetty[0] = 0;
                        controller.kauppaPaivitetty[1] = 0;
                        controller.kauppaPaivitetty[3] = 0;
                    }
                    else if (nro == 2)
                        controller.StartCoroutine_Auto(controller.AloitaElokuva(1));
                    else if (nro == 3)
                        controller.StartCoroutine_Auto(controller.AloitaElokuva(0));
                    else if (nro == 4)
                        controller.StartCoroutine_Auto(controller.AloitaElokuva(2));
                    // TallennaTiedot runs before the level key is written, and Save then flushes
                    // the prefs. Only the two items that level up are saved this way; the movie
                    // items 2 to 4 save nothing here.
                    if (nro == 0 || nro == 1)
                    {
                        controller.TallennaTiedot();
                        PlayerPrefs.SetInt("KauppaYmparisto" + nro, tavara.level);
                        PlayerPrefs.Save();
                    }
                }
                else if (tyyppiNro == 3)
                {
                    // Only special item 0 has an effect here. Any other special is charged and
                    // then gets only the shared refresh below.
                    if (nro == 0)
                        controller.LataaArpa();
                }

                // Sound, shop refresh and text refresh run for every successful purchase in all
                // four lists.
                controller.musicManager.SoitaAani(1);
                // PaivitaKauppa is passed the list number of the bought item.
                controller.PaivitaKauppa(tyyppiNro);
                controller.PaivitaTekstit();
                // Final state 1, so later MoveNext calls return false.
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Reports a scratch card result. voitto is the prize amount, voittoOnSeteli chooses cards
    /// instead of coins, and 0 means a loss.
    /// </summary>
    [Serializable]
    internal sealed class ScratchCardDoneGenerator : GenericGenerator<WaitForSeconds>
    {
        internal int voitto;
        internal bool voittoOnSeteli;
        internal PeliController controller;

        public ScratchCardDoneGenerator(int voitto, bool voittoOnSeteli, PeliController self_)
        {
            this.voitto = voitto;
            this.voittoOnSeteli = voittoOnSeteli;
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new ScratchCardDoneEnumerator(voitto, voittoOnSeteli, controller);
        }

        [Serializable]
        internal sealed class ScratchCardDoneEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal string teksti;
            internal int voitto;
            internal bool voittoOnSeteli;
            internal PeliController controller;

            public ScratchCardDoneEnumerator(int voitto, bool voittoOnSeteli, PeliController self_)
            {
                this.voitto = voitto;
                this.voittoOnSeteli = voittoOnSeteli;
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // For example, voitto 250 with voittoOnSeteli false gives "You won\n250
                        // coins!". A negative voitto matches neither branch, so teksti stays null.
                        teksti = null;
                        if (voitto == 0)
                            teksti = "Better luck next time!";
                        else if (voitto > 0)
                        {
                            if (voittoOnSeteli)
                                teksti = "You won " + voitto + " virtual cards!";
                            else
                                teksti = "You won\n" + voitto + " coins!";
                        }

                        // The result text shows 1.5 s after the draw and the prize is paid 3 s
                        // later. The payout waits until the wins message has been on screen.
                        return Yield(2, new WaitForSeconds(1.5f));
                    case 2:
                        // The floating text is placed at x 120, the scratch card area, and shows
                        // on the step after the 1.5 s wait.
                        controller.SpawnTeksti(teksti, new Vector3(120f, -3.5f, -2f), 2);
                        return Yield(3, new WaitForSeconds(3f));
                    case 3:
                        // A zero or negative voitto pays nothing and skips the task point.
                        if (voitto > 0)
                        {
                            if (voittoOnSeteli)
                            {
                                // Cards are added straight to setelit. Coins go through LisaaSiivu
                                // with Vector3.zero and 4.
                                controller.setelit = controller.setelit + voitto;
                                controller.AvaaIkkuna("Congratulations,\n\nyou won " + controller.MuotoileRaha(voitto) +
                                                      "\nvirtual cards!");
                            }
                            else
                            {
                                controller.LisaaSiivu(voitto, Vector3.zero, 4);
                                controller.AvaaIkkuna("Congratulations,\n\nyou won\n" + controller.MuotoileRaha(voitto) +
                                                      " Coins!");
                            }

                            // The sound plays and task 2 gets a point only on a win; a loss only
                            // refreshes the texts and moves the camera.
                            controller.SoitaAani(6);
                            if (controller.nTask == 2) controller.TaskPiste();
                        }

                        controller.PaivitaTekstit();
                        // rewardArpa picks where the player returns: the shop for a bought ticket,
                        // or sub GUI 1 for a reward ticket. The flag is cleared afterwards so the
                        // next draw defaults to the shop.
                        if (!controller.rewardArpa)
                            controller.kauppaObject.SetActive(true);
                        else
                            controller.AvaaSubGUI1(true);
                        // The camera goes to "Home" in both cases, after the shop or sub GUI 1 has
                        // been chosen.
                        controller.SiirraKamera("Home");
                        controller.rewardArpa = false;
                        YieldDefault(1);
                        return false;
                    case 1:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Starts a pong game in one enumerator: stake, daily limit, yes/no answer, payment, then a
    /// countdown in states 3 to 6.
    /// </summary>
    [Serializable]
    internal sealed class LoadPongGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public LoadPongGenerator(PeliController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new LoadPongEnumerator(controller);
        }

        [Serializable]
        internal sealed class LoadPongEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// panos and kerrat are fields, so the stake worked out on the first step survives the
            /// frames spent waiting for the answer.
            /// </summary>
            internal int panos;
            internal int kerrat;
            internal GameObject pongPeli;
            internal PeliController controller;

            public LoadPongEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // The stake grows as 150 · level^1.3, rounded up to the next multiple of
                        // 100. For example, level 2 gives 150 · 2.46 ≈ 369, which becomes 400.
                        panos = (int) (150 * Mathf.Pow(controller.level, 1.3f));
                        while (panos % 100 != 0) panos++;
                        // pongPanos is stored before the limit check and the prompt, even if the
                        // player then declines or cannot pay. EndPong reads it for the payout.
                        controller.pongPanos = panos;
                        // Only three pong games are allowed per stored count; the count goes up
                        // only after a game has been paid for.
                        if (PlayerPrefs.GetInt("PongKerrat") >= 3)
                        {
                            controller.AvaaIkkuna("Come back tomorrow\nfor more challenges!");
                            return false;
                        }

                        controller.AvaaIkkunaYN("Challenge stranger\nin pong for\n" + controller.MuotoileRaha(panos) + "?");
                        // As in the shop purchase, break falls through into the answer check
                        // below.
                        break;
                    case 2:
                        break;
                    case 3:
                        // Each count step spawns text at x -120, the pong area, one second apart.
                        // The "3" shows 1 s after the camera move and "GO" at about 4 s.
                        controller.SpawnTeksti("3", new Vector3(-120, 1, -1), 3);
                        return Yield(4, new WaitForSeconds(1f));
                    case 4:
                        controller.SpawnTeksti("2", new Vector3(-120, 1, -1), 3);
                        return Yield(5, new WaitForSeconds(1f));
                    case 5:
                        controller.SpawnTeksti("1", new Vector3(-120, 1, -1), 3);
                        return Yield(6, new WaitForSeconds(1f));
                    case 6:
                        controller.SpawnTeksti("GO", new Vector3(-120, 1, -1), 3);
                        YieldDefault(1);
                        return false;
                    case 1:
                        return false;
                }

                // Same polling loop as the shop purchase: state 2 falls through to here, so the
                // prompt is re-checked each frame until YNVastaus leaves 0.
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0));
                }

                if (controller.YNVastaus == 1)
                {
                    return false;
                }

                // For example, a level 2 stake of 400 with slices 350 shows the not-enough
                // message. PongKerrat is not incremented and the game is not created.
                if (controller.slices >= panos)
                {
                    controller.slices = controller.slices - panos;
                    controller.LisaaRahaaKaytetty(panos);
                }
                else
                {
                    controller.AvaaIkkuna("You don't have\nenough coins\nto play pong.");
                    return false;
                }

                controller.PaivitaTekstit();
                kerrat = PlayerPrefs.GetInt("PongKerrat");
                // The same key is read and then written. GetInt without a default returns 0, so
                // the first paid game stores 1.
                PlayerPrefs.SetInt("PongKerrat", kerrat + 1);
                // The game object is named "PongPeli" so the result coroutine can find and destroy
                // it by that name.
                pongPeli = (GameObject) Object.Instantiate(controller.pong, new Vector3(-120, 0, 0),
                    controller.transform.rotation);
                pongPeli.gameObject.name = "PongPeli";
                // Sub GUI 1 is hidden during the game; EndPong shows it again.
                controller.subGUI1.SetActive(false);
                controller.SiirraKamera("Pong");
                // The 3-2-1-GO countdown runs at one-second steps in states 3 to 6 after the
                // camera moves.
                return Yield(3, new WaitForSeconds(1f));
            }
        }
    }

    /// <summary>
    /// Ends a pong game. The result text shows for 4 s, then the GUI comes back, the camera moves
    /// to "Kirjasto" and the game object is destroyed.
    /// </summary>
    [Serializable]
    internal sealed class EndPongGenerator : GenericGenerator<WaitForSeconds>
    {
        internal bool voitto;
        internal PeliController controller;

        public EndPongGenerator(bool voitto, PeliController self_)
        {
            this.voitto = voitto;
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new EndPongEnumerator(voitto, controller);
        }

        [Serializable]
        internal sealed class EndPongEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal bool voitto;
            internal PeliController controller;

            public EndPongEnumerator(bool voitto, PeliController self_)
            {
                this.voitto = voitto;
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        if (voitto)
                            controller.SpawnTeksti("You won!", new Vector3(-120, 0, -1), 1);
                        else
                            controller.SpawnTeksti("Stranger\nwon!", new Vector3(-120, 0, -1), 1);
                        return Yield(2, new WaitForSeconds(4f));
                    case 2:
                        controller.subGUI1.SetActive(true);
                        controller.SiirraKamera("Kirjasto");
                        // The object is found by the name that LoadPong gave it.
                        Object.Destroy(GameObject.Find("PongPeli"));
                        if (voitto)
                        {
                            // A win pays twice the stake. pongPanos was stored when the game
                            // started, so it matches what was paid.
                            controller.AvaaIkkuna("Congratulations,\nyou won\n" + controller.MuotoileRaha(controller.pongPanos * 2) + "!");
                            // For example, a stake of 400 pays 800, and the dialog shows
                            // MuotoileRaha(800).
                            controller.LisaaSiivu(controller.pongPanos * 2, new Vector3(0, 0, 0), 2);
                            controller.SoitaAani(6);
                            if (controller.nTask == 3) controller.TaskPiste();
                        }
                        else if (controller.nTask == 3 && PlayerPrefs.GetInt("PongKerrat") >= 3)
                        {
                            // A loss fails task 3 only once the three games allowed by PongKerrat
                            // are used up, so an earlier loss leaves the task open.
                            controller.TaskEpaonnistui();
                        }

                        YieldDefault(1);
                        return false;
                    case 1:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Wraps HomeUpgradeGenerator so callers can pass it to StartCoroutine. The method is virtual,
    /// so a subclass may replace it.
    /// </summary>
    public virtual IEnumerator YmparistoUpgrade() { return new HomeUpgradeGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class HomeUpgradeGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public HomeUpgradeGenerator(PeliController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new HomeUpgradeEnumerator(controller);
        }

        [Serializable]
        internal sealed class HomeUpgradeEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal PeliController controller;

            public HomeUpgradeEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // The home level is saved before the scene swap, so the new level survives
                        // a restart even if the coroutine stops.
                        controller.ymparistolevel = controller.ymparistolevel + 1;
                        PlayerPrefs.SetInt("Ymparistolevel", controller.ymparistolevel);
                        // VaihdaYmparisto and sIhmiset.YmparistoUpgrade both get the new level,
                        // the scene first and then the people in it.
                        controller.VaihdaYmparisto(controller.ymparistolevel);
                        controller.sIhmiset.YmparistoUpgrade(controller.ymparistolevel);
                        controller.SoitaAani(6);
                        // A short wait lets the new home load before the shop and messages open.
                        return Yield(2, new WaitForSeconds(0.05f));
                    case 2:
                        // The shop opens on the step after the wait, before any message.
                        controller.AvaaKauppa();
                        // Levels 1 to 4 name the motel, bungalow, mansion and yacht. Any other
                        // level skips straight to the shop message.
                        if (controller.ymparistolevel == 1)
                            controller.AvaaIkkuna("You bought the motel!" +
                                                  "\n\nPeople are wealthier here,\nso they'll\nthrow money more often.");
                        else if (controller.ymparistolevel == 2)
                            controller.AvaaIkkuna("You bought the bungalow!" +
                                                  "\n\nPeople are wealthier here,\nso they'll\nthrow money more often.");
                        else if (controller.ymparistolevel == 3)
                            controller.AvaaIkkuna("You bought the mansion!" +
                                                  "\n\nPeople are wealthier here,\nso they'll\nthrow money more often.");
                        else if (controller.ymparistolevel == 4)
                            controller.AvaaIkkuna("You bought the yacht!" +
                                                  "\n\nPeople are wealthier here,\nso they'll\nthrow money more often.");
                        // Called for every level, after the level's own message. Level 4, the
                        // yacht, is outside 1 to 3 and gets no achievement below.
                        controller.AvaaIkkuna("There are also new\nitems unlocked at the shop.");
                        // Home levels 1, 2 and 3 give achievements 0, 1 and 2.
                        if (controller.ymparistolevel >= 1 && controller.ymparistolevel <= 3)
                            controller.AsetaAchievement(controller.ymparistolevel - 1);
                        YieldDefault(1);
                        return false;
                    case 1:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Wraps OpenWardrobeGenerator, which starts the clothes change and the menu together.
    /// </summary>
    public virtual IEnumerator AvaaVaatevaihto() { return new OpenWardrobeGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class OpenWardrobeGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public OpenWardrobeGenerator(PeliController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new OpenWardrobeEnumerator(controller);
        }

        [Serializable]
        internal sealed class OpenWardrobeEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal PeliController controller;

            public OpenWardrobeEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // pec starts the clothes change before the sub GUI is hidden and the menu
                        // is opened.
                        controller.pec.AloitaVaatevaihto();
                        controller.subGUI1.SetActive(false);
                        // AvaaMenu runs as a separate coroutine; this one does not wait for it to
                        // finish.
                        controller.StartCoroutine_Auto(controller.AvaaMenu());
                        // Sub GUI 1 is hidden again after 0.12 s, because opening the menu on the
                        // same frame can show it again.
                        return Yield(2, new WaitForSeconds(0.12f));
                    case 2:
                        controller.subGUI1.SetActive(false);
                        YieldDefault(1);
                        return false;
                    case 1:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Wraps BuyClothesGenerator. The pec.OstaVaate called inside it is a separate method on pec.
    /// </summary>
    public virtual IEnumerator OstaVaate() { return new BuyClothesGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class BuyClothesGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public BuyClothesGenerator(PeliController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new BuyClothesEnumerator(controller);
        }

        [Serializable]
        internal sealed class BuyClothesEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal string vaateNimi;
            internal int vaateHinta;
            internal PeliController controller;

            public BuyClothesEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // Name and price come from pec when the coroutine starts and are kept as
                        // fields through the wait for the answer.
                        vaateNimi = controller.pec.HaeNVaateNimi();
                        vaateHinta = controller.pec.HaeNVaateHinta();
                        // Here the price is printed as a plain number, not through MuotoileRaha as
                        // in the other prompts.
                        controller.AvaaIkkunaYN("Buy " + vaateNimi + "\nfor " + vaateHinta + " coins?");
                        break;
                    case 2:
                        break;
                    case 1:
                        return false;
                }

                // Polls the clothing prompt each frame; 0 means unanswered, 1 means declined, any
                // other value confirms the purchase.
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0));
                }

                if (controller.YNVastaus == 1)
                {
                    return false;
                }

                // Clothes are always bought with coins. On success the clothing item is bought and
                // achievement 29 is set; otherwise only a message is shown.
                if (controller.slices >= vaateHinta)
                {
                    controller.slices = controller.slices - vaateHinta;
                    controller.LisaaRahaaKaytetty(vaateHinta);
                    controller.PaivitaTekstit();
                    // pec.OstaVaate runs only after the coins are taken and the texts refreshed.
                    controller.pec.OstaVaate();
                    controller.SoitaAani(1);
                    controller.AsetaAchievement(29);
                }
                else controller.AvaaIkkuna("You don't have\nenough coins to buy\n" + vaateNimi + ".");

                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Wraps RefreshTimeGenerator. Its countdown runs for as long as RefreshAikaTeksti stays shown.
    /// </summary>
    public virtual IEnumerator PaivitaRefreshAika() { return new RefreshTimeGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class RefreshTimeGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public RefreshTimeGenerator(PeliController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new RefreshTimeEnumerator(controller);
        }

        [Serializable]
        internal sealed class RefreshTimeEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal TextMesh aikaTeksti;
            internal int sekunnit;
            internal PeliController controller;

            public RefreshTimeEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // GameObject.Find returns only active objects, so RefreshAikaTeksti must
                        // be shown when this starts.
                        aikaTeksti = (TextMesh) GameObject.Find("RefreshAikaTeksti").GetComponent(typeof(TextMesh));
                        // This counts down once per second from the time left until the next day.
                        // It stops at 0 and ends when the text object becomes inactive.
                        sekunnit = controller.LaskeAikaSeuraavaanPaivaan();
                        break;
                    case 2:
                        // For example, starting from 3 the text shows 3, 2, 1, 0, 0 and so on,
                        // once per second until it is hidden; the clamp keeps it at zero.
                        sekunnit--;
                        if (sekunnit < 0) sekunnit = 0;
                        break;
                    case 1:
                        return false;
                }

                // Checked on every tick before writing, so hiding the text ends the coroutine at
                // its next step, up to a second later.
                if (aikaTeksti.gameObject.activeInHierarchy)
                {
                    aikaTeksti.text = string.Empty + controller.tc.LaskeMuotoiltuAika3(sekunnit);
                    return Yield(2, new WaitForSeconds(1f));
                }

                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Wraps RefreshJobsGenerator for StartCoroutine.
    /// </summary>
    public virtual IEnumerator RefreshJobs() { return new RefreshJobsGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class RefreshJobsGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public RefreshJobsGenerator(PeliController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new RefreshJobsEnumerator(controller);
        }

        [Serializable]
        internal sealed class RefreshJobsEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int hinta;
            internal PeliController controller;

            public RefreshJobsEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // A job refresh always costs 5 virtual cards. If cards fall short, the
                        // buy-more-cards flow starts with that amount.
                        hinta = 5;
                        controller.AvaaIkkunaYN("Refresh Jobs for\n" + hinta + " virtual cards?");
                        break;
                    case 2:
                        break;
                    case 1:
                        return false;
                }

                // Polls the refresh prompt each frame; 0 means unanswered, 1 means declined, any
                // other value confirms.
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0));
                }

                if (controller.YNVastaus == 1)
                {
                    return false;
                }

                // For example, 7 cards leave 2 after paying 5, and vcKaytetty grows by 5. The save
                // runs before tc.TyontekijaRefresh.
                if (controller.setelit >= hinta)
                {
                    controller.setelit = controller.setelit - hinta;
                    controller.vcKaytetty = controller.vcKaytetty + hinta;
                    controller.PaivitaTekstit();
                    controller.TallennaOleelliset();
                    // The jobs are refreshed only after the cards are paid and saved.
                    controller.tc.TyontekijaRefresh();
                }
                else
                    controller.StartCoroutine_Auto(controller.HankiLisaaVC(hinta));

                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Wraps HireWorkerGenerator with the worker index nro.
    /// </summary>
    public virtual IEnumerator PalkkaaTyontekija(int nro) { return new HireWorkerGenerator(nro, this).GetEnumerator(); }

    [Serializable]
    internal sealed partial class HireWorkerGenerator : GenericGenerator<WaitForSeconds>
    {
        internal int nro;
        internal PeliController controller;

        public HireWorkerGenerator(int nro, PeliController self_)
        {
            this.nro = nro;
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new HireWorkerEnumerator(nro, controller);
        }

        [Serializable]
        internal sealed partial class HireWorkerEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// hinta, nimi, ammatti and nainen are enumerator fields, so they keep their values
            /// between MoveNext calls.
            /// </summary>
            internal int hinta;
            internal string nimi;
            internal int ammatti;
            internal bool nainen;
            internal int nro;
            internal PeliController controller;

            public HireWorkerEnumerator(int nro, PeliController self_)
            {
                this.nro = nro;
                controller = self_;
            }
        }
    }
}
