[System.Serializable]
public class Fps : UnityEngine.MonoBehaviour
{
    public float updateInterval = 0.5f;

    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft = default(float); // Left time for current interval    

    public virtual void Start()
    {
        // Without a GUIText the counter has nowhere to write, so the component turns itself off.
        if (!this.guiText)
        {
            UnityEngine.MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
            this.enabled = false;
        }
        else
        {
            this.timeleft = this.updateInterval;
        }

    }

    public virtual void Update()
    {
        this.timeleft -= UnityEngine.Time.deltaTime;
        // Adds a frame rate for each frame, scaled by timeScale; the average over the interval is
        // shown instead of one frame's value.
        this.accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
        ++this.frames;

        // Interval ended - update GUI text and start new interval
        if (this.timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            this.guiText.text = string.Empty + (this.accum / this.frames).ToString("f2");
            // Resetting all three together starts a clean interval; keeping old sums would blend
            // in earlier intervals.
            this.timeleft = this.updateInterval;
            this.accum = 0f;
            this.frames = 0;
        }

    }

    public virtual void Main()
    {
    }
}
