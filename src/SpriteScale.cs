/*
 * Widens the object once at Start by the gap between screen aspect and the
 * kaytettyWidth/kaytettyHeight aspect, times numero: 0.6 against 0.5625 adds 0.0375 × 6.4 = 0.24
 * to x scale.
 */
using UnityEngine;

[System.Serializable]
public class SpriteScale : MonoBehaviour
{
	public  float 	kaytettyWidth	;
	public  float 	kaytettyHeight	;
	public  float numero = 6.4f;
	public  bool asetaStartissa;
	
	private Transform 	myTransform				;
	
	public void Start (){
		
		 float defAspect = Screen.width * 1f / Screen.height;
		

        float aspect = kaytettyWidth / kaytettyHeight;
         
        float scaler = defAspect - aspect;
      
		
	myTransform = (Transform)GetComponent(typeof(Transform));
	

	Vector3 skaala = myTransform.localScale;
	skaala.x = myTransform.localScale.x + scaler * numero;
	myTransform.localScale = skaala;

}
	
	public void Scale( ){
	}
}
