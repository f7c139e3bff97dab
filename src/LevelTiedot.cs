/// <summary>
/// Serializable per-level entry that KauppaTavara reads: text, hinta, lisa and two unlockedAt
/// thresholds.
/// </summary>
[System.Serializable]
public class LevelTiedot
{
    public string tiedot = null;
    public int hinta = default(int);
    public float lisa = default(float);
    public int unlockedAtLevel = default(int);
    public int unlockedAtKerjayspaikka = default(int);
}
