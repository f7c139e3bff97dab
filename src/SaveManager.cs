/// <summary>
/// Every method is empty, so attaching this component has no effect.
/// </summary>
[System.Serializable]
public class SaveManager : UnityEngine.MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
