/*
 * Runs the core of a Unity game: it restores and saves player progress through PlayerPrefs, caches
 * scene objects, steps through the tutorial and handles buying the workplace. Awake restores level
 * and exp before other scripts' first frame and finds the scene objects by name. Start then loads
 * everything else with LataaTiedot, schedules two delayed finishing steps and starts repeating
 * checks and a two-minute autosave. Tutorial progress lives in tutorial and subTutorial:
 * SeuraavaVaihde advances them and Tutorial shows the matching text, until step 12 or 15 sets
 * tutorial to 50, the value Start treats as finished. Both save methods do nothing until
 * tiedotLadattu is set, so stored progress is never replaced by startup defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
/*
 * @MainController
 * 
 * Pelin keskeisin ohjausskripti. Itemien lataus, tallennus, ruudun näkymien ohjaus, uiden tekstien päivitys yms.. 
 *
 */
public partial class PeliController : MonoBehaviour
{
    #region Muuttujat ja alustukset
    //Testimoodi
    public bool testiversio = false;

    //Pelaajan leveli
    public int level = 1;
    /// <summary>
    /// Experience points; Awake adds the stored "Exp" value onto this, and both save methods write
    /// it back under the same key.
    /// </summary>
    public int exp;
    //Muuttujat joita ladataan/tallennetaan....

    //Kolikot
    public int slices;

    //Setelit
    public int setelit;

    //Minimum kädestä-käteen maksu
    public float slicesMin;

    //Omistajan upgraden vaikutus puoliautomaattiseen raha-generointiin
    public float cpmUpgradeSpm; 

    //Ympäristötason valinta
    public int ymparistolevel; 

    //Elaintason valinta
    public int elainlevel;

    //Kolikkoheiton kerroin
    public int maxKolikkoKerroin = 2;

    //Tutorialin edenneisyys
    public int tutorial = 1;

    //Tutorialin aliosa
    public int subTutorial;

    //Kolike-per-minute
    private float kCPM; 

    private float[] CPMLista = new float[10];

    private float saadutKolikot; 

    //Tilastojen tallentamiseen muuttuja parhaasta CPM:stä
    private int ennatysCPM; 

    //Kaupassa ostettavat kartan laajennukset
    private int ostetutHuoneet = 2;

    //GUIn muuttujat ja itemit
    private GameObject mainGUI; 
    private GameObject subGUI1;

    //Työpaikka
    public GameObject tyoIkkunaNappi;

    //Kauppa
    public GameObject kauppaIkkunaNappi;

    public GameObject menuObject;
    public GameObject kauppaObject;

    //Kaupan näkymät
    public GameObject[] kauppaNakymat;

    public GameObject tyoObject;

    public GameObject[] tyoNakymat;
    public GameObject[] tyonapit;

    public GameObject huoneObject;

    public GameObject[] huoneNakymat;
    public GameObject kirjastoObject;
    public GameObject[] kirjastoNakymat;
    public GameObject kerrosNakyma;

    public GameObject ikkuna;

    public GameObject Arpa;

    public GameObject[] spawnTekstit;

    //Aika kun power up vaikuttaa
    public int powerUpAika = 60;

    //Raha-annos shaken boosterille.
    public int cMaaraPowerUp = 20;

    private float tarkkaMaara;
    private int vertailuKerroin;
    private int kolikkoKerroin = 1; //Seurataan kolikoiden tarpeeksi tarkkaa määrää, jotta siitä voidaan katsoa läheneekö/siirryttiinkö rajapyykin yli..
    private int edellinenMaara;
    private int aikaEro = -1;

    //Pelin paloitteluun liittyvät muuttujat..
    private bool jatketaankoPelia;
    private int paiviaPelattuPutkeen;

    //Upgrade laatikot ja arvot johon lisätään aina x:n lvl-upgrade määrä kun sitä päivitetään
    public KauppaTavara[] cpmUpgrades;
    public KauppaTavara[] powerupUpgrades;
    public KauppaTavara[] ymparistoUpgrades;

    //Hatut ja topit
    public KauppaTavara[] specials;

    public Paikat[] paikka;

    //Scrollaava menu
    public GameObject scrollMenuObj;

    public FaderV2[] rahapinot;
    private GameObject RewardsLaatikko;
    private bool saaPainaaReward;

    //Normaali ruokalista
    public Sprite[] sakkiMaassaSpritet;
    public Sprite[] rndSpritet;

    //Prefabi heitettävään kolikkoon
    public GameObject heittoKolikko;
    private int rahapinoInd;
    private int edellinenPinoMaara;

    private int[] pinoMaarat = new int[]{20, 35, 50, 65, 80, 0};

    private int kolikoitaHeitetty;
    private int rahaaKaytetty;
    
    private int vcKaytetty;

    private bool peliAlustettu;

