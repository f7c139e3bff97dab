// Stand-in for the rewarded video plugin (the ad service is not rebuilt): sits on the
// PeliController object; it always has a video, and says so at the start and after each one. A
// requested "video" runs a few seconds of game time and then reports that it was watched to the
// end.
using System.Collections;
using UnityEngine;

public class VideoMainos : MonoBehaviour
{
	public float kesto = 3;

	void Start()
	{
		SendMessage("VideoSaatavilla", true);
	}

	public IEnumerator NaytaVideoMainos()
	{
		Debug.Log("Video ad: playing");
		yield return new WaitForSeconds(kesto);
		Debug.Log("Video ad: watched");
		SendMessage("VideoMainosLopussa", true);
		Start();
	}
}
