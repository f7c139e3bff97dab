/*
 * Plays one of three scripted cutscenes, chosen by sceneNro. Start first dresses the cutscene
 * models in the player's clothing code when the loaded level is "peli"; otherwise it sets testi.
 * It then waits two seconds and starts the matching scene coroutine. Each scene drives scene
 * objects found by name through SendMessage("Kaynnista") and SendMessage("Takaisin") on fixed
 * timers, and shifts the main camera 40 units left between fades. At the end, unless testi is set,
 * each scene sends LopetaElokuva with sceneNro to PeliController and then destroys an object.
 */
using UnityEngine;
using System.Collections;

public class Elokuva : MonoBehaviour 
{
	/// <summary>
	/// Values 0, 1 and 2 pick the space, Caribbean and airship scenes; any other value runs no
	/// scene after the two-second wait.
	/// </summary>
	public int sceneNro;
	private Ihminen  malli;
	private Ihminen  malli2;
	/// <summary>
	/// malli3 is only looked up for scene 0; the Caribbean scene finds ElokuvaMalli3 by name
	/// instead.
	/// </summary>
	private Ihminen  malli3;
	
	//Testi
	private bool testi;
	
	/// <summary>
	/// Declared as IEnumerator, so Unity runs Start as a coroutine and the wait below does not
	/// block other objects.
	/// </summary>
	IEnumerator Start()
	{
		if(Application.loadedLevelName == "peli") 
		{
			// ElokuvaMalli is optional and checked for null, but ElokuvaMalli2 and Kerjalainen are
			// dereferenced directly, so both must exist in the "peli" level.
			if(GameObject.Find("ElokuvaMalli") != null) malli = GameObject.Find("ElokuvaMalli").GetComponent<Ihminen>();
			malli2 = GameObject.Find("ElokuvaMalli2").GetComponent<Ihminen>();
			
			// The player's clothing code is read once and copied onto each model, so the cutscene
			// figures match the player's current outfit.
			string pelaajanKoodi = GameObject.Find("Kerjalainen").GetComponent<Ihminen>().HaeVaateKoodi();
			if(GameObject.Find("ElokuvaMalli") != null)	malli.VaihdaVaatteetKoodilla(pelaajanKoodi);
			malli2.VaihdaVaatteetKoodilla(pelaajanKoodi);

			// The third model is dressed only for scene 0, and only if it is present.
			if(sceneNro == 0 && GameObject.Find("ElokuvaMalli3") != null) 
			{
				malli3 = GameObject.Find("ElokuvaMalli3").GetComponent<Ihminen>();
				malli3.VaihdaVaatteetKoodilla(pelaajanKoodi);
			}
		}
		else testi = true;
		
		// This delay runs in both the "peli" level and test mode before any scene starts.
		yield return new WaitForSeconds(2);
		
		if(sceneNro == 0) StartCoroutine(AloitaAvaruusScene());
		else if(sceneNro == 1) StartCoroutine(AloitaKaribiaScene());
		else if(sceneNro == 2) StartCoroutine(AloitaIlmalaivaScene());
	}
	
	// Elokuvan scriptit
	