    private bool juuriHeitetty;
    private float juuriHeitettyAika1;
    private int edellinenTarkastusMaara;
    private int tarkastusMaara;

    //Animaatio~!
    private SpriteAnimaatio ylaKolikko;
    private SpriteAnimaatio alaKolikko;

    //Partikkelieffekti kun heitetään kolikko..
    private ParticleSystem kolikkoAnim;
    private Transform kolikkoAnimTr;

    //Uusien itemeiden tai paikkojen aukeamis treshold taulu
    public LevelUnlock[] lvlUnlock;

    //Exp taso  taulu
    private int[] expTaulukko = new int[]{
        1, 300, 800, 1500, 2750, 4500, 6500, 8900, 11700, 14800, 18300, 24200, 31500, 
        39000, 47500, 57000, 68100, 80000, 93800, 107400, 128000, 147500, 180000, 275000, 
        380000, 525000, 720000, 970000, 1160000, 1450000, 1800000, 2350000, 2820000, 3420000, 3700000, 
        4250000, 4900000, 5500000, 6105000, 7200000, 1};

    /// <summary>
    /// Filled by LaskeAiempienExpSumma, which Awake calls right after level and exp are restored,
    /// so it always reflects the loaded level.
    /// </summary>
    private int aiempienExpSumma;

    //Kaupan valittu näkymä
    private int kauppaNakyma;

    private TextMesh slicesText;
    private TextMesh seteliText;
    private TextMesh slicesMinText;
    private TextMesh expMaaraText;

    private GUIText cTeksti;

    private GameObject kamera;

    //Expan progress bar
    private StatsBar LevelBar;

    private GameObject kerjalainen;
    private Ihminen iKerjalainen;

    //Tutoriglut:
    private TextMesh tutTeksti2;
    /// <summary>
    /// Gate for both save methods. It stays false until LataaTiedot has restored the stored values,
    /// or until tutorial step 12 completes, so an early save cannot overwrite stored Level, Exp,
    /// Slices and Setelit with startup values.
    /// </summary>
    private bool tiedotLadattu;
    private int tutorialKeratyt;
    private string tutorialNimi;

    //Tasks-systeemi
    public int nTask = -1; //Tällä hetkellä meneillään olevan taskin indeksi..
    private int nTaskPisteet;
    private int arvottuTask;
    private int tyoTaskAmmatti = -1;
    private int tyoTaskTehtava = -1;
    private int edellisetTaskPisteet;
    private int taskVastaus;
    private GameObject taskObj;
    private GameObject taskGrafiikat;
    private GameObject taskMittariObj;
    private StatsBar taskMittari;
    private GameObject taskMalli;
    private TextMesh taskTeksti;
    private SpriteRenderer taskSprite;
    public Taskit[] task;

    private PelaajaController pec;
    private Spawner spawner;
    private SpawnIhmiset sIhmiset;
    private TyontekijaController tc;
    private CameraControl cc;
    private SwipeControl cc2;
    private PowerupControl puc;
    private MusicManager musicManager;

    //Palkinnot, pong ja boostit
    private bool rewardArpa;
    public GameObject pong;
    private int pongPanos;
    private bool palkkaBoost;
    private bool expBoost;
    private bool uudetTyontekijat;
    private bool avattuHuoneesta;
    private bool koulutusValintaPaalla;
    private bool palkkausHuoneeseen;
    private int nKirjastoNakyma;

    private LoopClamp ikkunaLC;
    private Transform ikTr;

    //Grafiikkojen muuttujat ja itemit..
    private TextMesh ikTeksti;
    private TextMesh ikNappi;
    private TextMesh yTeksti;
    private TextMesh nTeksti;
    private SpriteRenderer ikSprite;
    private bool ikkunaAuki = false;
    private bool tekstiPaalla = false;
    private float kameranEdellinenY;
    private int nKuvaKulma = 1;
    private string[] kuvaKulmat = new string[4];
    private bool kameraLiikkunut = true; //pitää huolen että ekalla framella ladataan tiettyjä asioita..

    //Ikkunan Y- ja N-nappi muuttuja, 0 = ei päätetty
    private int YNVastaus;
    public GameObject continueNappi;
    public GameObject YNNapit;

    public GameObject isoCollider;

    //Alemmat valikot ja logiikka jotta kaupansuljetusnappi toimii aina oikein
    public GameObject[] alaMenut;
    private LoopClamp menuClamp;
    private bool scrollMenuLiikkuu;
    private int swindeksi;
    private int swindeksi2;

    //Työpaikan laajennuskyltti
    private LoopClamp expandKyltti;

    //Elokuvat jotka aukeavat tietyilla leveleillä
    public Elokuvat[] elokuva;
    private bool elokuvaKaynnissa;
    private bool oliMutellaAlussa;
    private bool yhdistetty = false;

    public GameObject ruokaListaObj;
    public GameObject topWorkerObj;

