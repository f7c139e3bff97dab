/// <summary>
/// Runs a nine-cell scratch card. Start draws a weighted prize in ArvoArpa, which fills the cells
/// through RakennaArpa, and then fills the legend rows. Each RaaputaRuutu call counts one scratched
/// cell; the ninth starts ArpaValmis, which reports the prize to PeliController once and destroys
/// the card five seconds later. The arrays voittoLuokat, voittoOnkoSetelit and voittoluokkaSpritet
/// share one class index, and HaeVoittoLuokka maps a prize value to that index.
/// </summary>
[System.Serializable]
public class Uhkapelit : UnityEngine.MonoBehaviour
{
    public UnityEngine.TextMesh[] tekstit = null;
    public UnityEngine.SpriteRenderer[] sRends = null;
    public UnityEngine.GameObject raaputusPikseli = null;
    /// <summary>
    /// Thirteen prize values, one per class; the order has to match voittoOnkoSetelit and
    /// voittoluokkaSpritet.
    /// </summary>
    public int[] voittoLuokat = new int[13];
    /// <summary>
    /// Per class, true keeps the value as it is, while false makes the legend and ArpaValmis
    /// multiply it by 2000.
    /// </summary>
    public bool[] voittoOnkoSetelit = new bool[13];
    public UnityEngine.Sprite[] voittoluokkaSpritet = null;
    public UnityEngine.SpriteRenderer[] voittoluokkienSpritet = null;
    public UnityEngine.TextMesh[] voittoluokkienTeksit = null;

    private bool voittoOnSeteli;
    private int arpaVoitto;
    /// <summary>
    /// Counts RaaputaRuutu calls; the ninth one finishes the card.
    /// </summary>
    public int tuhottujenMaara = 0;
    /// <summary>
    /// Makes ArpaValmis report only once and, once set, makes NaytaVoittoluokkaTaulukko move the
    /// camera back to y 0.
    /// </summary>
    private bool valmis = false;

    public virtual void Start()
    {
        ArvoArpa();
        TaydennaVoittoLuokkaTaulukko();
    }

    public virtual void ArvoArpa()
    {
        float voitto = default(float);

        int ht = default(int); //satunnainen heit varten
        // With int arguments the upper bound is excluded, so ht runs from 0 to 9,999,999 and each
        // threshold below is a cumulative count out of ten million.
        ht = UnityEngine.Random.Range(0, 10000000);

        // Example weights: 6,657,544 of 10,000,000 values (about 66.6%) give 0, the next 1,500,000
        // (15%) give 1, and only 9,999,999 gives 2000.
        if (ht < 6657544)
        {
            voitto = 0;
        }
        else if (ht < 8157544)
        {
            voitto = 1;
        }
        else if (ht < 9157544)
        {
            voitto = 2;
        }
        else if (ht < 9657544)
        {
            voitto = 4;
        }
        else if (ht < 9837544)
        {
            voitto = 5;
        }
        else if (ht < 9937544)
        {
            voitto = 10;
        }
        else if (ht < 9987544)
        {
            voitto = 20;
        }
        else if (ht < 9995544)
        {
            voitto = 50;
        }
        else if (ht < 9998344)
        {
            voitto = 100;
        }
        else if (ht < 9999594)
        {
            voitto = 200;
        }
        else if (ht < 9999994)
        {
            voitto = 500;
        }
        else if (ht < 9999999)
        {
            voitto = 1000;
        }
        else if (ht < 10000000)
        {
            voitto = 2000;
        }

        UnityEngine.Debug.Log(voitto);

        RakennaArpa((int) voitto);
        arpaVoitto = (int) voitto;

        // HaeVoittoLuokka falls back to 1 for a value it cannot find, so such a prize takes class
        // 1's flag.
        if (voittoOnkoSetelit[HaeVoittoLuokka(arpaVoitto)])
            voittoOnSeteli = true;
        else
            voittoOnSeteli = false;
    }

