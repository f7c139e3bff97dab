/*
 * Moves the object rightward in a sine-shaped wave once Kaynnista starts the coroutine, and stops
 * when its world x reaches paatepiste.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AaltoLiike : MonoBehaviour {

	public float paatepiste = 0;
	public AaltoLiike() {
	}
	private Transform myTransform;
	
	public virtual void Awake () {
		myTransform = ((Transform)(GetComponent(typeof(Transform))));
	}

	public virtual void Kaynnista () {
		StartCoroutine(Liiku());
	}
	public virtual IEnumerator Liiku () {
		while (myTransform.position.x < paatepiste) {
			// Per second this moves 0.7 along x and up to 0.15 up or down, with the sign following
			// the sine of twice the current world x.
			myTransform.Translate(new Vector3(.7f, .15f*Mathf.Sin(myTransform.position.x*2), 0) * Time.deltaTime);
			yield return new WaitForSeconds(0);
		}
	}
	

}
