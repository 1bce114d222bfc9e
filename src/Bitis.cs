/*
 * Shows the end screen: a localized closing message, a button back to the scene at build index 2,
 * and two buttons that open a web page. OnGUI notes on each pass whether the pointer is over a
 * button, and Update turns that into one hover sound each time the pointer arrives. Start reads
 * the stored volume and language before the first GUI pass.
 */
using UnityEngine;

public class Bitis : MonoBehaviour {
	
	public GUIStyle kapanisStyle;
	public GUIStyle firmaStyle;
	public GUISkin RPGMenuSkin;
	
	private bool butonUzerinde;
	private bool sesCaliyor;
	public AudioClip ses;
	
	private string bitisYazi = string.Empty;
	private string anamenuYazi = string.Empty;
	private string dahafazlaYazi = string.Empty;
	private string Hover = string.Empty;
	
	void Start()
	{
		AudioListener.volume = PlayerPrefs.GetFloat("Sesduzeyi");
		Screen.lockCursor = false;
		
		DiliGuncelle();
	}
	
	void OnGUI()
	{
		GUI.skin = RPGMenuSkin;
		
		// Maps a 960 by 600 virtual layout onto the real screen, so every Rect here is in that
		// fixed space; on 1920 by 1080 the scale is 2 by 1.8.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 960, (float)Screen.height / 600, 1)); 
		
		if (GUI.Button (new Rect (375, 5, 210, 160), string.Empty, firmaStyle )) 
		{
			Application.OpenURL("http://www.games-portal.example/?utm_source=3dzombicehennemi&utm_medium=oyun&utm_campaign=logo");
		}
		
		GUI.Label(new Rect(0,270,960,50), bitisYazi, kapanisStyle);
		
		
		if(GUI.Button(new Rect(380,360,200,50), new GUIContent(anamenuYazi,"1")))
		{
			Application.LoadLevel(2);
		}
		
		if(GUI.Button(new Rect(380,420,200,50), new GUIContent(dahafazlaYazi,"1")))
		{
			Application.OpenURL("http://www.games-portal.example/?utm_source=3dzombicehennemi&utm_medium=oyun&utm_campaign=logo");
		}
		
		// Only the two text buttons carry the tooltip "1", so hovering the logo makes no sound.
		Hover = GUI.tooltip;
		if (Hover != string.Empty)
		{
			butonUzerinde = true;
		}
		else
		{
			butonUzerinde = false;
		}	
	}
	
	void Update()
	{
		if(butonUzerinde)
		{
			// sesCaliyor stays true until the pointer leaves, so the clip plays once per hover
			// rather than every frame.
			if(!sesCaliyor)
			{
				audio.PlayOneShot(ses);
				sesCaliyor = true;
			}
		}
		else
		{
			sesCaliyor = false;
		}
	}
	
	void DiliGuncelle()
	{
		// A missing "DilSecimi" key reads as 0, which gives Turkish; any value other than 0 or 1
		// leaves the texts empty.
		if(PlayerPrefs.GetInt("DilSecimi") == 0)
		{
			//bitis
			bitisYazi = "Tebrikler! Oyunu bitirdin! Şimdi bir süre soluklanabilirsin.";
			anamenuYazi = "Ana Menü";
			dahafazlaYazi = "Daha Fazla Oyun!";
		}
		
		if(PlayerPrefs.GetInt("DilSecimi") == 1)
		{
			//bitis
			bitisYazi = "Congratulations! Game is over! Now you can take a break.";
			anamenuYazi = "Main Menu";
			dahafazlaYazi = "More Games!";
		}
	}
}