    /// <summary>
    /// Returns the first index whose value equals voitto; if none matches it logs and returns 1
    /// instead of failing.
    /// </summary>
    public virtual int HaeVoittoLuokka(int voitto)
    {
        for (int i = 0; i < voittoLuokat.Length; i++)
        {
            if (voitto == voittoLuokat[i])
            {
                return i;
            }
        }

        UnityEngine.Debug.Log("taalla");
        return 1;
    }

    public virtual void RakennaArpa(int voitto)
    {
        // Nine cells in which -10 marks an empty cell; luokka records which classes are already on
        // the card, so each class goes into only one group.
        int[] arpa = new int[9];
        int[] luokka = new int[13];
        int rPaikka = default(int);
        int rLuokka = default(int);
        int loopLoppu = default(int); //loopin maara sen mukaan onko voitto vai ei
        int tupla = default(int); //loopin kay tuplat laittamalla arpaan x2 luokat

        for (int i = 0; i < arpa.Length; i++) //-10 tarkoittaa puuttuvaa tietoa
        {
            arpa[i] = -10;
        }
        arpa[8] = -10;

        luokka[HaeVoittoLuokka(voitto)] = 1; //merkataan voittoluokkaa

        // A winning card gets three cells holding the prize value, and a losing card (voitto 0)
        // gets none.
        if (voitto != 0) //jatetaan tyhja pois tulpat eli 1 ja 2
        {
            for (int i = 0; i < 3; i++)
            {
                rPaikka = UnityEngine.Random.Range(0, 9);
                while (arpa[rPaikka] != -10)
                {
                    rPaikka = UnityEngine.Random.Range(0, 9);
                }
                arpa[rPaikka] = voitto;
            }
        }

        // The counts always fill nine cells. For a win, 3 + 2 * tupla + (3 - tupla) * 2 = 9; for a
        // loss, 2 * tupla + (4 - tupla) * 2 + 1 = 9. For example, a loss with tupla 2 gives four
        // paired cells and five singles.
        if (voitto != 0) //jos osui tuplavoittoluokka randomin pitaa olla maksimissaan 3, muuten 4
        {
            tupla = UnityEngine.Random.Range(1, 4);
            loopLoppu = (3 - tupla) * 2;
        }
        else
        {
            tupla = UnityEngine.Random.Range(1, 5);
            loopLoppu = ((4 - tupla) * 2) + 1;
        }

        UnityEngine.Debug.Log("2x maara " + tupla);
        UnityEngine.Debug.Log("Loppunro " + loopLoppu);

        for (int i = 0; i < tupla; i++) //x2 loopin pyorrytys
        {
            // Starts at 1 so class 0 is never a decoy, and redraws until it finds an unused class,
            // so a decoy pair never matches the prize or another decoy.
            rLuokka = UnityEngine.Random.Range(1, voittoLuokat.Length); //asettaa satunnaisen voittoluokan "rLuokka":aan
            while (luokka[rLuokka] != 0) //tarkistaa onko luokka jo kaytetty
                rLuokka = UnityEngine.Random.Range(1, voittoLuokat.Length);

            luokka[rLuokka] = 1; //merkataan voittoluokkaa

            for (int j = 0; j < 2; j++)
            {
                rPaikka = UnityEngine.Random.Range(0, 9);
                // Probes random cells until it hits an empty one; the counts above never go past
                // nine, so a free cell always exists.
                while (arpa[rPaikka] != -10)
                {
                    rPaikka = UnityEngine.Random.Range(0, 9);
                }
                arpa[rPaikka] = voittoLuokat[rLuokka];
            }
        }

        // Single decoys take one cell each, each from a class not yet used.
        for (int i = 0; i < loopLoppu; i++)
        {
            rLuokka = UnityEngine.Random.Range(1, voittoLuokat.Length); //asettaa satunnaisen voittoluokan "rLuokka":aan
            while (luokka[rLuokka] != 0) //tarkistaa onko luokka jo kaytetty
                rLuokka = UnityEngine.Random.Range(1, voittoLuokat.Length);

            luokka[rLuokka] = 1;

            rPaikka = UnityEngine.Random.Range(0, 9);
            while (arpa[rPaikka] != -10)
            {
                rPaikka = UnityEngine.Random.Range(0, 9);
            }
            arpa[rPaikka] = voittoLuokat[rLuokka];
        }


        for (int i = 0; i < 9; i++)
        {
            // Turns each cell's value back into its class to pick the sprite for sRends[i].
            int tempLuokka = HaeVoittoLuokka(arpa[i]);
            sRends[i].sprite = voittoluokkaSpritet[tempLuokka];
        }

    }

