/*
 * Runs a clickable power-up basket through a repeating cycle: ArvoPowerUp picks a power-up and a
 * delay, AloitaOdotus counts the delay down, and Liiku moves the basket left until it leaves or is
 * clicked, then rolls again. OnMouseDown starts AloitaPowerUp, which either fires a one-off effect
 * or spawns a Poweruplaskin timer and marks that power-up active. LopetaPowerUp later clears the
 * flag and closes the gap in the timer list. The field puTila gates clicks and movement across
 * these coroutines.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class PowerupControl : MonoBehaviour
{

    public List<Poweruplaskin> iLaskimet = new List<Poweruplaskin>();

    public bool testiversio;
    public GameObject pUpObj;

    public int yleisLevel;
    public puTilat puTila;

    public PowerUP[] pUps;
    public SpriteRenderer koriSRend;
    public Sprite tyhjaKoriSprite;

    /// <summary>
    /// Index into pUps of the power-up the basket currently carries.
    /// </summary>
    private int seuraavaPowerup;
    /// <summary>
    /// Whole seconds left before the basket starts moving, counted down once per second.
    /// </summary>
    private int aikaaJaljella;
    /// <summary>
    /// Count of timed power-ups running, also used as the next timer's slot number.
    /// </summary>
    private int powerUppejaPaalla;

    private Transform myTransform;
    private Transform kameraTr;

    private PeliController pc;

    public virtual void Awake()
    {
	// GameObject.Find returns null when no object has that name, so Awake throws if either scene
	// object is missing.
	myTransform = (GetComponent(typeof(Transform)) as Transform);
	kameraTr = (GameObject.Find("Main Camera").GetComponent(typeof(Transform)) as Transform);
	pc = (GameObject.Find("PeliController").GetComponent(typeof(PeliController)) as PeliController);
    }

    public virtual void Start()
    {
	ArvoPowerUp();
    }

    public virtual IEnumerator Liiku()
    {

	puTila = puTilat.liikkuu;

	while (myTransform.position.x > - 5.5f)
	{

	    // At tutorial step 5 the basket stops drifting once x drops below -2.1 and only bobs in
	    // place, for as long as pc.tutorial stays 5.
	    if (pc.tutorial == 5) {
		if (myTransform.position.x >= -2.1f)
		{
		    if (puTila != puTilat.painettu) myTransform.Translate(new Vector3(-0.7f, 0.15f * Mathf.Sin(myTransform.position.x * 2), 0) * Time.deltaTime);
		    else myTransform.Translate(new Vector3(-1, 1, 0) * Time.deltaTime);
		}
		else myTransform.Translate(new Vector3(0, 0.15f * Mathf.Sin(Time.time * 2), 0) * Time.deltaTime);

	    }
	    else
	    {
		if (puTila != puTilat.painettu) myTransform.Translate(new Vector3(-0.7f, 0.15f* Mathf.Sin(myTransform.position.x * 2), 0) * Time.deltaTime);
		else myTransform.Translate(new Vector3(-1, 1, 0) * Time.deltaTime);
	    }

	    // A zero wait resumes the loop on a later frame, so each pass moves by one frame's
	    // deltaTime.
	    yield return new WaitForSeconds(0);
	}

	// An unclicked basket carrying anything other than index 4 or 5 is moved to x = -34 and drifts
	// on to -45.5 before the next roll.
	if (puTila != puTilat.painettu && seuraavaPowerup != 4 && seuraavaPowerup != 5)
	{

	    Vector3 paikka = myTransform.position;
	    paikka.x = -34;
	    myTransform.position = paikka;
	    
	    while (myTransform.position.x > -45.5f)
	    {

		if (puTila != puTilat.painettu) myTransform.Translate(new Vector3(-0.7f, 0.15f * Mathf.Sin(myTransform.position.x * 2), 0) * Time.deltaTime);
		else myTransform.Translate(new Vector3(-1, 1, 0) * Time.deltaTime);

		yield return new WaitForSeconds(0);
	    }
	}

	puTila = puTilat.valmis;
	ArvoPowerUp();
    }

    public virtual IEnumerator AloitaOdotus()
    {

	puTila = puTilat.odottaa;

	// Before tutorial step 5 the rolled choice is overridden with index 0 and a two-second delay,
	// and the wait polls once a second until the tutorial reaches 5.
	if (pc.tutorial < 5)
	{

	    seuraavaPowerup = 0;
	    aikaaJaljella = 2;
	    koriSRend.sprite = pUps[0].koriSprite;
	    
	    while (pc.tutorial < 5)
	    {
		
		yield return new WaitForSeconds(1);
	    }
	}

	while (aikaaJaljella > 0)
	{
	    aikaaJaljella--;
	    yield return new WaitForSeconds(1);
	}

	StartCoroutine(Liiku());

    }

    public virtual void ArvoPowerUp() {

	// Breaks on the first inactive index other than 4 or 5; if every such index is active, it
	// retries in 10 seconds without rolling.
	for (int i = 0; i< pUps.Length; i++)
	{
	    if (pUps[i].paalla == false && i != 4 && i != 5) break;
	    else if (i == pUps.Length - 1) { Invoke("ArvoPowerUp", 10); return; }
	}

	seuraavaPowerup = UnityEngine.Random.Range(0, pUps.Length);
	// Random.Range(0, 3) returns 0, 1 or 2, so a roll of 5 becomes 4 one time in three.
	if (seuraavaPowerup == 5 && UnityEngine.Random.Range(0, 3) == 0) seuraavaPowerup = 4;
	while (pUps[seuraavaPowerup].paalla == true) seuraavaPowerup = UnityEngine.Random.Range(0, pUps.Length);
	koriSRend.sprite = pUps[seuraavaPowerup].koriSprite;

	// Integer Random.Range excludes the maximum, giving 1–2 seconds in test mode and 15–279
	// seconds otherwise.
	if (testiversio)  aikaaJaljella = UnityEngine.Random.Range(1, 3);
	else aikaaJaljella = UnityEngine.Random.Range(15, 280);


	myTransform.position = new Vector3(UnityEngine.Random.Range(5f, 6f), 2.23f, -4);

	StartCoroutine(AloitaOdotus());

    }

    public virtual void OnMouseDown()
    {
	// Ignores clicks once the basket is used or finished, so one basket triggers one power-up.
	if (puTila == puTilat.valmis || puTila == puTilat.painettu) return;
	if (pc.tutorial == 5)
	{
	    pc.SeuraavaVaihde();
	    pc.SeuraavaVaihdeViiveella(33);
	}
	puTila = puTilat.painettu;
	koriSRend.sprite = tyhjaKoriSprite;
	
	StartCoroutine(AloitaPowerUp(seuraavaPowerup));
    }

    public virtual IEnumerator AloitaPowerUp(int nro)
    {

	pc.SoitaAani(5);
	
	if (pUps[seuraavaPowerup].ajaton)
	{
	    // Random.Range(7, 12) gives 7 to 11.
	    if (seuraavaPowerup == 4) pc.SpawnaaRahaa(UnityEngine.Random.Range(7, 12), myTransform.position, false);
	    else if (seuraavaPowerup == 5) pc.SpawnaaRahaa(1, myTransform.position, true);
	    
	    // Power-ups marked ajaton end here and never set paalla or take a timer slot.
	    yield break;
	}

	pUps[seuraavaPowerup].paalla = true;
	powerUppejaPaalla += 1;

	GameObject uusi = Instantiate(pUpObj, transform.position, transform.rotation) as GameObject;
	Poweruplaskin laskin = uusi.GetComponent(typeof(Poweruplaskin)) as Poweruplaskin;

	iLaskimet.Add(laskin);

	laskin.AsetaSprite(pUps[seuraavaPowerup].sprite);
	
	if (pc.tutorial > 49) laskin.AloitaAika(pUps[seuraavaPowerup].aika, powerUppejaPaalla, seuraavaPowerup);
	else StartCoroutine(laskin.AloitaAika(pUps[seuraavaPowerup].aika, powerUppejaPaalla, seuraavaPowerup, true));
	
	// Slot numbers are zero-based: the first running timer gets 0, the second 1.
	laskin.listaNro = powerUppejaPaalla - 1;

	pc.SpawnTeksti(pUps[seuraavaPowerup].nimi, new Vector3(kameraTr.position.x, -2.5f, 0), 2, true);

	yield return new WaitForSeconds(1.5f);
	
	pc.AloitaPowerup(nro);

    }

    public virtual void LopetaPowerUp(int pUpNro)
    {
	pUps[pUpNro].paalla = false;
	powerUppejaPaalla -= 1;

	int poistettavaID = 0;

	for (int i = 0; i < iLaskimet.Count; i++) {
	    // If one of three timers is removed from index 1, the loop below lowers the last timer's
	    // listaNro from 2 to 1 and repositions it.
	    if (iLaskimet[i].nro == pUpNro) { iLaskimet.RemoveAt(i); poistettavaID = i; }
	}

	for (int i = poistettavaID; i < iLaskimet.Count; i++) {
	    iLaskimet[i].listaNro -= 1;
	    StartCoroutine(iLaskimet[i].AsetaListanMukaan());
	}

	pc.LopetaPowerup(pUpNro);
    }

    public virtual void AsetaPowerupYleisLevel(int level)
    {
	yleisLevel = level;
    }

    public virtual void AsetaPowerupLevel(int pUpNro, int level)
    {
	pUps[pUpNro].level = level;

	PowerUP p = pUps[pUpNro];

	// Later checks overwrite earlier ones, so the highest threshold reached wins: index 2 at level
	// 5 gets 360. Levels below an index's first threshold, and indices above 3, leave aika
	// unchanged.
	if (pUpNro == 0)
	{
	    if (level >= 1) p.aika = 40;
	    if (level >= 3) p.aika = 50;
	    if (level >= 5) p.aika = 60;
	    if (level >= 7) p.aika = 80;
	}

	else if (pUpNro == 1)
	{
	    if (level >= 3) p.aika = 40;
	    if (level >= 5) p.aika = 50;
	    if (level >= 7) p.aika = 60;
	}
	
	else if (pUpNro == 2)
	{
	    if (level >= 1) p.aika = 180;
	    if (level >= 2) p.aika = 180;
	    if (level >= 3) p.aika = 270;
	    if (level >= 4) p.aika = 270;
	    if (level >= 5) p.aika = 360;
	    if (level >= 6) p.aika = 360;
	    if (level >= 7) p.aika = 480;
	    if (level >= 8) p.aika = 480;
	}

	else if (pUpNro == 3)
	{
	    if (level >= 1) p.aika = 90;
	    if (level >= 2) p.aika = 90;
	    if (level >= 3) p.aika = 120;
	    if (level >= 4) p.aika = 120;
	    if (level >= 5) p.aika = 180;
	    if (level >= 6) p.aika = 180;
	    if (level >= 7) p.aika = 300;
	    if (level >= 8) p.aika = 300;
	}
    }

    public virtual void PowerUpPois()
    {
	puTila = puTilat.odottaa;
    }

    public virtual void PowerUpValmis()
    {
	puTila = puTilat.valmis;
    }

}
