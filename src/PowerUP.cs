/// <summary>
/// Serializable record with nimi, level, aika defaulting to 60, paalla and ajaton flags and two
/// sprites.
/// </summary>
[System.Serializable]
public class PowerUP
{
    public string nimi = null;
    public int level = default(int);
    public int aika = 60;
    public bool paalla = false;
    public UnityEngine.Sprite sprite = null;
    public UnityEngine.Sprite koriSprite = null;
    public bool ajaton = false;
}
