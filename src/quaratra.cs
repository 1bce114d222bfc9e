/*
 * Hidden credit notice. Holding Left Alt and M while pressing Y shows a centered author message,
 * and Enter hides it.
 */
using UnityEngine;

public class quaratra : MonoBehaviour {
	private bool bilgilendirme;
	public GUISkin uiSkin;
	
	void LateUpdate()
	{
		if(Input.GetKey(KeyCode.LeftAlt) && Input.GetKey(KeyCode.M)&&Input.GetKeyDown(KeyCode.Y)){
			bilgilendirme = true;
		}
		
		// "&&" binds tighter than "||", so Return clears the flag on its own, while keypad Enter
		// clears it only while the notice is shown.
		if(Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.KeypadEnter) && bilgilendirme){
			bilgilendirme = false;
		}
	}
	
	void OnGUI(){
		GUI.skin = uiSkin;
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 960, (float)Screen.height / 600, 1)); 
		
		if(bilgilendirme){
			GUI.Label(new Rect(0,260,960,80),
				"Bu oyun Deniz Kaya(dkaya) tarafından hazırlanmıştır. \n Kapatmak için enter tuşuna basın.");
		}
	}
	
}
