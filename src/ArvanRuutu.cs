/*
 * One square of a scratch ticket: the flip button asks Arpa1 to show the prize table, while a
 * normal square reports its number to arpa, fades, and then ignores any later clicks.
 */
using UnityEngine;

[System.Serializable]
public class ArvanRuutu : MonoBehaviour {

	public Uhkapelit arpa;
	public int nro;
	public bool kaantoNappi;
	private bool raaputettu;
	
	public virtual void Start () {
		if (!kaantoNappi) gameObject.name = "ruutu"+nro;
	}
	public virtual void OnMouseDown () {
		if (kaantoNappi) GameObject.Find("Arpa1").SendMessage("NaytaVoittoluokkaTaulukko");
		else { if (raaputettu) return;
			arpa.RaaputaRuutu(nro);
			SendMessage("Fade");
			raaputettu = true; }
	}

	

}
