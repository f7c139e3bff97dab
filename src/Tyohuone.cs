/*
 * Keeps one room's state, loading and saving it under the PlayerPrefs key "Huonetila"+huoneNro and
 * showing the locked or work object to match. A tap opens the room view only when the camera
 * reports the pointer stayed put between down and up. Wage is kept as a per-minute amount that is
 * added to and taken from PeliController's total, with a boost multiplier applied and undone.
 * Awake looks up PeliController, TyoController and Main Camera by name, so those objects must
 * exist when a room wakes.
 */
using UnityEngine;
using System.Collections;

// The room "huone"+N, three a floor. Needs a Collider (a tap opens the room view), huoneNro (scene
// rooms 1..3; SpawnaaKerros numbers the prefab's) and huonetila as it starts unsaved (1 bought, 0 locked).
// Inspector: lukittuObj (shown in state 0), tyoObj (shown in state 4, active at load so tyoBar wakes)
// holding tyoSprite (SpriteRenderer), tyoBar (StatsBar), jaljellaTeksti and palkkaTeksti (TextMesh).
[System.Serializable]
public class Tyohuone : MonoBehaviour {
	
	public int huonetila;
	public int tyontekijaNro;
	public int huoneNro;
	public Transform myTransform;
	
	public GameObject lukittuObj;
	public GameObject tyoObj;
	public SpriteRenderer tyoSprite;
	public StatsBar tyoBar;
	public TextMesh jaljellaTeksti;
	public TextMesh palkkaTeksti;
	
	private PeliController pc;
	private TyontekijaController tc;
	private CameraControl cc;
	
	private float minuuttiPalkka;
	private float palkkaKerroin = 1;
	/// <summary>
	/// Wage boost multipliers by level 0..8. A higher level throws in AloitaPalkkaBoost.
	/// </summary>
	private float[] palkkaBTaulukko = new float[]	{2f, 2f, 2.5f, 2.5f, 3f, 3f, 3.5f, 3.5f, 5f};
	
	void Awake(){
		myTransform = transform;
		pc = (PeliController)GameObject.Find("PeliController").GetComponent(typeof(PeliController));
		tc = (TyontekijaController)GameObject.Find("TyoController").GetComponent(typeof(TyontekijaController));
		cc = (CameraControl)GameObject.Find("Main Camera").GetComponent(typeof(CameraControl));
	}
	
	void Start(){
		LataaTiedot();
	}
	
	void OnMouseDown(){
		cc.AloitaPaikallaanTarkistus();
	}
	
	void OnMouseUp(){
		if(cc.OllaankoPaikallaan()){
			tc.nHuoneNro = huoneNro;
			pc.AvaaHuoneNakyma(huonetila);
		}
	}
	
	public void LataaTiedot(){
		if(PlayerPrefs.HasKey("Huonetila" + huoneNro))
			huonetila = PlayerPrefs.GetInt("Huonetila" + huoneNro);
		// If several workers name this room, the last index wins. If none does, tyontekijaNro
		// keeps its previous value.
		for(int i = 0; i < tc.iOmat.Count; i++){
			if(tc.iOmat[i].tyo.HaeOmaHuoneNro() == huoneNro)
				tyontekijaNro = i;
		}
		lukittuObj.SetActive(huonetila == 0);
		tyoObj.SetActive(huonetila == 4);
		// On load, the light is only switched on for state 2 and is never switched off, unlike in
		// VaihdaHuonetila.
		if(huonetila == 2)
			tc.SytytaHuonevalo();
	}
	
	public void VaihdaHuonetila(int uusiTila){
		huonetila = uusiTila;
		PlayerPrefs.SetInt("Huonetila" + huoneNro, huonetila);
		lukittuObj.SetActive(huonetila == 0);
		tyoObj.SetActive(huonetila == 4);
		if(huonetila == 2){
			tc.SytytaHuonevalo();
			StartCoroutine(tc.ValmisViesti(tyontekijaNro));
		}
		else
			tc.SammutaHuonevalo();
		if(huonetila == 5)
			StartCoroutine(tc.LepoViesti(tyontekijaNro));
		// Only refreshes the room view when it is open and shows this room, so another room's view
		// is left alone.
		if(tc.nHuoneNro == huoneNro && pc.huoneObject.activeInHierarchy)
			pc.AvaaHuoneNakyma(huonetila);
	}
	
	public void AsetaTyontekija(int nro){
		tyontekijaNro = nro;
	}
	
	public void OstaHuone(){
		VaihdaHuonetila(1);
	}
	
	public void LisaaPalkka(int palkka, int tyoaika){
		// tyoaika is in seconds, so this turns the whole pay into pay per minute. For example,
		// palkka 100 over 300 s gives 100*60/300 = 20, then times any active boost.
		minuuttiPalkka = palkka * 60f / tyoaika * palkkaKerroin;
		pc.LisaaPalkka(minuuttiPalkka);
		palkkaTeksti.text = pc.MuotoileRaha(palkka);
		jaljellaTeksti.text = tc.LaskeAika(tyoaika);
	}
	
	public void PoistaPalkka(){
		// Takes away the current per-minute amount, boost included. Zeroing it makes a second call
		// remove nothing.
		pc.PoistaPalkka(minuuttiPalkka);
		minuuttiPalkka = 0;
	}
	
	public void AsetaProsentti(float prosentti){
		tyoBar.AsetaPituus(prosentti);
	}
	
	public void AsetaJaljellaOlevaTyo(int sekunnit){
		jaljellaTeksti.text = tc.LaskeAika(sekunnit);
	}
	
	public void AloitaPalkkaBoost(int level){
		palkkaKerroin = palkkaBTaulukko[level];
		// Only the extra part is added to the total. At 20 per minute with multiplier 2.5, 30 more
		// is added and minuuttiPalkka becomes 50.
		pc.LisaaPalkka(minuuttiPalkka * (palkkaKerroin - 1));
		minuuttiPalkka *= palkkaKerroin;
	}
	
	public void LopetaPalkkaBoost(){
		// Takes back just the boosted part: 50 - 50/2.5 = 30, leaving 20. With palkkaKerroin at 1,
		// this removes nothing.
		pc.PoistaPalkka(minuuttiPalkka - minuuttiPalkka / palkkaKerroin);
		minuuttiPalkka /= palkkaKerroin;
		palkkaKerroin = 1;
	}
}