	IEnumerator AloitaAvaruusScene()
	{
		PeliController pc = GameObject.Find("PeliController").GetComponent<PeliController>();
		// Sends Kaynnista to this object's own GameObject, so every component on it that has a
		// Kaynnista method receives it.
		GetComponent<Elokuva>().SendMessage("Kaynnista");
		GameObject.Find("Fade0").SendMessage("Kaynnista");
		yield return new WaitForSeconds(4.0f);
	
		GameObject.Find("Fade1").SendMessage("Kaynnista");
		yield return new WaitForSeconds(1.2f);
		
		// Each scene moves the camera 40 units in -x twice, once per fade pair; a camera at x = 0
		// goes to -40 and then to -80.
		Vector3 pos = GameObject.Find("Main Camera").transform.position;
		pos.x -= 40.0f;
		GameObject.Find("Main Camera").transform.position = pos;
		
		GameObject.Find("Fade2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(5.5f);
		
		// End music starts 5.5 s into the Fade2 shot, and that shot is faded back 4.5 s later.
		GameObject.Find("MusicManager").SendMessage("SoitaLoppuMusiikki");
		yield return new WaitForSeconds(4.5f);
		GameObject.Find("Fade2").SendMessage("Takaisin");
		yield return new WaitForSeconds(1.2f);
		
		pos = GameObject.Find("Main Camera").transform.position;
		pos.x -= 40.0f;
		GameObject.Find("Main Camera").transform.position = pos;
		
		GameObject.Find("Fade3").SendMessage("Kaynnista");
		yield return new WaitForSeconds(2.0f);
		
		GameObject.Find("IsoTeksti1").SendMessage("Kaynnista");
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("PieniTeksti1").SendMessage("Kaynnista");
		yield return new WaitForSeconds(3.0f);
		GameObject.Find("IsoTeksti2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("PieniTeksti2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(6.0f);
		// All four texts are sent Takaisin, and the 1.5 s wait lets that run before their TextMesh
		// strings are replaced.
		GameObject.Find("IsoTeksti1").SendMessage("Takaisin");
		GameObject.Find("PieniTeksti1").SendMessage("Takaisin");
		GameObject.Find("IsoTeksti2").SendMessage("Takaisin");
		GameObject.Find("PieniTeksti2").SendMessage("Takaisin");
		yield return new WaitForSeconds(1.5f);
		
		((TextMesh)GameObject.Find("IsoTeksti1").GetComponent("TextMesh")).text = "Game By";
		((TextMesh)GameObject.Find("PieniTeksti1").GetComponent("TextMesh")).text = "Pinecone Games";		
		// The first text pair stays up as a heading while the second pair cycles through three
		// entries. Each entry shows for 4 s and is sent back 1.5 s before its text is swapped.
		GameObject.Find("IsoTeksti1").SendMessage("Kaynnista");
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("PieniTeksti1").SendMessage("Kaynnista");
		yield return new WaitForSeconds(2.0f);
		((TextMesh)GameObject.Find("IsoTeksti2").GetComponent("TextMesh")).text = "Design and Programming";
		((TextMesh)GameObject.Find("PieniTeksti2").GetComponent("TextMesh")).text = "Alex Example";
		GameObject.Find("IsoTeksti2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("PieniTeksti2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(4f);
		GameObject.Find("IsoTeksti2").SendMessage("Takaisin");
		GameObject.Find("PieniTeksti2").SendMessage("Takaisin");
		yield return new WaitForSeconds(1.5f);
		
		((TextMesh)GameObject.Find("IsoTeksti2").GetComponent("TextMesh")).text = "Art";
		((TextMesh)GameObject.Find("PieniTeksti2").GetComponent("TextMesh")).text = "Sam Sample";
		GameObject.Find("IsoTeksti2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("PieniTeksti2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(4f);
		GameObject.Find("IsoTeksti2").SendMessage("Takaisin");
		GameObject.Find("PieniTeksti2").SendMessage("Takaisin");
		yield return new WaitForSeconds(1.5f);

		((TextMesh)GameObject.Find("IsoTeksti2").GetComponent("TextMesh")).text = "Music";
		((TextMesh)GameObject.Find("PieniTeksti2").GetComponent("TextMesh")).text = "Chris Demo";
		GameObject.Find("IsoTeksti2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("PieniTeksti2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(4f);
		GameObject.Find("IsoTeksti2").SendMessage("Takaisin");
		GameObject.Find("PieniTeksti2").SendMessage("Takaisin");

		// No wait follows the last entry, so both pairs are dismissed together with the start of
		// raketti2.
		GameObject.Find("IsoTeksti1").SendMessage("Takaisin");
		GameObject.Find("PieniTeksti1").SendMessage("Takaisin");
		
		GameObject.Find("raketti2").SendMessage("Kaynnista");
		yield return new WaitForSeconds(3.0f);
		
		GameObject.Find("Fade3").SendMessage("Takaisin");
		yield return new WaitForSeconds(3.0f);
		
		// testi
		if(!testi) GameObject.Find("PeliController").SendMessage("LopetaElokuva", sceneNro);
		// Unlike the other two scenes, this one destroys the object named Avaruusmatka(Clone)
		// rather than this.gameObject.
		Destroy(GameObject.Find("Avaruusmatka(Clone)"));
	}
	
	IEnumerator AloitaKaribiaScene()
	{
		GameObject.Find("Fade0").SendMessage("Kaynnista");
		yield return new WaitForSeconds(3.5f);
		
		GameObject.Find("Fade1").SendMessage("Kaynnista");
		yield return new WaitForSeconds(1.2f);

		Vector3 pos = GameObject.Find("Main Camera").transform.position;
		pos.x -= 40.0f;
		GameObject.Find("Main Camera").transform.position = pos;

		GameObject.Find("Fade2").SendMessage("Kaynnista");
		// The ship starts with the Fade2 shot and gets 19 s before that shot fades back.
		GameObject.Find("ElokuvaLaiva").SendMessage("Kaynnista");
		yield return new WaitForSeconds(19f);		
		
		GameObject.Find("Fade2").SendMessage("Takaisin");
		yield return new WaitForSeconds(1.2f);

		pos = GameObject.Find("Main Camera").transform.position;
		pos.x -= 40.0f;
		GameObject.Find("Main Camera").transform.position = pos;
		
		GameObject.Find("Fade3").SendMessage("Kaynnista");
		yield return new WaitForSeconds(3f);

		// Puhu runs as its own coroutine with a 5 s duration, and the following 5 s wait matches
		// it.
		if(!testi) StartCoroutine(((Ihminen)GameObject.Find("ElokuvaMalli3").GetComponent("Ihminen")).Puhu("I used to\nsell ice cream", 5.0f));
		yield return new WaitForSeconds(5.0f);	

		GameObject.Find("ElokuvaMalli4").SendMessage("Kaanny");
		yield return new WaitForSeconds(4.0f);	

		GameObject.Find("Fade3").SendMessage("Takaisin");
		yield return new WaitForSeconds(3f);

		// testi
		if(!testi) GameObject.Find("PeliController").SendMessage("LopetaElokuva", sceneNro);
		// LopetaElokuva is sent before the destroy, so the controller is told before this object
		// goes away.
		Destroy(this.gameObject);
	}
	
	IEnumerator AloitaIlmalaivaScene()
	{
		GameObject.Find("Fade0").SendMessage("Kaynnista");
		yield return new WaitForSeconds(4.0f);
	
		GameObject.Find("Fade1").SendMessage("Kaynnista");
		yield return new WaitForSeconds(1.2f);
		
		Vector3 pos = GameObject.Find("Main Camera").transform.position;
		pos.x -= 40.0f;
		GameObject.Find("Main Camera").transform.position = pos;
		
		GameObject.Find("Fade2").SendMessage("Kaynnista");
		GameObject.Find("ElokuvaIlmalaiva").SendMessage("Kaynnista");
		yield return new WaitForSeconds(6.0f);	
		
		// malli2 is only assigned in the "peli" level; outside it there is no model to speak.
		if(!testi) StartCoroutine(malli2.Puhu("I feel\nsick!", 4.0f));

		// Gives the 4 s speech plus 2 s before Fade2 is sent back.
		yield return new WaitForSeconds(6.0f);	

		GameObject.Find("Fade2").SendMessage("Takaisin");
		yield return new WaitForSeconds(3f);

		// testi
		if(!testi) GameObject.Find("PeliController").SendMessage("LopetaElokuva", sceneNro);
		Destroy(this.gameObject);
	}
	
}
