/*
 * First-run language picker. Each language has a text button and an icon button, and either one
 * stores 0 or 1 under "DilSecimi" and loads the "Reklam" scene, which reads that key. Hover sound
 * works as in the other menus: OnGUI sets butonUzerinde from the tooltip, and Update plays the
 * clip once per hover.
 */
using UnityEngine;

public class DilSecimi : MonoBehaviour {
	
	public GUISkin RPGSkin;
	public GUIStyle turkceStil;
	public GUIStyle englishStil;
	
	void OnGUI()
	{
		GUI.skin = RPGSkin;
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 960, (float)Screen.height / 600, 1));
		
		if (GUI.Button (new Rect (380, 240, 200,50), new GUIContent("Türkçe", "1"))) {
			PlayerPrefs.SetInt("DilSecimi", 0);
			Application.LoadLevel("Reklam");
		}
		
		if(GUI.Button(new Rect(320,240,50,50),new GUIContent(string.Empty, "1"), turkceStil))
		{
			PlayerPrefs.SetInt("DilSecimi", 0);
			Application.LoadLevel("Reklam");
		}
		
		if (GUI.Button (new Rect (380, 300, 200,50), new GUIContent("English", "1"))) {
			PlayerPrefs.SetInt("DilSecimi", 1);
			Application.LoadLevel("Reklam");			
		}
		
		if(GUI.Button(new Rect(320,300,50,50),new GUIContent(string.Empty, "1"), englishStil))
		{
			PlayerPrefs.SetInt("DilSecimi", 1);
			Application.LoadLevel("Reklam");
		}
		
		// Every button here carries the tooltip "1", the icon buttons included.
		Hover = GUI.tooltip;
		if (Hover != string.Empty) {
			butonUzerinde=true;
		}else{
			butonUzerinde = false;
		}
	}
	
	private bool butonUzerinde;
	private bool sesCaliyor;
	public AudioClip ses;
	private string Hover = string.Empty;
	
	void Update()
	{
		if(butonUzerinde)
		{
			if(!sesCaliyor){
				audio.PlayOneShot(ses);
				sesCaliyor = true;
			}
		}
		else
		{
			sesCaliyor = false;
		}
	}
	
}
