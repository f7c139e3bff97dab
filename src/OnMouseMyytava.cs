/*
 * When omaTyontekija is set, a press writes myyntiNro into the TyontekijaController's nTyoNro and
 * starts AloitaLiikutaankoTarkistus, and a release calls AvaaTarkastelu(false). Otherwise only the
 * release acts, starting PalkkaaTyontekija with myyntiNro.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OnMouseMyytava : MonoBehaviour
{
	public int myyntiNro;

	public bool omaTyontekija;

	private PeliController pc;

	private TyontekijaController tc;

	public void Awake()
	{
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		tc = (TyontekijaController)GameObject.Find("TyoController").GetComponent(typeof(TyontekijaController));
	}

	public void OnMouseDown()
	{
		if (omaTyontekija)
		{
			tc.nTyoNro = myyntiNro;
			StartCoroutine(pc.AloitaLiikutaankoTarkistus());
		}
	}

	public void OnMouseUp()
	{
		if (!omaTyontekija)
		{
			StartCoroutine(pc.PalkkaaTyontekija(myyntiNro));
		}
		else
		{
			pc.AvaaTarkastelu(false);
		}
	}
}
