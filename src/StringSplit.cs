/// <summary>
/// Numero splits sana on erottaja's first character and parses the second piece, so "lvl_12" with
/// "_" gives 12.
/// </summary>
[System.Serializable]
public class StringSplit : UnityEngine.MonoBehaviour
{
    public static int Numero(string sana, string erottaja)
    {
        string[] splitit = sana.Split(new[]{erottaja[0]});
        return UnityScript.Lang.UnityBuiltins.parseInt(splitit[1]);
    }

    public virtual void Main()
    {
    }
}
