/*
 * Declares inspector-editable data holders: named entries with question text, an int and a
 * clothing code string that defaults to seven zeros; level unlocks naming a category and index;
 * and priced prefabs with an experience reward.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Taskit
{
	public string nimi;

	public string kysymys;

	public int paaty;

	public string vKoodi;

	public Taskit()
	{
		vKoodi = "0,0,0,0,0,0,0";
	}
}

[Serializable]
public class LevelUnlock
{
	public int vaateInd;

	public string vaatekappale;

	public string extraTeksti;
}

[Serializable]
public class Elokuvat
{
	public GameObject myPrefab;

	public int hinta;

	public int palkintoExp;
}

[Serializable]
public class LevelUnlockit
{
	public string teksti;
}
