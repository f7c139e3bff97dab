/// <summary>
/// Shifts the object's x position for screens whose aspect ratio differs from
/// kaytettyWidth:kaytettyHeight (9:16 by default). AsetaPaikka runs once, in Awake or, when
/// asetaStartissa is set, in Start.
/// </summary>
[System.Serializable]
public class TextPosition : UnityEngine.MonoBehaviour
{
    public float kaytettyWidth = 9;
    public float kaytettyHeight = 16;
    public float numero = 6.4f;
    public bool siirretaanOikealle = true;
    public bool asetaStartissa = false;
    private UnityEngine.Transform myTransform = null;
    public virtual void Awake()
    {
        if (!asetaStartissa)
            AsetaPaikka();
    }
    public virtual void Start()
    {
        if (asetaStartissa)
            AsetaPaikka();
    }
    public virtual void AsetaPaikka()
    {
        // Example: a 10:16 screen gives 0.625 - 0.5625 = 0.0625, moving x by 0.0625 * 6.4 = 0.4
        // units, to the right or left depending on siirretaanOikealle; a narrower screen than the
        // reference gives a negative shift.
        float leveys = 1f * UnityEngine.Screen.width / UnityEngine.Screen.height;
        float kaytetty = kaytettyWidth / kaytettyHeight;
        float roz = leveys - kaytetty;
        myTransform = (UnityEngine.Transform) this.GetComponent(typeof(UnityEngine.Transform));
        // An exact ratio match leaves the position as it is.
        if (roz == 0)
            return;

        if (siirretaanOikealle)
        {
            float kl = myTransform.position.x + roz * numero;
            UnityEngine.Vector3 paikka = myTransform.position;
            paikka.x = kl;
            myTransform.position = paikka;
        }
        else
        {
            float kl = myTransform.position.x - roz * numero;
            UnityEngine.Vector3 paikka = myTransform.position;
            paikka.x = kl;
            myTransform.position = paikka;
        }
    }

    public virtual void Main()
    {
    }
}
