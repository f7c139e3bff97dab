/*
 * Serializable clothing entry: sprite, name, unlock state, price, unlock text, options.
 */
using UnityEngine;

[System.Serializable]
public class Vaatteet  {
	public Sprite sprite;
	public string nimi;
	
	public bool avattu;
	public int hinta;
	public string unlockteksti;
	public bool variMahdollisuus;
	public bool vainMiehille;
}
