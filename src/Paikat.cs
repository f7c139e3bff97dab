/// <summary>
/// Serializable settings record: two sprites, a scale and y position, positions and sizes for two
/// placed objects, a Vector2 range, a list of y values and an optional extra GameObject.
/// </summary>
[System.Serializable]
public class Paikat
{
    public string nimi = null;
    public UnityEngine.Sprite sprite = null;
    public UnityEngine.Sprite pikkuKuva = null;
    public UnityEngine.Vector3 koko;
    public float yPaikka;
    public UnityEngine.Vector3 kerjalaisenPaikka = UnityEngine.Vector3.zero;
    public UnityEngine.Vector3 kerjalaisenKoko = UnityEngine.Vector3.zero;
    public UnityEngine.Vector3 lemmikinPaikka = UnityEngine.Vector3.zero;
    public UnityEngine.Vector2 heittoKolikoidenRajat = new UnityEngine.Vector2(0, 0); //static rajat, mika ikinaan lie;
    public float[] kavelevienY = null;
    public UnityEngine.GameObject ylimaarainenObj = null;
}
