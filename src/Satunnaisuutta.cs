/*
 * Draws one random item from each of three fixed menus and saves the picks to PlayerPrefs.
 * LataaRuokalista reads those keys back, so the same breakfast can be restored later.
 * HaeRuokalista joins the three picks under a colored heading.
 */
using System;
using UnityEngine;

[Serializable]
public class Satunnaisuutta : MonoBehaviour
{
    string[] ruokalista0 = new string[] { "Eggs & Cheese", "Eggs & Bacon", "Ham & Eggs", "Bacon & Sausages", "Scrambled eggs", "Cheese omelette", "French omelette", "Spanish omelette", "Sausages" };
    string[] ruokalista1 = new string[] { "Toast", "French toast", "Pancakes", "Cereals", "Muffin", "Bagel", "Apples", "Bananas", "Grapes", "Fresh fruits" };
    string[] ruokalista2 = new string[] { "Coffee", "Milk", "Water", "Tea", "Hot Chocolate", "Orange juice", "Cranberry juice", "Tomato juice", "Ice tea" };

    public string[] rKokoLista = new string[3];

    public virtual void ArvoRuokalista()
    {
	rKokoLista[0] = ruokalista0[UnityEngine.Random.Range(0, ruokalista0.Length)];
	rKokoLista[1] = ruokalista1[UnityEngine.Random.Range(0, ruokalista1.Length)];
	rKokoLista[2] = ruokalista2[UnityEngine.Random.Range(0, ruokalista2.Length)];

	// These keys must match the ones read in LataaRuokalista.
	PlayerPrefs.SetString("rLista0", rKokoLista[0]);
	PlayerPrefs.SetString("rLista1", rKokoLista[1]);
	PlayerPrefs.SetString("rLista2", rKokoLista[2]);
    }

    public virtual void LataaRuokalista()
    {
	// PlayerPrefs.GetString returns an empty string for a key that was never saved.
	rKokoLista[0] = PlayerPrefs.GetString("rLista0");
	rKokoLista[1] = PlayerPrefs.GetString("rLista1");
	rKokoLista[2] = PlayerPrefs.GetString("rLista2");
    }

    public virtual string HaeRuokalista()
    {
	// The color tag relies on Unity rich text.
	return "<color=#aba092>Today's Breakfast</color>\n\n" + rKokoLista[0] + "\n" + rKokoLista[1] + "\n" + rKokoLista[2];
    }

}
