using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class PeliController : MonoBehaviour
{
    internal sealed partial class HireWorkerGenerator : GenericGenerator<WaitForSeconds>
    {
        internal sealed partial class HireWorkerEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// The hire runs as a state machine. _state 1 means finished. States 2 and 3 resume
            /// while the yes/no window waits: 2 for the tutorial hire and 3 for a normal one. Any
            /// other state is the first call.
            /// </summary>
            public override bool MoveNext()
            {
                int odotusTila;
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                    case 3:
                        odotusTila = _state;
                        break;
                    default:
                        // Nothing is priced or offered without a free room.
                        if (!controller.tc.OnkoVapaataHuonetta())
                        {
                            controller.AvaaIkkuna("There's no empty\nroom available...");
                            return false;
                        }
                        // Price, name, profession and sex are read once, on the first call, and
                        // kept while the window waits.
                        hinta = controller.tc.LaskeTyontekijanHinta(nro);
                        nimi = controller.tc.HaeMyytavanNimi(nro);
                        ammatti = controller.tc.HaeMyytavanAmmatti(nro);
                        nainen = controller.tc.OnkoMyytavaNainen(nro);
                        // During tutorial step 9 only the first worker for sale may be hired, and
                        // the window offers 0 coins.
                        if (controller.tutorial == 9)
                        {
                            if (nro != 0)
                            {
                                controller.AvaaIkkuna("Complete the tutorial first!");
                                return false;
                            }
                            controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Hire ", nimi), " for\n0 coins?"));
                            controller.tutorialNimi = nimi;
                            odotusTila = 2;
                        }
                        else
                        {
                            // This profession is priced in Virtual Cards; every other one is
                            // priced in coins.
                            if (ammatti != (int)ammnimet.Varainhoitaja)
                            {
                                controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Hire ", nimi), " for\n"), controller.MuotoileRaha(hinta)), " coins?"));
                            }
                            else
                            {
                                controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Hire ", nimi), " for\n"), controller.MuotoileRaha(hinta)), " Virtual Cards?"));
                            }
                            odotusTila = 3;
                        }
                        break;
                }
                // YNVastaus 0 means no answer yet, so wait a frame and come back in the same
                // state. 1 means no. Any other value is yes.
                if (controller.YNVastaus == 0)
                {
                    return Yield(odotusTila, new WaitForSeconds(0f));
                }
                if (controller.YNVastaus == 1)
                {
                    return false;
                }
                // The tutorial hire is made free only once accepted, so the payment below checks
                // against 0.
                if (odotusTila == 2)
                {
                    hinta = 0;
                    controller.SeuraavaVaihde();
                    PlayerPrefs.SetInt("TutorialPalkattu", 1);
                    controller.tc.AsetaTutorialPalkattu();
                }
                // In coins the price is checked, taken and counted as spent before the worker is
                // hired.
                if (ammatti != (int)ammnimet.Varainhoitaja)
                {
                    if (controller.slices >= hinta)
                    {
                        controller.slices -= hinta;
                        controller.LisaaRahaaKaytetty(hinta);
                        controller.PaivitaTekstit();
                        controller.tc.PalkkaaTyontekija(nro, controller.palkkausHuoneeseen);
                        // The hire unlocks a hat or shirt by profession, with different items for
                        // men and women. Professions 5, 8 and 12 unlock nothing, and 11 unlocks a
                        // shirt only for men. Professions 7 and 10 give the same shirt either way.
                        if (!nainen)
                        {
                            if (ammatti == 0)
                            {
                                controller.AvaaVaate("hattu", 0);
                            }
                            else if (ammatti == 1)
                            {
                                controller.AvaaVaate("hattu", 10);
                            }
                            else if (ammatti == 2)
                            {
                                controller.AvaaVaate("hattu", 9);
                            }
                            else if (ammatti == 3)
                            {
                                controller.AvaaVaate("hattu", 40);
                            }
                            else if (ammatti == 4)
                            {
                                controller.AvaaVaate("hattu", 36);
                            }
                            else if (ammatti == 6)
                            {
                                controller.AvaaVaate("hattu", 19);
                            }
                            else if (ammatti == 7)
                            {
                                controller.AvaaVaate("paita", 36);
                            }
                            else if (ammatti == 9)
                            {
                                controller.AvaaVaate("hattu", 43);
                            }
                            else if (ammatti == 10)
                            {
                                controller.AvaaVaate("paita", 66);
                            }
                            else if (ammatti == 11)
                            {
                                controller.AvaaVaate("paita", 30);
                            }
                        }
                        else if (ammatti == 0)
                        {
                            controller.AvaaVaate("hattu", 26);
                        }
                        else if (ammatti == 1)
                        {
                            controller.AvaaVaate("hattu", 18);
                        }
                        else if (ammatti == 2)
                        {
                            controller.AvaaVaate("hattu", 30);
                        }
                        else if (ammatti == 3)
                        {
                            controller.AvaaVaate("hattu", 41);
                        }
                        else if (ammatti == 4)
                        {
                            controller.AvaaVaate("hattu", 37);
                        }
                        else if (ammatti == 6)
                        {
                            controller.AvaaVaate("hattu", 20);
                        }
                        else if (ammatti == 7)
                        {
                            controller.AvaaVaate("paita", 36);
                        }
                        else if (ammatti == 9)
                        {
                            controller.AvaaVaate("hattu", 42);
                        }
                        else if (ammatti == 10)
                        {
                            controller.AvaaVaate("paita", 66);
                        }
                    }
                    else
                    {
                        // With too few coins nothing is bought or hired.
                        controller.AvaaIkkuna("You don't have\nenough coins\nto do that.");
                    }
                }
                else if (controller.setelit >= hinta)
                {
                    controller.setelit -= hinta;
                    controller.vcKaytetty += hinta;
                    controller.PaivitaTekstit();
                    // A Virtual Card spend is saved at once, before the hire.
                    controller.TallennaOleelliset();
                    controller.tc.PalkkaaTyontekija(nro, controller.palkkausHuoneeseen);
                }
                else
                {
                    // When short of cards, HankiLisaaVC is started with the full price and no one
                    // is hired.
                    controller.StartCoroutine_Auto(controller.HankiLisaaVC(hinta));
                }
                // YieldDefault(1) marks the routine finished, so any later MoveNext returns false.
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Each of these methods returns its generator's enumerator, a coroutine that opens a yes/no
    /// window and acts on the answer.
    /// </summary>
    public virtual IEnumerator ErotaTyontekija() { return new FireWorkerGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class FireWorkerGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public FireWorkerGenerator(PeliController self_)
        {
            controller = self_;
        }

        [Serializable]
        internal sealed class FireWorkerEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int tyoNro;

            internal int huone;

            internal int tila;

            internal string nimi;

            internal PeliController controller;

            public FireWorkerEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        // Worker, room, state and name are read on the first call and kept while
                        // the window waits.
                        tyoNro = controller.tc.nTyoNro;
                        huone = controller.tc.HaeTyontekijanHuone(tyoNro);
                        tila = controller.tc.HaeHuoneenTila(huone);
                        nimi = controller.tc.HaeHuoneenTyontekijanNimi(huone);
                        // Only a worker in room state 2 (ready) or 5 (resting) can be fired.
                        if (tila != 2 && tila != 5)
                        {
                            controller.AvaaIkkuna("Worker must be ready\nin order you\ncan fire him/her.");
                            YieldDefault(1);
                            return false;
                        }
                        controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Fire ", nimi), "?"));
                        break;
                }
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                // Any answer but 1 (no) confirms.
                if (controller.YNVastaus != 1)
                {
                    // The work view is closed before the worker is removed.
                    controller.AvaaTyo(false);
                    controller.tc.ErotaTyontekija(tyoNro);
                    YieldDefault(1);
                }
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new FireWorkerEnumerator(controller);
        }
    }

    public virtual IEnumerator SkippaaTyot() { return new SkipWorkGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class SkipWorkGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public SkipWorkGenerator(PeliController self_)
        {
            controller = self_;
        }

        [Serializable]
        internal sealed class SkipWorkEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int tyoaika;

            internal int hinta;

            internal string nimi;

            internal PeliController controller;

            public SkipWorkEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        // The time left is read on the first call only.
                        tyoaika = controller.tc.HaeTyontekijanJaljellaOlevaTyoaika();
                        // The price stays fixed while the window is open; time passing does not
                        // lower it. Work is priced by AikaSeteleiksi2, rest by AikaSeteleiksi and
                        // study by AikaSeteleiksi3.
                        hinta = controller.AikaSeteleiksi2(tyoaika);
                        nimi = controller.tc.HaeHuoneenTyontekijanNimi();
                        controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Skip ", nimi), "'s work\n for "), hinta), " virtual cards?"));
                        break;
                }
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if (controller.YNVastaus != 1)
                {
                    // Cards are taken, counted and saved before the work is skipped. When short,
                    // HankiLisaaVC is started and nothing is skipped.
                    if (controller.setelit >= hinta)
                    {
                        controller.setelit -= hinta;
                        controller.vcKaytetty += hinta;
                        controller.PaivitaTekstit();
                        controller.TallennaOleelliset();
                        controller.tc.SkippaaTyot();
                    }
                    else
                    {
                        controller.StartCoroutine_Auto(controller.HankiLisaaVC(hinta));
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new SkipWorkEnumerator(controller);
        }
    }

    public virtual IEnumerator SkippaaLepo() { return new SkipRestGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class SkipRestGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public SkipRestGenerator(PeliController self_)
        {
            controller = self_;
        }

        [Serializable]
        internal sealed class SkipRestEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int lepoaika;

            internal int hinta;

            internal string nimi;

            internal PeliController controller;

            public SkipRestEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        lepoaika = controller.tc.HaeHuoneenTyontekijanJaljellaOlevaLepoaika();
                        // Priced once from the rest left when the window opens.
                        hinta = controller.AikaSeteleiksi(lepoaika);
                        nimi = controller.tc.HaeHuoneenTyontekijanNimi();
                        controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Skip ", nimi), "'s rest\n for "), hinta), " virtual cards?"));
                        break;
                }
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if (controller.YNVastaus != 1)
                {
                    if (controller.setelit >= hinta)
                    {
                        controller.setelit -= hinta;
                        controller.vcKaytetty += hinta;
                        controller.PaivitaTekstit();
                        controller.TallennaOleelliset();
                        controller.tc.SkippaaLepo();
                    }
                    else
                    {
                        controller.StartCoroutine_Auto(controller.HankiLisaaVC(hinta));
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new SkipRestEnumerator(controller);
        }
    }

    public virtual IEnumerator SkippaaKoulutus() { return new SkipEducationGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class SkipEducationGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public SkipEducationGenerator(PeliController self_)
        {
            controller = self_;
        }

        [Serializable]
        internal sealed class SkipEducationEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int koulutusAika;

            internal int hinta;

            internal PeliController controller;

            public SkipEducationEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        koulutusAika = controller.tc.HaeJaljellaOlevaKoulutusAika();
                        // Priced once from the study time left when the window opens.
                        hinta = controller.AikaSeteleiksi3(koulutusAika);
                        controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Skip education\n for ", hinta), " virtual cards?"));
                        break;
                }
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if (controller.YNVastaus != 1)
                {
                    if (controller.setelit >= hinta)
                    {
                        controller.setelit -= hinta;
                        controller.vcKaytetty += hinta;
                        controller.PaivitaTekstit();
                        controller.TallennaOleelliset();
                        controller.tc.SkippaaKoulutus();
                    }
                    else
                    {
                        controller.StartCoroutine_Auto(controller.HankiLisaaVC(hinta));
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new SkipEducationEnumerator(controller);
        }
    }

    public virtual IEnumerator AvaaHuoneObjektitViiveella(bool avaa, int viive) { return new OpenRoomObjectsGenerator(avaa, viive, this).GetEnumerator(); }

    [Serializable]
    internal sealed class OpenRoomObjectsGenerator : GenericGenerator<WaitForSeconds>
    {
        internal bool avaa;

        internal int viive;

        internal PeliController controller;

        public OpenRoomObjectsGenerator(bool avaa, int viive, PeliController self_)
        {
            this.avaa = avaa;
            this.viive = viive;
            controller = self_;
        }

        [Serializable]
        internal sealed class OpenRoomObjectsEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal bool avaa;

            internal int viive;

            internal PeliController controller;

            public OpenRoomObjectsEnumerator(bool avaa, int viive, PeliController self_)
            {
                this.avaa = avaa;
                this.viive = viive;
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        controller.AvaaHuoneObjektit(avaa);
                        YieldDefault(1);
                        return false;
                    default:
                        // The first call waits viive seconds. The second call runs
                        // AvaaHuoneObjektit and finishes.
                        return Yield(2, new WaitForSeconds(viive));
                }
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new OpenRoomObjectsEnumerator(avaa, viive, controller);
        }
    }

    [Serializable]
    internal sealed class HireIntoRoomGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public HireIntoRoomGenerator(PeliController self_)
        {
            controller = self_;
        }

        [Serializable]
        internal sealed class HireIntoRoomEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal PeliController controller;

            public HireIntoRoomEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        controller.AvaaIkkunaYN("Hire a worker\ninto this room?");
                        break;
                }
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                // Either answer closes the room objects. Yes also opens the hire page and marks
                // the next hire for this room.
                if (controller.YNVastaus == 1)
                {
                    controller.AvaaHuoneObjektit(false);
                }
                else
                {
                    controller.AvaaHuoneObjektit(false);
                    controller.AvaaTyoNakyma(0);
                    controller.AsetaPalkkausHuoneeseen(true);
                    YieldDefault(1);
                }
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new HireIntoRoomEnumerator(controller);
        }
    }

    public virtual IEnumerator OstaHuone() { return new BuyRoomGenerator(this).GetEnumerator(); }

    [Serializable]
    internal sealed class BuyRoomGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public BuyRoomGenerator(PeliController self_)
        {
            controller = self_;
        }

        [Serializable]
        internal sealed class BuyRoomEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int hinta;

            internal int huoneNro;

            internal PeliController controller;

            public BuyRoomEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        hinta = (int)controller.tc.LaskeHuoneenHinta();
                        // Price and room are read on the first call, so the room bought is the one
                        // shown when the window opened.
                        huoneNro = controller.tc.nHuoneNro;
                        controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Buy a room for\n", controller.MuotoileRaha(hinta)), "?"));
                        break;
                }
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if (controller.YNVastaus == 1)
                {
                    controller.AvaaHuoneObjektit(false);
                }
                else
                {
                    if (controller.slices >= hinta)
                    {
                        controller.slices -= hinta;
                        controller.LisaaRahaaKaytetty(hinta);
                        // Buying a room gives 550 XP.
                        controller.LisaaExp(550);
                        controller.PaivitaTekstit();
                        controller.tc.OstaHuone(huoneNro);
                        controller.ostetutHuoneet += 1;
                        // The count of bought rooms is saved at once.
                        PlayerPrefs.SetInt("OstetutHuoneet", controller.ostetutHuoneet);
                    }
                    else
                    {
                        controller.AvaaIkkuna("You don't have\nenough coins\nto do that.");
                        // With too few coins the room objects close as well.
                        controller.AvaaHuoneObjektit(false);
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new BuyRoomEnumerator(controller);
        }
    }

    public virtual IEnumerator OstaKerros(bool vclla) { return new BuildFloorGenerator(vclla, this).GetEnumerator(); }

    [Serializable]
    internal sealed class BuildFloorGenerator : GenericGenerator<WaitForSeconds>
    {
        internal bool vclla;

        internal PeliController controller;

        public BuildFloorGenerator(bool vclla, PeliController self_)
        {
            this.vclla = vclla;
            controller = self_;
        }

        [Serializable]
        internal sealed class BuildFloorEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int hinta;

            internal string teksti;

            internal bool vclla;

            internal PeliController controller;

            public BuildFloorEnumerator(bool vclla, PeliController self_)
            {
                this.vclla = vclla;
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        hinta = 0;
                        teksti = null;
                        // vclla picks the currency, Virtual Cards or coins, each with its own
                        // price.
                        if (vclla)
                        {
                            hinta = controller.tc.HaeKerrosHinta();
                            teksti = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Build a new floor for\n", controller.MuotoileRaha(hinta)), " Virtual Cards?");
                        }
                        else
                        {
                            hinta = controller.tc.HaeKerrosHintaCoins();
                            teksti = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Build a new floor for\n", controller.MuotoileRaha(hinta)), " Coins?");
                        }
                        controller.AvaaIkkunaYN(teksti);
                        break;
                }
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if (controller.YNVastaus != 1)
                {
                    if (vclla)
                    {
                        if (controller.setelit >= hinta)
                        {
                            controller.setelit -= hinta;
                            controller.vcKaytetty += hinta;
                            // XP is 1000 times one more than the floor count, read before
                            // OstaKerros; with 2 floors that is 3000. After the purchase the floor
                            // view opens.
                            controller.LisaaExp(1000 * (controller.tc.kerrokset + 1));
                            controller.PaivitaTekstit();
                            controller.TallennaOleelliset();
                            controller.tc.OstaKerros();
                            controller.AvaaKerrosNakyma();
                        }
                        else
                        {
                            controller.StartCoroutine_Auto(controller.HankiLisaaVC(hinta));
                        }
                    }
                    else if (controller.slices >= hinta)
                    {
                        controller.slices -= hinta;
                        controller.LisaaRahaaKaytetty(hinta);
                        controller.LisaaExp(1000 * (controller.tc.kerrokset + 1));
                        controller.PaivitaTekstit();
                        controller.TallennaOleelliset();
                        controller.tc.OstaKerros();
                        controller.AvaaKerrosNakyma();
                    }
                    else
                    {
                        controller.AvaaIkkuna("You don't have\nenough coins\nto do that.");
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new BuildFloorEnumerator(vclla, controller);
        }
    }

    public virtual IEnumerator AloitaKoulutus(int koulutustehtava) { return new StudyGenerator(koulutustehtava, this).GetEnumerator(); }

    [Serializable]
    internal sealed class StudyGenerator : GenericGenerator<WaitForSeconds>
    {
        internal int koulutustehtava;

        internal PeliController controller;

        public StudyGenerator(int koulutustehtava, PeliController self_)
        {
            this.koulutustehtava = koulutustehtava;
            controller = self_;
        }

        [Serializable]
        internal sealed class StudyEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int tyoNro;

            internal int huone;

            internal string nimi;

            internal int hinta;

            internal int koulutustehtava;

            internal PeliController controller;

            public StudyEnumerator(int koulutustehtava, PeliController self_)
            {
                this.koulutustehtava = koulutustehtava;
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        tyoNro = controller.tc.nTyoNro;
                        huone = controller.tc.HaeTyontekijanHuone(tyoNro);
                        nimi = controller.tc.HaeHuoneenTyontekijanNimi(huone);
                        // Koulutettu plus the room number, set to 1, blocks any further course for
                        // the worker in that room.
                        if (PlayerPrefs.HasKey(RuntimeServices.op_Addition("Koulutettu", huone)) && PlayerPrefs.GetInt(RuntimeServices.op_Addition("Koulutettu", huone)) == 1)
                        {
                            controller.AvaaIkkuna(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, nimi), " is exhausted\nfrom studying too\nmuch today."));
                            return false;
                        }
                        // Courses are numbered from 1. Any number other than 1 or 2 gets the book
                        // marathon text.
                        hinta = controller.tc.koulutustehtavat[koulutustehtava - 1].hinta;
                        if (koulutustehtava == 1)
                        {
                            controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Study for\n", controller.MuotoileRaha(hinta)), " coins?"));
                        }
                        else if (koulutustehtava == 2)
                        {
                            controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Study hard for\n", controller.MuotoileRaha(hinta)), " coins?"));
                        }
                        else
                        {
                            controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Start book marathon for\n", controller.MuotoileRaha(hinta)), " coins?"));
                        }
                        break;
                }
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if (controller.YNVastaus != 1)
                {
                    if (controller.slices >= hinta)
                    {
                        controller.slices -= hinta;
                        controller.LisaaRahaaKaytetty(hinta);
                        controller.PaivitaTekstit();
                        controller.tc.AloitaKoulutus(koulutustehtava);
                        // The flag is set only after the course is paid for and started.
                        PlayerPrefs.SetInt(RuntimeServices.op_Addition("Koulutettu", huone), 1);
                    }
                    else
                    {
                        controller.AvaaIkkuna("You don't have\nenough coins\nto do that.");
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new StudyEnumerator(koulutustehtava, controller);
        }
    }

    [Serializable]
    internal sealed class UpgradeEnduranceGenerator : GenericGenerator<WaitForSeconds>
    {
        internal PeliController controller;

        public UpgradeEnduranceGenerator(PeliController self_)
        {
            controller = self_;
        }

        [Serializable]
        internal sealed class UpgradeEnduranceEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int hinta;

            internal string nimi;

            internal PeliController controller;

            public UpgradeEnduranceEnumerator(PeliController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        // Endurance is priced in Virtual Cards.
                        hinta = controller.tc.LaskeTyontekijanEndrHinta();
                        nimi = controller.tc.HaeHuoneenTyontekijanNimi();
                        controller.AvaaIkkunaYN(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Upgrade ", nimi), "'s endurance\nfor "), controller.MuotoileRaha(hinta)), " Virtual Cards?"));
                        break;
                }
                if (controller.YNVastaus == 0)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                if (controller.YNVastaus != 1)
                {
                    if (controller.setelit >= hinta)
                    {
                        controller.setelit -= hinta;
                        controller.vcKaytetty += hinta;
                        controller.PaivitaTekstit();
                        controller.TallennaOleelliset();
                        controller.tc.NostaEndurance();
                        // Closes the library objects after the upgrade.
                        controller.AvaaKirjastoObjektit(false);
                    }
                    else
                    {
                        controller.StartCoroutine_Auto(controller.HankiLisaaVC(hinta));
                    }
                    YieldDefault(1);
                }
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new UpgradeEnduranceEnumerator(controller);
        }
    }

    [Serializable]
    internal sealed class QueueWindowGenerator : GenericGenerator<WaitForSeconds>
    {
        internal string teksti;

        internal string nappiTeksti;

        internal bool yn;

        internal Sprite sprite;

        internal PeliController controller;

        public QueueWindowGenerator(string teksti, string nappiTeksti, bool YN, Sprite iSprite, PeliController self_)
        {
            this.teksti = teksti;
            this.nappiTeksti = nappiTeksti;
            yn = YN;
            sprite = iSprite;
            controller = self_;
        }

        [Serializable]
        internal sealed class QueueWindowEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal string teksti;

            internal string nappiTeksti;

            internal bool yn;

            internal Sprite sprite;

            internal PeliController controller;

            public QueueWindowEnumerator(string teksti, string nappiTeksti, bool YN, Sprite iSprite, PeliController self_)
            {
                this.teksti = teksti;
                this.nappiTeksti = nappiTeksti;
                yn = YN;
                sprite = iSprite;
                controller = self_;
            }

            public override bool MoveNext()
            {
                if (_state == 1)
                {
                    return false;
                }
                // While another window is open, this checks again every frame. Once no window is
                // open it starts this one and finishes.
                if (controller.ikkunaAuki)
                {
                    return Yield(2, new WaitForSeconds(0f));
                }
                controller.StartCoroutine_Auto(controller.Ikkuna(teksti, nappiTeksti, yn, sprite));
                YieldDefault(1);
                return false;
            }
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new QueueWindowEnumerator(teksti, nappiTeksti, yn, sprite, controller);
        }
    }
}
