/*
 * Serializable record of a sprite, a name and three integer values.
 */
using UnityEngine;

[System.Serializable]
public class Koulutustehtavat {
		public Sprite sprite;
		public string nimi;
		public int hinta;
		public int aika;
		public int exp;
}
