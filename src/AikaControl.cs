/*
 * Starting one second after Start and then every second, logs the current second and writes the
 * weekday, minute and second into the GUIText on the object named teksti.
 */
using UnityEngine;

[System.Serializable]
public class AikaControl : MonoBehaviour {
	
	public AikaControl() {
		
	}

	public virtual void Start () {
		
		InvokeRepeating("Aika",1,1);
		
	}

	public virtual void Aika () {
		Debug.Log(System.DateTime.Now.Second);
		((GUIText)(GameObject.Find("teksti").GetComponent(typeof(GUIText)))).text = string.Empty + System.DateTime.Now.DayOfWeek + "     " + System.DateTime.Now.Minute + "   " + System.DateTime.Now.Second;
	}
	

}
