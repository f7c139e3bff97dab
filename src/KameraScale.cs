using UnityEngine;

[System.Serializable]
public class KameraScale : MonoBehaviour {
	// Update is called once per frame
	public float pixelsToUnits = 100; //originaali is 100
	
	void Update () {
	  // Half the screen height in world units, so one sprite pixel maps to one screen pixel; 960
	  // px at 100 gives 4.8.
	  camera.orthographicSize = Screen.height / pixelsToUnits / 2;
	}
}
