// Stand-in for the rewarded video plugin (the ad service is not rebuilt): sits on the
// PeliController object; a requested "video" runs a few seconds of game time and then reports
// that it was watched to the end.
using System.Collections;
using UnityEngine;

public class VideoMainos : MonoBehaviour
{
	public float kesto = 3;

	public IEnumerator NaytaVideoMainos()
	{
		Debug.Log("Video ad: playing");
		yield return new WaitForSeconds(kesto);
		Debug.Log("Video ad: watched");
		SendMessage("VideoMainosLopussa", true);
	}
}
