/// <summary>
/// A levelled shop entry whose per-level data sits in lvlTiedot, with optional per-level names and
/// sprites. The level field indexes lvlTiedot; once it equals lvlTiedot.Length, maxLevel is set and
/// every Hae getter reads the last entry (level - 1) instead of running past the end. Start,
/// LevelUp or AsetaLevel has to run first so that maxLevel agrees with level. The Alusta overloads
/// all funnel into filling one lvlTiedot entry in place.
/// </summary>
[System.Serializable]
public class KauppaTavara
{
    public string nimi = null;
    public bool luottokortteina = false;
    public int level = default(int);
    public LevelTiedot[] lvlTiedot = null;
    public string[] nimet = null;
    public UnityEngine.Sprite[] spritet = null;

    /// <summary>
    /// Set once level reaches lvlTiedot.Length; AsetaLevel clears it again for a lower level.
    /// </summary>
    private bool maxLevel = false;

    public virtual void Start()
    {
        if (level == lvlTiedot.Length)
            maxLevel = true;
    }

    public virtual void LevelUp()
    {
        level++;
        if (level == lvlTiedot.Length)
            maxLevel = true;
    }

    public virtual void AsetaLevel(int uusiLevel)
    {
        level = uusiLevel;
        if (level == lvlTiedot.Length)
            maxLevel = true;
        else
            maxLevel = false;
    }

    public virtual string HaeTiedot()
    {
        // At max level, level equals lvlTiedot.Length, so level - 1 is the last valid index; with
        // 3 entries and level 3 this reads lvlTiedot[2].
        if (maxLevel)
            return lvlTiedot[level - 1].tiedot;
        else
            return lvlTiedot[level].tiedot;
    }

    public virtual int HaeHinta()
    {
        if (maxLevel)
            return lvlTiedot[level - 1].hinta;
        else
            return lvlTiedot[level].hinta;
    }

    public virtual float HaeLisa()
    {
        if (maxLevel)
            return lvlTiedot[level - 1].lisa;
        else
            return lvlTiedot[level].lisa;
    }

    public virtual float HaeLisienSumma()
    {
        float summa = 0;

        // Adds lisa for entries 0 to level - 1; level 0 gives 0, and level 2 with lisa values 0.1
        // and 0.2 gives 0.3.
        for (int i = 0; i < level; i++)
        {
            summa += lvlTiedot[i].lisa;
        }

        return summa;
    }

    public virtual string HaeNimi()
    {
        // An empty nimet array yields null; otherwise nimet needs an entry at the same index
        // lvlTiedot uses.
        if (nimet.Length != 0)
        {
            if (maxLevel)
                return nimet[level - 1];
            else
                return nimet[level];
        }
        else
        {
            return null;
        }
    }

    public virtual UnityEngine.Sprite HaeSprite()
    {
        if (spritet.Length != 0)
        {
            if (maxLevel)
                return spritet[level - 1];
            else
                return spritet[level];
        }
        else
        {
            return null;
        }
    }

    public virtual bool OnkoMaxLevel()
    {
        return maxLevel;
    }

    public virtual int HaeVaadittavaLevel()
    {
        if (maxLevel)
            return lvlTiedot[level - 1].unlockedAtLevel;
        else
            return lvlTiedot[level].unlockedAtLevel;
    }

    public virtual int HaeVaadittavaYmparistoLevel()
    {
        if (maxLevel)
            return lvlTiedot[level - 1].unlockedAtKerjayspaikka;
        else
            return lvlTiedot[level].unlockedAtKerjayspaikka;
    }

    public virtual void Alusta(string _nimi, int _level, string _tiedot, int _hinta, float _lisa)
    {
        // The literal "tyhja" keeps the current nimi, which is why the nameless overload below
        // passes it.
        if (_nimi != "tyhja")
            nimi = _nimi;
        
        lvlTiedot[_level].tiedot = _tiedot;
        lvlTiedot[_level].hinta = _hinta;
        lvlTiedot[_level].lisa = _lisa;
    }

    public virtual void Alusta(int _level, string _tiedot)
    {
        lvlTiedot[_level].tiedot = _tiedot;
    }

    public virtual void Alusta(string _nimi, int _level, string _tiedot, int _hinta)
    {
        // Passes lisa 0, so this overload also overwrites that level's lisa with zero.
        Alusta(_nimi, _level, _tiedot, _hinta, 0);
    }

    public virtual void Alusta(int _level, string _tiedot, int _hinta)
    {
        Alusta("tyhja", _level, _tiedot, _hinta, 0);
    }
}
