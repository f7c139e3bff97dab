/*
 * Applies uusiLayer as the TextMesh renderer's sorting order once, in Awake.
 */
using UnityEngine;

[System.Serializable]
public class MuutaTekstiLayer : MonoBehaviour {
	public int uusiLayer;

	void Awake () {
		GetComponent<TextMesh>().renderer.sortingOrder = uusiLayer;
	}
}
