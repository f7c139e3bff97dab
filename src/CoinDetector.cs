/*
 * Turns clicks into coins through PeliController.LisaaSiivu: each mouse release adds one coin, and
 * every coinCombo-th counted coin becomes a bonus instead. The coin cannon coroutine calls
 * CoinPlus repeatedly while the left button is held and the camera is at x 0. AsetaLevel sets the
 * cannon's delay and extra multiplier. Both paths share cComboInd, so they count toward the same
 * bonus.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CoinDetector : MonoBehaviour {

	public bool coinCannon = false;
	private Transform camTransform;
	private PeliController pc;
	
	//kolikon lisäys  muokkauksia
	private int coinCombo = 60;
	private int cComboInd = 0;
	private float coinCannonDelay = .15f;
	private int ylimaarainenKerroin = 1;
	private int[] coinComboPaadyt = new int[] {60,55,50,45,40,35,30,25,20};

	public virtual void Awake () {
		pc = ((PeliController)(GameObject.Find("PeliController").GetComponent(typeof(PeliController))));
		camTransform = ((Transform)(GameObject.Find("Main Camera").GetComponent(typeof(Transform))));
	}
	public virtual void Start () {
	}

	public virtual void OnMouseUp () {
		// While the cannon runs, releases add nothing here, and coins are counted only by
		// CoinPlus.
		if (!coinCannon) {
			var mp = Input.mousePosition;
			mp.z = 10;
			
			int maara = 1;
			cComboInd++;
			if (cComboInd >= coinCombo){
				cComboInd = 0;
				// The integer Random.Range excludes its upper bound, so the bonus is 5 to 10
				// coins.
				maara = Random.Range(5,11);
			}
			
				pc.LisaaSiivu(maara,Camera.main.ScreenToWorldPoint(mp));
		}
	}
	
	public virtual void CoinPlus () {
		var mp = Input.mousePosition;
		mp.z = 10;
		int maara = 1;
		cComboInd++;
		if (cComboInd >= coinCombo){
			cComboInd = 0;
			maara = Random.Range(5,11);
		}
		
		pc.LisaaSiivu(maara,Camera.main.ScreenToWorldPoint(mp));
		// With a factor of 3, an extra 2 times HaeKolikkoKerroin is added at the same point,
		// passed with a third argument of 2.
		if (ylimaarainenKerroin > 1) pc.LisaaSiivu((ylimaarainenKerroin - 1) * pc.HaeKolikkoKerroin(),Camera.main.ScreenToWorldPoint(mp),2);
	}
	public virtual IEnumerator AloitaCoinCannon () {
		coinCannon = true;
		while (coinCannon){
			if (Input.GetMouseButton(0))
					if (camTransform.position.x == 0) CoinPlus();
			yield return new WaitForSeconds(coinCannonDelay);
		}
	}
	public virtual void LopetaCoinCannon () {
		coinCannon = false;
	}
	
	public virtual void AsetaLevel (int puLevel) {
		// The checks are cumulative: level 5 gives a 0.08 s delay and a factor of 2, and level 9
		// gives 0.05 s and 4.
		if (puLevel >= 1) coinCannonDelay = .1f;
		if (puLevel >= 2) ylimaarainenKerroin = 2;
		if (puLevel >= 4) coinCannonDelay = .08f;
		if (puLevel >= 6) coinCannonDelay = .05f;
		if (puLevel >= 8) ylimaarainenKerroin = 3;
		if (puLevel >= 9) ylimaarainenKerroin = 4;
	}
	public virtual void AsetaCoinComboLevel (int uusiLevel) {
		// uusiLevel indexes coinComboPaadyt, so it must be 0 to 8, and each step shortens the
		// combo by 5 counts, from 60 down to 20.
		coinCombo = coinComboPaadyt[uusiLevel];
		print(coinCombo);
	}

	
}
