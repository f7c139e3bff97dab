/// <summary>
/// Serializable record holding nimi, tier, a sprite, hinta, lepoaika and a Tyotehtavat array; Start
/// only calls AsetaHinta, which is empty here and can be overridden.
/// </summary>
[System.Serializable]
public class Ammatit
{
    public string nimi = null;
    public int tier;
    public UnityEngine.Sprite valokuva = null;
    public int hinta = default(int);
    public int lepoaika;
    public Tyotehtavat[] tyoTehtavat = null;
    public virtual void Start()
    {
        AsetaHinta();
    }

    public virtual void AsetaHinta()
    {
    }
}