    public virtual void RaaputaRuutu(int ruutuNro)
    {
        // Because the check is == 9, calls past the ninth start nothing more.
        tuhottujenMaara++;

        if (tuhottujenMaara == 9)
            StartCoroutine(ArpaValmis());
    }

    public virtual void NaytaVoittoluokkaTaulukko()
    {
        UnityEngine.Transform kamera = (UnityEngine.Transform) UnityEngine.GameObject.Find("Main Camera").GetComponent(typeof(UnityEngine.Transform));

        // Moves the camera between y 0 and y 10 to show or hide the legend; once valmis is set,
        // every call moves it to 0.
        if (kamera.position.y == 0 && !valmis)
        {
            float y = 10f;
            UnityEngine.Vector3 paikka = kamera.position;
            paikka.y = y;
            kamera.position = paikka;
        }
        else
        {
            float y = 0;
            UnityEngine.Vector3 paikka = kamera.position;
            paikka.y = y;
            kamera.position = paikka;
        }
    }

    /// <summary>
    /// Legend row i shows class i + 1, so class 0 is skipped. Classes not flagged as notes show
    /// value * 2000, the same scaling ArpaValmis applies; with Main's values, class 2 holds 2 with
    /// flag false, so its row shows MuotoileRaha(4000).
    /// </summary>
    public virtual void TaydennaVoittoLuokkaTaulukko()
    {
        PeliController PC = (PeliController) UnityEngine.GameObject.Find("PeliController").GetComponent(typeof(PeliController));
        for (int i = 0; i < voittoluokkienSpritet.Length; i++)
        {
            voittoluokkienSpritet[i].sprite = voittoluokkaSpritet[(i + 1)];
            if (voittoOnkoSetelit[(i + 1)])
            {
                voittoluokkienTeksit[i].text = string.Empty + PC.MuotoileRaha(voittoLuokat[(i + 1)]);
            }
            else
            {
                voittoluokkienTeksit[i].text = string.Empty + PC.MuotoileRaha((voittoLuokat[(i + 1)] * 2000));
            }
        }
    }

    /// <summary>
    /// Places a 35 by 35 grid (1225 copies) of raaputusPikseli starting at (-2.236351, -2.082758),
    /// with rows and columns 0.128 apart, at z -4.
    /// </summary>
    public virtual void RakennaRaaputusPinta()
    {
        float x = -2.236351f;
        float y = -2.082758f;
        for (int i = 0; (i < 35); ++i)
        {
            for (int j = 0; (j < 35); ++j)
            {
                UnityEngine.GameObject uusi = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(this.raaputusPikseli, new UnityEngine.Vector3(x, y, -4.0f), this.transform.rotation);
                x += 0.128f;
            }
            y += 0.128f;
            x = -2.236351f;
        }
    }

    public virtual System.Collections.IEnumerator ArpaValmis()
    {
        // The valmis check turns every run after the first into a no-op.
        if (valmis) yield break;
        valmis = true;

        PeliController pc = (PeliController) UnityEngine.GameObject.Find("PeliController").GetComponent(typeof(PeliController));
        // Prizes not flagged as notes are scaled by 2000 before they go to
        // PeliController.ArpaValmis.
        if (!voittoOnSeteli) arpaVoitto *= 2000;
        StartCoroutine(pc.ArpaValmis(arpaVoitto, voittoOnSeteli));
        // The card stays visible for five seconds, and then its GameObject is destroyed.
        yield return new UnityEngine.WaitForSeconds(5f);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
        // Every outcome ArvoArpa can draw appears here, and the order sets the class index used by
        // the flags and sprites.
        voittoLuokat = new []{0, 1, 2, 4, 5, 10, 20, 50, 100, 200, 500, 1000, 2000};
        voittoOnkoSetelit = new[]{false, true, false, true, false, true, true, false, true, false, true, false, true};
    }
}
