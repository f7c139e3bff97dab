/*
 * Wipes all saved PlayerPrefs, writes the change, and quits after half a second.
 */
using System;
using UnityEngine;

[Serializable]
public class ResetScript : MonoBehaviour
{

    public virtual void Start() {

	PlayerPrefs.DeleteAll();
	PlayerPrefs.Save();
	Invoke("SammutaPeli", 0.5f);

    }

    public virtual void SammutaPeli() {
	Application.Quit();
    }
}
