/*
 * Pools coin objects: Awake pre-creates kMaara inactive copies, Spawn reactivates a free one at a
 * position and drops it, and KierrataObj returns it to the pool by deactivating it.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Spawner : MonoBehaviour {
	public GameObject kolikkoObject;
	public int kMaara;
	public Transform[] seteliTr;
	public List<GameObject> kolikot = new List<GameObject>();

	void Awake() {
		for (int i = 0; i < kMaara; i++) {
			GameObject koli = (GameObject)Instantiate (kolikkoObject);
			kolikot.Add (koli);
			// Parks each copy at y = 100 before it is hidden; x and z keep the prefab's values.
			kolikot[i].transform.position = new Vector3(kolikot[i].transform.position.x, 100, kolikot[i].transform.position.z);
			kolikot[i].transform.parent = GameObject.Find ("Kierratettavat").GetComponent(typeof(Transform)) as Transform;
			koli.SetActive(false);
		}
	}
	//spawnaa halutun setelimäärän tietyssä koordinaatissa.
	public void Spawnaa(int maara, Vector3 koord) {
		for(int i = 0; i < maara; i++)
			Spawn(koord);
	}
	//spawnaa yhden setelin tietyssä koordinaatissa.
	public void Spawn(Vector3 koord) {
		GameObject spawnattava = EtsiKierratettavaObj();
		// When every pooled object is active the request is dropped, so Spawnaa can place fewer
		// than maara.
		if(spawnattava == null) return;
		spawnattava.SetActive(true);
		spawnattava.transform.position = koord;
		Seteli setScript = spawnattava.GetComponent(typeof(Seteli)) as Seteli;
		setScript.PudotaSeteli();
	}

	public void KierrataObj(GameObject obj) {
		obj.SetActive(false);
	}
	//tekee comparen arraysta.
	public GameObject EtsiKierratettavaObj() {
		for(int i = 0; i < kolikot.Count; i++) {
			if(!kolikot[i].activeInHierarchy) {
				return kolikot[i];
			}
		}		Debug.Log("Ei tilaa");
		return null;
	}
}