    //Videomainonta
    private int nVideoTyyppi;
    private int sallitutTunninVideot = 5;
    private bool videoSaatavilla;
    private int aikaSeurMainokseen;

    //Virtual Cards premium-valuutta
    private int[] vaihtoMaaratCoins = new int[]{0, 2000, 12000, 70000, 200000, 500000};
    /// <summary>
    /// Paired by index with vaihtoMaaratCoins; index 0 is a zero entry in both arrays.
    /// </summary>
    private int[] vaihtoMaaratVC = new int[]{0, 1, 5, 20, 50, 100};
    private int[] ostettavatVC = new int[]{0, 25, 120, 500, 2000};

    private int[] kauppaPaivitetty = new int[4];
    private List<GameObject> CPMLockedObjektit = new List<GameObject>();
    private List<GameObject> powerupLockedObjektit = new List<GameObject>();
    private List<GameObject> ymparistoLockedObjektit = new List<GameObject>();

    //In-App-Purchases: tuotekoodit
    private string[] tuoteSKUIOS = new string[]{"tyhja",
        "virtual_cards_25",
        "virtual_cards_120",
        "virtual_cards_500",
        "virtual_cards_2000"};

    /// <summary>
    /// Restores Level and Exp before any Start runs, then caches components by object name.
    /// GameObject.Find does not return inactive objects, so every named object must be active at
    /// this point, or the GetComponent call on the null result throws.
    /// </summary>
    public void Awake()
    {
        //HUOM! Lataa tallennetut levelin ja sliceien pohjatiedot jo Awakella jotta ne eivät "kerkeä" enää vierähtämään muilla skripteillä ekan framen sisällä. Muut itemit ladataan Startin sisään.
        if (PlayerPrefs.HasKey("Level"))
        {
            level = PlayerPrefs.GetInt("Level");
            // Added rather than assigned, so the result is the stored value plus whatever exp held
            // before Awake. LaskeAiempienExpSumma then runs with the restored level.
            exp += PlayerPrefs.GetInt("Exp");
            LaskeAiempienExpSumma();
        }
        
        // Statistics refresh every half second, starting half a second after Awake.
        InvokeRepeating("PaivitaTilastot", 0.5f, 0.5f);
  
        slicesText = (TextMesh)GameObject.Find("sText").GetComponent(typeof(TextMesh));
        seteliText = (TextMesh)GameObject.Find("seteliText").GetComponent(typeof(TextMesh));
        slicesMinText = (TextMesh)GameObject.Find("sMinText").GetComponent(typeof(TextMesh));
        expMaaraText = (TextMesh)GameObject.Find("ExpMaarat").GetComponent(typeof(TextMesh));
        isoCollider.SetActive(false);
        ikkunaLC = (LoopClamp)ikkuna.GetComponent(typeof(LoopClamp));
        ikTr = (Transform)GameObject.Find("tausta_teksti").GetComponent(typeof(Transform));
        ikTeksti = (TextMesh)GameObject.Find("tausta_teksti").GetComponent(typeof(TextMesh));
        ikNappi = (TextMesh)GameObject.Find("Continue_teksti").GetComponent(typeof(TextMesh));
        yTeksti = (TextMesh)GameObject.Find("Y_teksti").GetComponent(typeof(TextMesh));
        nTeksti = (TextMesh)GameObject.Find("N_teksti").GetComponent(typeof(TextMesh));
        ikSprite = (SpriteRenderer)GameObject.Find("Ikkuna_Sprite").GetComponent(typeof(SpriteRenderer));
        // Moves the four dialog texts to sorting order 3, so they draw above sprites on a lower
        // order in the same layer.
        ikTeksti.renderer.sortingOrder = 3;
        ikNappi.renderer.sortingOrder = 3;
        yTeksti.renderer.sortingOrder = 3;
        nTeksti.renderer.sortingOrder = 3;

        mainGUI = GameObject.Find("MainGUI");
        subGUI1 = GameObject.Find("SubGUI1");

        //Scroll menun on pakko olla päällä ennen awakea..
        scrollMenuObj.SetActive(true);
        // The scroll menu is switched on only long enough for Find to reach MenuIkkuna and take
        // its LoopClamp, and is hidden again on the next line.
        menuClamp = (LoopClamp)GameObject.Find("MenuIkkuna").GetComponent(typeof(LoopClamp));
        scrollMenuObj.SetActive(false);


        LevelBar = (StatsBar)GameObject.Find("LevelBar").GetComponent(typeof(StatsBar));

        kerjalainen = GameObject.Find("Kerjalainen");
        iKerjalainen = (Ihminen)kerjalainen.GetComponent(typeof(Ihminen));

        pec = (PelaajaController)GetComponent(typeof(PelaajaController));


        taskObj = GameObject.Find("Taskvalo");
        taskMalli = GameObject.Find("TaskMalli");
        taskMittariObj = GameObject.Find("TaskMittariObj");
        taskGrafiikat = GameObject.Find("TaskGrafiikat");

        taskSprite = (SpriteRenderer)taskObj.GetComponent(typeof(SpriteRenderer));
        taskMittari = (StatsBar)taskMittariObj.GetComponentInChildren(typeof(StatsBar));
        taskTeksti = (TextMesh)taskMalli.GetComponentInChildren(typeof(TextMesh));
        // The task objects are found and their components taken first, and only then hidden,
        // because Find could not locate them once inactive.
        taskGrafiikat.SetActive(false);
        taskMalli.SetActive(false);
        taskMittariObj.SetActive(false);
        taskObj.SetActive(false);

        ylaKolikko = (SpriteAnimaatio)GameObject.Find("ylakolikkoGUI").GetComponent(typeof(SpriteAnimaatio));
        alaKolikko = (SpriteAnimaatio)GameObject.Find("coinsmin").GetComponent(typeof(SpriteAnimaatio));
        kolikkoAnim = (ParticleSystem)GameObject.Find("Kolikkoanim").GetComponent(typeof(ParticleSystem));
        kolikkoAnimTr = (Transform)GameObject.Find("Kolikkoanim").GetComponent(typeof(Transform));

        spawner = (Spawner)GameObject.Find("Spawner").GetComponent(typeof(Spawner));
        sIhmiset = (SpawnIhmiset)GameObject.Find("Spawner").GetComponent(typeof(SpawnIhmiset));
        tc = (TyontekijaController)GameObject.Find("TyoController").GetComponent(typeof(TyontekijaController));
        cc = (CameraControl)GameObject.Find("Main Camera").GetComponent(typeof(CameraControl));
        cc2 = (SwipeControl)GameObject.Find("Main Camera").GetComponent(typeof(SwipeControl));
        puc = (PowerupControl)GameObject.Find("powerup").GetComponent(typeof(PowerupControl));
        musicManager = (MusicManager)GameObject.Find("MusicManager").GetComponent(typeof(MusicManager));

        kamera = GameObject.Find("Main Camera");
        expandKyltti = (LoopClamp)GameObject.Find("upgradeTyopaikkaa").GetComponent(typeof(LoopClamp));


        //Ajantarkistus appisa..
        Aika();
        PaivitaTekstit();
        ikkuna.SetActive(false);

        // The field keeps the reference to the rewards box, because Find cannot reach it after it
        // is hidden on the next line.
        RewardsLaatikko = GameObject.Find("DailyRewards");
        RewardsLaatikko.SetActive(false);

        //Aloituksessa aina home-näkymä
        huoneNakymat[4].SetActive(true);

        // Replaces the serialized default of 1. With no stored key, GetInt returns 0, so a fresh
        // install reaches Start's tutorial branch with 0.
        tutorial = PlayerPrefs.GetInt("Tutorial");
    }



