/// <summary>
/// Serializable record of a string, a colour, two float multipliers and an int count.
/// </summary>
[System.Serializable]
public class EtuLiitteet
{
    public string etuLiite = null;
    public UnityEngine.Color vari;
    public float tyoaikaKerroin;
    public float palkkaKerroin;
    public int vasymysKerrat;
}
