/*
 * Opens the controller's info window numbered infoNro on press, after Awake finds the object named
 * PeliController.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OnMouseInfo : MonoBehaviour
{
	public int infoNro;

	private PeliController pc;

	public void Awake()
	{
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
	}

	public void OnMouseDown()
	{
		pc.InfoIkkuna(infoNro);
	}
}