    /// <summary>
    /// Runs after every Awake, so the references cached there are ready. LataaTiedot comes first so
    /// that the restored values are in place before the calls that follow.
    /// </summary>
    public void Start()
    {
        LataaTiedot();

        // Two staged finishes: after 0.2 s LopetaAlustus hides room objects and checks for
        // level-up, and after 1 s LopetaPelinAlustus marks the game initialised. Both are invoked
        // by method name, so renaming either one breaks the call without a compile error.
        Invoke("LopetaAlustus", 0.2f);
        Invoke("LopetaPelinAlustus", 1f);

        KauppaAlustus();
        AlustaKauppaObjektit();   
        SiirraKamera("Home");


        //Pidetää päävalikkoa aina ekan framen ajan rendauksessa jotta levelin leveyskoodi ym toimii
        menuObject.SetActive(true);

        //Tarkastetaan onko heitetty kolikkoa
        InvokeRepeating("TarkastaOnkoHeitetty", 0.2f, 0.2f);

        // Below 50 the tutorial is unfinished, so any saved progress is wiped and the tutorial
        // starts over. At 50 or above, the tutorial's scene objects are destroyed instead.
        if (tutorial < 50)
        {

            //Keskeneräisen tutorialin vanhat tallennukset nollataan
            if(PlayerPrefs.HasKey("Level")) ResetGameSuoraan();

            // Cached only in this branch. The Tutorial cases that write to tutTeksti2 therefore
            // rely on the tutorial having been unfinished when the game started.
            tutTeksti2 = (TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh));
            // Fresh install example: tutorial is 0, 0 is not one of the two-part steps, so
            // SeuraavaVaihde raises it to 1 and Tutorial shows step 1's text.
            SeuraavaVaihde();
        }
        else
        {
            UnityEngine.Object.Destroy(GameObject.Find("TutorialTausta"));
            UnityEngine.Object.Destroy(GameObject.Find("TyopaikkaMyytavana"));
        }
        ParticleSystem temp = (ParticleSystem)GameObject.Find("Kolikkoanim2").GetComponent(typeof(ParticleSystem));
        temp.renderer.sortingOrder = -150;
        // Test mode overrides the values just loaded and marks the tutorial done. It runs after
        // the tutorial branch above, which has already acted on the stored tutorial value.
        if (testiversio)
        {
            slices = 100000000;
            setelit = 99000;
            exp = 2342342;
            tutorial = 50;
        }

