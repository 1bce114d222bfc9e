/*
 * Runs the main menu. Awake writes default volume, mouse sensitivity and effects keys to
 * PlayerPrefs, then OnGUI draws a pulsing background, a title chosen by language and the window
 * whose flag is set. The flags anaMenu, ayarlar, goruntuAyar, sesAyar, ipuclari, yukleniyor and
 * hassasiyet act as a state machine: each window's buttons clear its own flag and set another. All
 * windows share id 0 and pencereRect. The window functions report hover through butonUzerinde, and
 * Update turns that into one sound per hover.
 */
using UnityEngine;
[RequireComponent(typeof(AudioSource))] //ses için gerekli

public class MainMenu : MonoBehaviour 
{
	
	/// <summary>
	/// These are the back and fill images of the loading bar. In yukleniyorPencere the fill is
	/// drawn over the back at a width scaled by the streaming progress.
	/// </summary>
	public Texture2D loadingBack;
	public Texture2D loadingFill;
	
	/// <summary>
	/// Starts true so the main window shows first. Every transition clears one flag and sets
	/// another, so only one window flag is true at a time.
	/// </summary>
	private bool anaMenu = true;
	
	public Texture2D baslik,baslik_uk;
	private Texture2D mevcutBaslik;
	
	public AudioClip ses;
	
	public GUIStyle mathfStyle;
	public GUIStyle firmaStyle;
	private bool butonUzerinde;
	private bool sesCaliyor;

	public Texture2D arkaplan;
	/// <summary>
	/// Working copy of the volume, from 0 to 1. The sound window changes it live, and it is written
	/// back to "Sesduzeyi" only by that window's Back button.
	/// </summary>
	private float sesSeviyesi;
	public GUISkin RPGSkin;
	
	//pencere
	private Rect pencereRect = new Rect (311, 120, 338, 400);
	private bool goruntuAyar;
	private bool sesAyar;
	private bool ayarlar;
	private bool ipuclari;
	private bool yukleniyor;
	private bool arkaplanGoster = true;
	public GUIStyle stil;
	
	//fare hassasiyeti
	private bool hassasiyet;
	/// <summary>
	/// Mouse sensitivity, set by a 0 to 15 slider and stored under "FareHassasiyeti" with a default
	/// of 5.
	/// </summary>
	private float hassasiyetSeviyesi;

	public GUIStyle turkceStyle;
	public GUIStyle englishStyle;
	
	private string Hover = string.Empty;
	private string tarafindanHazirlandi = string.Empty;
	
	void Awake() //Eğer daha önceden kayıt varsa oradan kaydı çeker.
	{
		// With no saved value the volume defaults to 1. The default is written to PlayerPrefs
		// first, so later scenes that read "Sesduzeyi" find it too.
		if(PlayerPrefs.HasKey("Sesduzeyi"))
		{
			sesSeviyesi = PlayerPrefs.GetFloat("Sesduzeyi");
		}else{
			PlayerPrefs.SetFloat("Sesduzeyi", 1);
			sesSeviyesi = PlayerPrefs.GetFloat("Sesduzeyi");
		}
		AudioListener.volume = sesSeviyesi; //ses seviyesini en baştan ayarlıyoruz
		
		// Unlocks the cursor so the menu buttons can be clicked.
		Screen.lockCursor = false;
		
		if(PlayerPrefs.HasKey("FareHassasiyeti"))
		{
			hassasiyetSeviyesi = PlayerPrefs.GetFloat("FareHassasiyeti");
		}else{
			PlayerPrefs.SetFloat("FareHassasiyeti", 5);
			hassasiyetSeviyesi = PlayerPrefs.GetFloat("FareHassasiyeti");
		}
		
		
		// The two keys mark the on and off states. Effects are switched on only when neither key
		// exists, as on a first run, so a player who turned them off keeps "EfektlerKapatilsin"
		// and is not reset here.
		if(!PlayerPrefs.HasKey("EfektlerKapatilsin") && !PlayerPrefs.HasKey("EfektlerAktif"))
		{
			PlayerPrefs.SetString("EfektlerAktif","t");
		}
		
		// Called last so the title texture and all labels are set before the first OnGUI.
		DiliGuncelle();
	}
		
