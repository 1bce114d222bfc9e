/*
 * Splash shown after the language choice. A logo button that opens a web page fades in, a
 * localized wait message appears, and the Bekle coroutine loads build index 2 after three seconds.
 */
using UnityEngine;
using System.Collections;

public class Reklam : MonoBehaviour {
	
	public GUISkin Logo;
	public GUIStyle bildirimTipi;

	void OnGUI(){
		GUI.skin = Logo;
		
		//matris
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 960, (float)Screen.height / 600, 1));
		
		//yavaş yavaş açılan kod
		GUI.color = new Color(1,1,1,.25f*(Time.time*2));
		
		if (GUI.Button (new Rect (375, 220, 210,160)," ")) 
		{
			Application.OpenURL ("http://www.games-portal.example/?utm_source=3dzombicehennemi&utm_medium=oyun&utm_campaign=logo");
		}
		
		GUI.Label(new Rect(0,540,960,50),bekleyinYazisi,bildirimTipi);
		
		StartCoroutine("Bekle");
	}
	
	IEnumerator Bekle()
	{
		yield return new WaitForSeconds(3);//3 saniye bekleyecek
		//bir kere bekliyor sadece
		Application.LoadLevel(2);
	}
	
	/// <summary>
	/// Filled by DiliGuncelle in Start. It is empty if the stored language is neither 0 nor 1.
	/// </summary>
	private string bekleyinYazisi = string.Empty;
	void Start()
	{
		DiliGuncelle();
	}
	
	void DiliGuncelle()
	{
		if(PlayerPrefs.GetInt("DilSecimi") == 0)
		{
			bekleyinYazisi = "Ana menü yükleniyor, lütfen bekleyin...";
		}
		
		if(PlayerPrefs.GetInt("DilSecimi") == 1)
		{
			bekleyinYazisi = "Loading main menu, please wait...";
		}
	}
}