        // The first task is drawn after a random 10 to 750 seconds, but only when the tutorial is
        // done. Tutorial steps 12 and 15 schedule their own first task with a 60 to 300 second
        // delay.
        if (tutorial >= 50) Invoke("ArvoTask", UnityEngine.Random.Range(10f,750f));

        // Light save every 120 seconds, the first one 120 seconds after Start.
        InvokeRepeating("AutoSave", 120f,120f);

        TarkistaPaiva();
    }
    #endregion
 
    #region Juhlat
    /// <summary>
    /// One-time gift: the JouluToivotus key records that it was given, so any later call does
    /// nothing. It is called at the end of LataaTiedot's branch for saved players.
    /// </summary>
    public void HyvaaJoulua()
    {
        if (!PlayerPrefs.HasKey("JouluToivotus"))
        {
            // The sprite is fetched for the dialog. The key is stored only after the item is
            // unlocked and the dialog is opened.
            UnityEngine.Sprite tsapka = pec.HaeVaatteenSprite("hattu", 35);
            AvaaVaate("hattu", 35, true);
            AvaaIkkuna("Christmas is coming!\n\nHere's a little\npresent for you.", tsapka);
            PlayerPrefs.SetInt("JouluToivotus", 1);

        }

    }

    #endregion

    #region Alustukset


    /// <summary>
    /// Sisältää muiden skriptien tarvitsemien itemien suljennan alustuksen ajaksi
    /// </summary>
    public void LopetaAlustus()
    {
        AvaaHuoneObjektit(false);
        cc.tila = 0;
        // Runs 0.2 s after Start, so the level-up check sees the level and exp restored in Awake
        // and LataaTiedot.
        TarkastaLevelUp();
    }

    /// <summary>
    /// Pelin varsinainen aloitus...
    /// </summary>
    public void LopetaPelinAlustus()
    {
        // Set here and not cleared anywhere in this class.
        peliAlustettu = true;
        // SubGUI1 is shown only when it is not already active, the camera is at x 0, and neither
        // the shop nor the scroll menu is showing.
        if (subGUI1.activeInHierarchy == false && cc.HaeKameranPaikkaX() == 0 && kauppaObject.activeInHierarchy == false && scrollMenuObj.activeInHierarchy == false) subGUI1.SetActive(true);
    }

    #endregion

    #region Item, Data + Achievements

    /// <summary>
    /// Datan lataus
    /// </summary>  

    public void LataaTiedot()
    {
        //GENERAALISET PELIDATAT
        if (tutorial < 50 && !PlayerPrefs.HasKey ("Level")) {
            // A fresh player still in the tutorial loads nothing beyond the animal switch.
            // Otherwise every stored value is read; the ones read with += stack onto what the
            // fields already hold.
            VaihdaElain(0); //Selvittää bugin jossa tyhjän muistin pelaajille tulee naama väärinpäin..
            } else {

                //Rahamäärät siksi tässä eikä kauempana koska listojen päivitykset on sidottu näihin inteihin...
                slices += PlayerPrefs.GetInt("Slices"); 
                setelit += PlayerPrefs.GetInt("Setelit");

                //Ladataan valitut lavat
                ymparistolevel = PlayerPrefs.GetInt("Ymparistolevel");
                elainlevel = PlayerPrefs.GetInt("ElainLevel");

                // The chosen environment and animal levels go to the spawner before the scene
                // visuals are switched.
                sIhmiset.YmparistoUpgrade(ymparistolevel);
                sIhmiset.ElainUpgrade(elainlevel);

                swindeksi = ymparistolevel;
                swindeksi2 = elainlevel;

                // Environment level 0 needs no switch, but the animal is switched even at level 0.
                if (ymparistolevel != 0) VaihdaYmparisto(ymparistolevel);
                VaihdaElain(elainlevel);
                string vaateKoodi;
                vaateKoodi = PlayerPrefs.GetString("KerjalaisenVaatekoodi");
                iKerjalainen.VaihdaVaatteetKoodilla(vaateKoodi);

                //Levelin teksti
                GameObject.Find("LevelTeksti").GetComponent<TextMesh>().text = string.Empty + level;

                //ACHIEVEMENTS
                ennatysCPM = PlayerPrefs.GetInt("EnnatysCPM");
                // Achievement counters are added to their current values, in the same way as the
                // currencies.
                kolikoitaHeitetty += PlayerPrefs.GetInt("KolikoitaHeitetty");
                rahaaKaytetty += PlayerPrefs.GetInt("RahaaKaytetty");
                vcKaytetty += PlayerPrefs.GetInt("VCKaytetty");


                //Onko huoneet ostettu
                if (PlayerPrefs.HasKey("OstetutHuoneet")) ostetutHuoneet = PlayerPrefs.GetInt("OstetutHuoneet");

                // The ad timer is restored only when the paivapelattu key exists. Below 10 a new
                // ad is drawn at once; otherwise a waiting coroutine starts.
                if (PlayerPrefs.HasKey("paivapelattu"))
                {
                    aikaSeurMainokseen = PlayerPrefs.GetInt("AikaSeurMainokseen");
                    print("Aika seuraavaan mainokseen: " + aikaSeurMainokseen);

                    if (aikaSeurMainokseen < 10) ArvoUusiMainos();
                    else StartCoroutine(AloitaMainosOdottelu());

                }

                //Ladataan ääniasetukset
                AsetaMusiikki(PlayerPrefs.GetInt("Musiikki"));
                AsetaSfx(PlayerPrefs.GetInt("Sfx"));
            
                //CPM loop
                for (int i = 0; i < cpmUpgrades.Length; i++) 
                {
                    // Each level is stored under KauppaCPM plus its index, such as KauppaCPM3.
                    // Index 0 sets the coin multiplier and index 9 the coin toss level; every
                    // other index adds its summed bonus to both slicesMin and cpmUpgradeSpm.
                    // Because += is used, those totals assume this loop runs once per session.
                    cpmUpgrades[i].AsetaLevel(PlayerPrefs.GetInt("KauppaCPM" + i));
                    if (i == 0)
                    {
                        // At max level the multiplier equals the bonus; below max it is one less.
                        // For example, a bonus of 3.0 gives 2 until max level. The int cast drops
                        // any fraction.
                        if (cpmUpgrades[i].OnkoMaxLevel()) maxKolikkoKerroin = (int)cpmUpgrades[i].HaeLisa();
                        else maxKolikkoKerroin = (int)(cpmUpgrades[i].HaeLisa()-1);
                    }
                    else if (i == 9) 
                    {
                        AsetaCoinTossLevel(cpmUpgrades[i].level);
                    }
                    else 
                    {
                        //Upgraden vaikutus puoliautomaattiseen kolikoiden generointiin
                        slicesMin += cpmUpgrades[i].HaeLisienSumma();
                        cpmUpgradeSpm += cpmUpgrades[i].HaeLisienSumma();
                    }
                }

                //Powerup-upgradet
                for (int i = 0; i < powerupUpgrades.Length; i++)
                {
                    // Index 0 only gets its level. Each later index i is passed on as powerup i-1,
                    // so index 1 drives powerup 0.
                    powerupUpgrades[i].AsetaLevel(PlayerPrefs.GetInt("KauppaPowerup" + i));
                    if (i > 0)
                    {
                        puc.AsetaPowerupLevel(i-1, powerupUpgrades[i].level); 
                        AsetaPowerUpLevel(i-1, powerupUpgrades[i].level);
                    }
                }

                //Ympäristö..
                for (int i = 0; i < ymparistoUpgrades.Length; i++) ymparistoUpgrades[i].AsetaLevel(PlayerPrefs.GetInt("KauppaYmparisto" + i));
        

                //PÄIVITÄ!
                PaivitaTekstit();
                ((Satunnaisuutta)GameObject.Find("Satunnaisuutta").GetComponent(typeof(Satunnaisuutta))).LataaRuokalista();

                // Set last, after every value is in place, so saving is allowed only from here on.
                tiedotLadattu = true;
                HyvaaJoulua();
            }
    }

    /// <summary>
    /// Datan tallennus I
    /// </summary>
    

    public void TallennaTiedot()
    {
        // Writes the full state but, unlike TallennaOleelliset, does not call PlayerPrefs.Save.
        // The values stay pending until a later Save or Unity's own flush when the application
        // quits.
        if (!tiedotLadattu) return;
        //Kolikkoarvot
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Exp", exp);

        PlayerPrefs.SetInt("Slices", slices);
        PlayerPrefs.SetInt("Setelit", setelit);
        string vaatekoodi;
        // The outfit is read back as a code string from the beggar's Ihminen component, and
        // LataaTiedot passes the same string back to it.
        vaatekoodi = iKerjalainen.HaeVaateKoodi();
        PlayerPrefs.SetString("KerjalaisenVaatekoodi", vaatekoodi);
        PlayerPrefs.SetInt("EnnatysCPM", ennatysCPM);
        PlayerPrefs.SetInt("KolikoitaHeitetty", kolikoitaHeitetty);
        PlayerPrefs.SetInt("RahaaKaytetty", rahaaKaytetty);
        PlayerPrefs.SetInt("VCKaytetty", vcKaytetty);
        
        // Stores the ad timer that LataaTiedot reads; at load, that value decides whether a new ad
        // is drawn at once.
        PlayerPrefs.SetInt("AikaSeurMainokseen", aikaSeurMainokseen);

    }

    /// <summary>
    /// Datan tallennus II - lyhennetty
    /// </summary>
    public void TallennaOleelliset()
    {
        //Kevyempi tallennus jota tehdään kahden minuutin välein
        if (!tiedotLadattu) return;
        // Writes only level, exp and both currencies, then flushes them to storage with
        // PlayerPrefs.Save.
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Exp", exp);
        PlayerPrefs.SetInt("Slices", slices);
        PlayerPrefs.SetInt("Setelit", setelit);
        PlayerPrefs.Save();

    }

    //Kutsutaan kahden minuutin välein
    public void AutoSave() => TallennaOleelliset();
 

    #endregion

    #region Tutorial

    //Tutorial
    public void Tutorial()
    {
        // Shows the text and side effects for the current step. It reads tutorial and subTutorial
        // but changes only subTutorial (in step 6) and, in the final steps 12 and 15, tutorial
        // itself.
        switch (tutorial)
        {
            case 1:
                tutTeksti2.text = "Look at this poor fellow\ntrapped inside your device!\n<color=#aba092>Tap the screen to throw some coins</color>";
                break;
            case 2:
                tutTeksti2.text = "Some generous passers-by\nare throwing him some money.\n<color=#aba092>Tap the coins to collect them</color>";
                break;
            case 3:
                
                tutTeksti2.text = "It's time to spend some of that\nhard earned money.\n<color=#aba092>Open the shop</color>";
                // The blinking coroutine belongs to the shop button's OnMouse, but it is started
                // on this controller, so it runs with this object.
                StartCoroutine(((OnMouse)GameObject.Find("ShopNappi").GetComponent(typeof(OnMouse))).Vilkuta(5));
                break;
            case 4:
                // Steps 4, 5 and 11 each have two texts, chosen by subTutorial. Step 4's second
                // part also shrinks the text to scale 0.01, which step 7 changes to 0.0086.
                if (subTutorial == 0) {
                    ((TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh))).text = "Here you can buy all kinds\nof things and upgrades.\n<color=#aba092>Buy a recycling-upgrade</color>";
                } else if (subTutorial == 1) {
                    ((TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh))).gameObject.transform.localScale = new Vector2(0.01f, 0.01f);
                    ((TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh))).text = "<color=#aba092>Now close the shop</color>";
                    StartCoroutine(((OnMouse)GameObject.Find("ShopNappi").GetComponent(typeof(OnMouse))).Vilkuta(5));
                }
            break;

            case 5:

                    if (subTutorial == 0) tutTeksti2.text = "Sometimes if you're lucky,\na powerup-balloon may appear.\n<color=#aba092>Wait for the powerup-balloon</color>";
                    else if (subTutorial == 1) tutTeksti2.text = "Rush hour!\nLots of people move around\nthe streets during the rush hour.";

                break;
            case 6:
                // Step 5's second part leaves subTutorial at 1, because SeuraavaVaihde resets it
                // only for steps 4 and 11. Clearing it here lets the later two-part step 11 start
                // at its first text.
                subTutorial = 0;
                tutTeksti2.text = "Now it's time to change the scenery...\n<color=#aba092>Push the left navigation button</color>";

                StartCoroutine(((OnMouse)GameObject.Find("NuoliVasen").GetComponent(typeof(OnMouse))).Vilkuta(5));
                break;
            case 7:
                ((TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh))).gameObject.transform.localScale = new Vector2(0.0086f, 0.0086f);
                tutTeksti2.text = "Because it is time to start\nyour own company!\nThankfully properties are cheap around here.\n<color=#aba092>Found Change Inc.</color>";
                break;
            case 8:
                tutTeksti2.text = "To really make your business\nflourish you need lots of..\n<color=#aba092>Open work menu</color>";
                break;
            case 9:
                tutTeksti2.text = "WORKERS!! They come in\nall sizes and professions\nand there are new ones available daily.\n<color=#aba092>Hire your first free worker</color>";
                break;
            case 10:
                tutTeksti2.text = "You didn't buy him to watch\nhim sit around. Right?\n<color=#aba092>Assign a work task for your worker</color>";
                break;
            case 11:
                // tutorialNimi is spliced into both texts, so it must already hold the hired
                // worker's name when step 11 is shown.
                if (subTutorial == 0) {
                    ((TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh))).gameObject.transform.localScale = new Vector2(0.01f, 0.01f);
                    ((TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh))).text = "Workers get their work done\neven if you're away from this game.\n<color=#aba092>Wait for " + tutorialNimi + " to arrive</color>";
                } else if (subTutorial == 1) {
                    ((TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh))).gameObject.transform.localScale = new Vector2(0.0086f, 0.0086f);
                    ((TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh))).text = "There's no time to waste now! Virtual\ncards make all your dreams come true!\n<color=#aba092>Skip " + tutorialNimi + "'s work for one virtual card</color>";
                }
                break;
            case 12:
                ((TextMesh)GameObject.Find("tutTekstia2").GetComponent(typeof(TextMesh))).gameObject.transform.localScale = new Vector2(0.01f, 0.01f);
                // Ends the tutorial: calls LisaaSiivu with 2500, stores tutorial 50 and flushes
                // it, enables saving, destroys the tutorial background, opens daily rewards and
                // schedules the first task after 60 to 300 seconds.
                AvaaIkkuna("You have completed\nthe tutorial!");
                LisaaSiivu(2500, Vector3.zero, 4);
                tutorial = 50;
                PlayerPrefs.SetInt("Tutorial", 50);
                tiedotLadattu = true;
                PlayerPrefs.Save();
                UnityEngine.Object.Destroy(GameObject.Find("TutorialTausta"));
                SoitaAani(6);

                StartCoroutine(AvaaDailyRewards(0));

                AsetaAchievement(6);
                Invoke("ArvoTask", UnityEngine.Random.Range(60f, 300f));
                break;
            case 13:
                tutTeksti2.text = "Here you can buy/change your clothes.\nBuy something new.";
                break;
            case 14:
                tutTeksti2.text = "Now tap the back-button.";
                break;
            case 15:
                // The second ending. Unlike step 12, it also closes the room objects and draws a
                // new menu, and it sets no achievement.
                AvaaIkkuna("You have completed\nthe tutorial!");

                AvaaHuoneObjektit(false);
                LisaaSiivu(2500, Vector3.zero, 4);
                tutorial = 50;
                PlayerPrefs.SetInt("Tutorial", 50);
                PlayerPrefs.Save();
                UnityEngine.Object.Destroy(GameObject.Find("TutorialTausta"));
                ((Satunnaisuutta)GameObject.Find("Satunnaisuutta").GetComponent(typeof(Satunnaisuutta))).ArvoRuokalista();
                SoitaAani(6);

                StartCoroutine(AvaaDailyRewards(0));

                Invoke("ArvoTask", UnityEngine.Random.Range(60f, 300f));
                break;
        }
    }

    //Ohjaa tutorial vaiheesta toiseen..
    public void SeuraavaVaihde()
    {
        // Two-part steps are shown twice by stepping back one before the increment. Example:
        // tutorial 4 with sub 0 becomes 3 with sub 1, then 4 again, so case 4 shows its second
        // text. The next call clears sub to 0 and moves on to 5.
        if ((tutorial == 4 || tutorial == 5 || tutorial == 11 || tutorial == 12) && subTutorial == 0)
        {
            tutorial--;
            subTutorial++;
        }
        else if ((tutorial == 11 || tutorial == 4) && subTutorial == 1)
            subTutorial = 0;

        tutorial++;
        ((TextMesh)GameObject.Find("tutTekstia").GetComponent(typeof(TextMesh))).text = tutorial + "|11";

        Tutorial();
        SoitaAani(7);
    }

    /// <summary>
    /// Invoked by method name, so renaming SeuraavaVaihde breaks the delay without a compile error.
    /// </summary>
    public void SeuraavaVaihdeViiveella(float viive) => Invoke("SeuraavaVaihde", viive);
    #endregion

    #region Töiden aukaisu

    // Processes the YN->"Are you certain"
    public IEnumerator OstaTyopaikka()
    {
        // Polls YNVastaus each frame until it leaves 0: 1 means No, and any other non-zero value
        // counts as Yes. If YNVastaus is already non-zero on entry, the loop is skipped and the
        // old answer is used, so it has to be 0 before this starts.
        AvaaIkkunaYN("Found Change Inc\nfor 99 coins?");
        while (YNVastaus == 0)
            yield return new WaitForSeconds(0);
        if (YNVastaus == 1) //No
        {
            yield break;
        }
        else //Yes
        {
            // The 99-coin price is checked only once Yes is pressed, because slices can change
            // while the dialog is open. For example, 120 coins leaves 21; with 98, the not-enough
            // dialog appears and nothing changes.
            if (slices >= 99)
            {
                slices -= 99;
                LisaaRahaaKaytetty(99);
                PaivitaTekstit();
                ((OnMouse)GameObject.Find("perustayritys").GetComponent(typeof(OnMouse))).StopCoroutine("Vilkuta");
                // Hides the for-sale object and then advances the tutorial, matching step 7's
                // prompt to found the company.
                GameObject.Find("TyopaikkaMyytavana").SetActive(false);
                SeuraavaVaihde();
            }
            else
            {
                AvaaIkkuna("You don't have\nenough Coins\nto do that.");
            }
        }
    }

    #endregion

}
