/*
 * Serializable pair of two integers, set together by its constructor.
 */
using UnityEngine;

[System.Serializable]
public class AmmattiTehtava {
	public int ammatti;
	public int tehtava;

	public AmmattiTehtava(int _ammatti, int _tehtava) {
		ammatti = _ammatti;
		tehtava = _tehtava;
	}
}