	void OnGUI()
	{
		GUI.skin = RPGSkin;
		
		//matris
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 960, (float)Screen.height / 600, 1));	
	
		//animasyon
		if(arkaplanGoster == true)
		{
			// Make the background fade in and out: alpha rises from 0 to 1 over two seconds and
			// falls back over the next two.
			float alfa = Mathf.PingPong(Time.time/2,1);
			GUI.color = new Color(1,1,1,alfa);
			GUI.DrawTexture(new Rect(0,0,960,600), arkaplan);
		}
		
		// Resets the tint so the background fade does not carry into the title and buttons drawn
		// after it.
		GUI.color = Color.white;
		
		//dil menüsü İngilizce
		if(PlayerPrefs.GetInt("DilSecimi") == 0)
		{	
			if(GUI.Button(new Rect(900,10,50,50),string.Empty, englishStyle))
			{
				PlayerPrefs.SetInt("DilSecimi",1);
				DiliGuncelle();
			}
		}
		
		//dil menüsü Türkçe
		if(PlayerPrefs.GetInt("DilSecimi") == 1)
		{
			if(GUI.Button(new Rect(900,10,50,50),string.Empty, turkceStyle))
			{
				PlayerPrefs.SetInt("DilSecimi",0);
				DiliGuncelle();
			}
		}
		
		
		//başlık
		GUI.DrawTexture(new Rect(207,5,522,151),mevcutBaslik);
		
		
		//tam ekran komutu
		// OnGUI runs several times a frame, so the press is taken once, in the repaint.
		if(Input.GetKeyDown(KeyCode.T) && Event.current.type == EventType.Repaint)
		{
			Screen.fullScreen = !Screen.fullScreen;
		}
		
					
		// Every window uses id 0 and the same pencereRect, which is passed in and stored back, so
		// each window opens where the last one was.
		if (anaMenu == true)
		{
			pencereRect = GUI.Window(0,pencereRect,anaMenuPenceresi,string.Empty);
		}
		
		if( ayarlar == true)
		{
			pencereRect=GUI.Window(0,pencereRect,ayarPenceresi,string.Empty);
		}
		
		if (goruntuAyar == true)
		{
			pencereRect = GUI.Window(0,pencereRect,goruntuPencere,string.Empty);
		}
		
		if(sesAyar == true)
		{
			pencereRect = GUI.Window(0,pencereRect,sesPencere,string.Empty);
		}
		
		if(ipuclari == true)
		{
			pencereRect = GUI.Window(0,pencereRect,ipuclariPencere,string.Empty);
		}
		
		if(yukleniyor == true)
		{
			pencereRect = GUI.Window(0,pencereRect,yukleniyorPencere,string.Empty);
		}
		
		if(hassasiyet == true)
		{
			pencereRect = GUI.Window(0,pencereRect,hassasiyetPencere,string.Empty);
		}
		
		
		//Hazırlayan logosu ve butonu
		if(GUI.Button(new Rect(781,473,174,122), "\n \n \n \n \n "+tarafindanHazirlandi, mathfStyle))
		{
			Application.OpenURL("http://www.studio.example/");
		}
		
		if (GUI.Button (new Rect (5, 445, 210,160),string.Empty,firmaStyle)) 
		{
			Application.OpenURL ("http://www.games-portal.example/?utm_source=3dzombicehennemi&utm_medium=oyun&utm_campaign=logo");
		}
	}
	
	/// <summary>
	/// Localized labels for the windows. They stay empty until DiliGuncelle fills them in Awake.
	/// </summary>
	private string baslaYazi = string.Empty;
	private string ayarlarYazi = string.Empty;
	private string ipucYazi = string.Empty;
	private string dahafazlaYazi = string.Empty;
	
	private string goruntuayarYazi = string.Empty;
	private string sesayarYazi = string.Empty;
	private string fareayarYazi = string.Empty;
	private string geriYazi = string.Empty;
	
	private string kotuYazi = string.Empty;
	private string normalYazi = string.Empty;
	private string harikaYazi = string.Empty;
	private string partacYazi = string.Empty;
	private string partkapatYazi = string.Empty;
	
	private string sesseviyesiYazi = string.Empty;
	
	private string yukleniyorYazi = string.Empty;
	private string yuklemetamamlandiYazi = string.Empty;
	private string hassasiyetsevYazi = string.Empty;
	
	void anaMenuPenceresi(int pencereID)
	{
		if(GUI.Button(new Rect(69,90,200,50), new GUIContent(baslaYazi,"1")))
		{
			// Start does not load a scene itself. It opens the loading window, which loads scene 3
			// once streaming allows.
			yukleniyor = true;
			anaMenu = false;
		}
		
		
		
		if(GUI.Button(new Rect(69,150,200,50), new GUIContent(ayarlarYazi,"1")))
		{
			ayarlar = true;
			anaMenu = false;
		}
		
		
		if(GUI.Button(new Rect(69,210,200,50), new GUIContent(ipucYazi,"1")))
		{
			ipuclari = true;
			anaMenu = false;
		}
		
		if(GUI.Button(new Rect(69,270,200,50), new GUIContent(dahafazlaYazi,"1")))
		{
			Application.OpenURL ("http://www.games-portal.example/?utm_source=3dzombicehennemi&utm_medium=oyun&utm_campaign=logo");
		}
		
		// Same hover check as every window. Only one window runs per pass, so that window alone
		// sets butonUzerinde.
		Hover = GUI.tooltip;
		if (Hover != string.Empty) {
			butonUzerinde=true;
		}else{
			butonUzerinde = false;
		}
	}
	
	void ayarPenceresi(int pencereID)
	{
		if(GUI.Button(new Rect(69,90,200,50), new GUIContent(goruntuayarYazi,"1")))
		{
			goruntuAyar = true;
			ayarlar = false;
		}
		
		if(GUI.Button (new Rect (69,150,200,50), new GUIContent(sesayarYazi,"1")))
		{
			sesAyar = true;
			ayarlar = false;
		}
		
		if(GUI.Button (new Rect (69,210,200,50), new GUIContent(fareayarYazi,"1")))
		{
			hassasiyet = true;
			ayarlar = false;
		}
		
		if (GUI.Button (new Rect (69,270,200,50), new GUIContent(geriYazi,"1"))) 
		{
			anaMenu = true;
			ayarlar = false;			
		}
		
		Hover = GUI.tooltip;
		if (Hover != string.Empty) {
			butonUzerinde=true;
		}else{
			butonUzerinde = false;
		}
	}
	
	
	void goruntuPencere(int pencereID)
	{
		if (GUI.Button (new Rect (69,60,200,50), new GUIContent(kotuYazi,"1"))) 
		{
			// The chosen quality level is applied at once and is not written to PlayerPrefs here.
			QualitySettings.SetQualityLevel(1);
		}
		
		if (GUI.Button (new Rect (69,120,200,50), new GUIContent(normalYazi,"1"))) 
		{
			QualitySettings.SetQualityLevel(3);
		}
		
		if (GUI.Button (new Rect (69,180,200,50), new GUIContent(harikaYazi,"1"))) 
		{
			QualitySettings.SetQualityLevel(6);
		}
		
		
		 // The button swaps which key exists. Turning effects off deletes "EfektlerAktif" and sets
		 // "EfektlerKapatilsin", and turning them on does the reverse, so Effects picks up the
		 // change and Awake does not undo an off choice.
		 if(PlayerPrefs.HasKey("EfektlerAktif"))
		{			
			if(GUI.Button(new Rect(69,240,200,50), new GUIContent(partkapatYazi,"1")))
			{	
				PlayerPrefs.DeleteKey("EfektlerAktif");
				PlayerPrefs.SetString("EfektlerKapatilsin","t");
				
			}
		}	
		else 
		{
			if(GUI.Button(new Rect(69,240,200,50), new GUIContent(partacYazi,"1")))
			{	
				PlayerPrefs.DeleteKey("EfektlerKapatilsin");
				PlayerPrefs.SetString("EfektlerAktif","t");
				
			}
		}	
		
		
		if (GUI.Button (new Rect (69,300,200,50), new GUIContent(geriYazi,"1"))) 
		{
			ayarlar = true;
			goruntuAyar = false;
		}
		
		Hover = GUI.tooltip;
		if (Hover != string.Empty) {
			butonUzerinde=true;
		}else{
			butonUzerinde = false;
		}
	}
	
	
	void sesPencere(int pencereID)
	{
		GUI.Label (new Rect (69,90,200,50),sesseviyesiYazi + sesSeviyesi.ToString("0.0"));		
		// The 0 to 1 slider range matches AudioListener.volume. The label shows one decimal, so
		// 0.72 appears as "0.7".
		sesSeviyesi = GUI.HorizontalSlider(new Rect(69, 150,200, 30), sesSeviyesi, 0f, 1);
		AudioListener.volume = sesSeviyesi; //oyunun sesini ayarlar
		
		if(GUI.Button (new Rect (69,200,200,50), new GUIContent(geriYazi,"1")))
		{
			// The volume has applied live while dragging, but it is saved only here, when Back is
			// pressed.
			PlayerPrefs.SetFloat("Sesduzeyi", sesSeviyesi);
			ayarlar = true;
			sesAyar = false;
		}
		
		Hover = GUI.tooltip;
		if (Hover != string.Empty) {
			butonUzerinde=true;
		}else{
			butonUzerinde = false;
		}
	}
	
	private string ipuclariIcerik = string.Empty;
	
	void ipuclariPencere(int pencereID)
	{
		GUI.Label(new Rect(9,40,320,280), ipuclariIcerik, stil);
		
		if(GUI.Button (new Rect (69,330,200,50), new GUIContent(geriYazi,"1")))
		{
			anaMenu = true;
			ipuclari = false;
		}
		
		Hover = GUI.tooltip;
		if (Hover != string.Empty) {
			butonUzerinde=true;
		}else{
			butonUzerinde = false;
		}
	}
	
	void yukleniyorPencere(int pencereID)
	{
		
		if (GUI.Button (new Rect (64, 40, 210,160),string.Empty,firmaStyle)) 
		{
			Application.OpenURL ("http://www.games-portal.example/?utm_source=3dzombicehennemi&utm_medium=oyun&utm_campaign=logo");
		}
		
		float durum = 0;
		// If scene 3 can be loaded from the stream, the window shows the completion text and loads
		// it. Otherwise it shows the percentage and the bar.
		if(Application.CanStreamedLevelBeLoaded(3))//sahneyi daha önceden yüklemiş mi
		{
			if(Application.GetStreamProgressForLevel(3) == 3)//sahneyi daha önceden tamamen yüklemiş mi
			{
				GUI.Label(new Rect(4,200,330,50), yuklemetamamlandiYazi);				
				Application.LoadLevel(2);
			}
		GUI.Label(new Rect(4,200,330,50), yuklemetamamlandiYazi);
		Application.LoadLevel(3);
		
		}else{//can stream level dışında bir durum söz konusu bir şey yüklenmemiş
			
		// Progress from 0 to 1 becomes a percent. The fill width is percent times 2.98, so 50%
		// gives 149 pixels and 100% gives 298, starting at x 19 in the 338-wide window.
		durum = Application.GetStreamProgressForLevel(3)*100;  
		GUI.Label(new Rect(4,200,330,50), yukleniyorYazi + durum.ToString("0.0"));
		GUI.Label(new Rect(0, 280, 338, 30), loadingBack, stil);
		GUI.DrawTexture(new Rect(19,280,durum*2.98f,30), loadingFill);
		
		}
	}
	
	void hassasiyetPencere(int pencereID)
	{
		GUI.Label(new Rect(69,90,200,50), hassasiyetsevYazi + hassasiyetSeviyesi.ToString("0"));
		// The label rounds to a whole number, so 7.6 shows as "8".
		hassasiyetSeviyesi = GUI.HorizontalSlider(new Rect(69,150,200,30), hassasiyetSeviyesi, 0, 15);
		// Saved on every pass while the window is open, so the value is stored even if Back is
		// never pressed.
		PlayerPrefs.SetFloat("FareHassasiyeti", hassasiyetSeviyesi);
		
		if (GUI.Button (new Rect (69,200,200,50), new GUIContent(geriYazi,"1"))) 
		{
			PlayerPrefs.SetFloat("FareHassasiyeti", hassasiyetSeviyesi);
			hassasiyet = false;
			ayarlar = true;
		}
		
		Hover = GUI.tooltip;
		if (Hover != string.Empty) {
			butonUzerinde=true;
		}else{
			butonUzerinde = false;
		}
	}
	
	void Update()
	{
		// sesCaliyor stays true until butonUzerinde goes false, so each hover plays the clip once.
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
	
	void DiliGuncelle()
	{
		//hazırlayan
		if(PlayerPrefs.GetInt("DilSecimi") == 0)
		{
			tarafindanHazirlandi = "tarafından hazırlanmıştır";
			
			//anamenü
			baslaYazi = "Başla";
			ayarlarYazi = "Ayarlar";
			ipucYazi = "İpuçları";
			dahafazlaYazi = "Daha Fazla Oyun!";
			
			goruntuayarYazi = "Görüntü Ayarları";
			sesayarYazi = "Ses Ayarları";
			fareayarYazi = "Fare Hassasiyeti";
			geriYazi = "Geri";
			
			kotuYazi = "Kötü";
			normalYazi = "Normal";
			harikaYazi = "Harika";
			partacYazi = "Part. efektl. aç";
			partkapatYazi = "Part. efektl. kapat";
			
			sesseviyesiYazi = "Ses seviyesi: ";
			
			yukleniyorYazi = "Yükleniyor... %";
			yuklemetamamlandiYazi = "Yükleme tamamlandı!";
			
			hassasiyetsevYazi = "Hassasiyet seviyesi: ";
			
			//ipucu
			ipuclariIcerik = 
				" \t F tuşu ile etrafınızdaki kutu, kapı gibi objelerle etkileşebilirsiniz. Kutuların içinde sizi sağlık iksirleri bekliyor! \n " +
					"\t P tuşu ile oyunu durdurabilirsiniz. \n " +
					"\t T tuşu ile tam ekrana geçebilir, tam ekrandan çıkabilirsiniz. \n " +
					"\t Etraftaki zombileri alt ederek, çıkış kapısının anahtarını bulup, mahzenden kaçmalısınız. Bol şans!\n " +
					"\t Not: Balta en güçlü silahtır.";
					
			mevcutBaslik = baslik;
		}
		
		//hazırlayan
		if(PlayerPrefs.GetInt("DilSecimi") == 1)
		{
			tarafindanHazirlandi = "developed by";
			
			//anamenü
			baslaYazi = "Start";
			ayarlarYazi = "Settings";
			ipucYazi = "Hints";
			dahafazlaYazi = "More Games!";
			
			goruntuayarYazi = "Visual";
			sesayarYazi = "Audio";
			fareayarYazi = "Mouse Sensitivity";
			geriYazi = "Back";
			
			kotuYazi = "Fastest";
			normalYazi = "Simple";
			harikaYazi = "Fantastic";
			partacYazi = "Open the part. effects";
			partkapatYazi = "Close the part. effects";
			
			sesseviyesiYazi = "Audio level: ";
			
			yukleniyorYazi = "Loading... %";
			yuklemetamamlandiYazi = "Loading 100% Complete!";
			
			hassasiyetsevYazi = "Sensitivity level: ";
			
			//ipucu
			ipuclariIcerik = " \t Press F for interaction with doors,boxes etc. Boxes have health potion for you! \n " +
				"\t Press P for pause game. \n " +
				"\t Press T for fullscreen. \n " +
				"\t You should find exit door's key but don't forget the ZOMBIES... Good Luck!\n " +
				"\t PS: Axe is most powerful weapon in this game.";
			
			mevcutBaslik = baslik_uk;
		}
	}
}
