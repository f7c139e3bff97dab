/// <summary>
/// One task inside a job, with its work time and pay.
/// </summary>
[System.Serializable]
public class Tyotehtavat
{
    public string tyotehtava = null;
    public int tyoaika;
    public float palkka = 0.0f;
    public UnityEngine.Sprite sprite = null;
}
