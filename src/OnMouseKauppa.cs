/*
 * Handles a shop item button. A press starts the controller's AloitaLiikutaankoTarkistus coroutine
 * and, when animaatio is set, greys the sprite. A release starts OstaTavara with nro and tyyppiNro
 * and restores the color captured in Awake.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OnMouseKauppa : MonoBehaviour
{
	public int tyyppiNro;

	public int nro;

	public bool animaatio;

	private Color alkuVari;

	private SpriteRenderer sRend;

	private PeliController pc;

	public void Awake()
	{
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		if (animaatio)
		{
			sRend = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
			alkuVari = sRend.color;
		}
	}

	public void OnMouseDown()
	{
		StartCoroutine(pc.AloitaLiikutaankoTarkistus());
		if (animaatio)
		{
			sRend.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
	}

	public void OnMouseUp()
	{
		StartCoroutine(pc.OstaTavara(nro, tyyppiNro));
		if (animaatio)
		{
			sRend.color = alkuVari;
		}
	}
}
