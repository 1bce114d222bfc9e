using UnityEngine;

/// <summary>
/// Exit-door hint. While the player is inside the trigger and has no key, a message is faded in.
/// </summary>
public class CikisKapi : MonoBehaviour {
	
	public GameObject deaktif;
	public GameObject aktif;
	[HideInInspector]public bool anahtarAlindi;
	private bool geldi;
	private float girisZamani;
	
	public GUIStyle stil;
	private string yazi = string.Empty;
	
	void Start()
	{
		// The door starts in its closed form and the open form is hidden.
		deaktif.SetActive(true);
		aktif.SetActive(false);
		
		DiliGuncelle();
	}
	
	void OnTriggerStay(Collider temas)
	{
		if(temas.gameObject.tag=="Player")
		{
			// OnTriggerStay sets the flag every physics step while the player is inside, and
			// OnTriggerExit clears it. The first step notes when the player came in.
			if(!geldi)
			{
				girisZamani = Time.time;
			}
			geldi = true;
		}
	}
	
	void OnTriggerExit(Collider temas)
	{
		if(temas.gameObject.tag=="Player")
		{
			geldi = false;
		}
	}
	
	void OnGUI()
	{
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 960, (float)Screen.height / 600, 1)); 
		
		if(geldi)
		{
			if(anahtarAlindi==false){
				// Alpha is 0.125 per second since the player came in, so the text is fully opaque
				// from 8 seconds on.
				GUI.color = new Color(1,1,1,.25f*((Time.time-girisZamani)/2));
				GUI.Label(new Rect(0,280,960,40),yazi, stil);
			}
		}
	}
	
	void DiliGuncelle()
	{
		if(PlayerPrefs.GetInt("DilSecimi") == 0)
		{
			//kapı
			yazi = "Çıkış kapısını buldun ancak açmak için anahtarı da bulmalısın.";
		}
		
		if(PlayerPrefs.GetInt("DilSecimi") == 1)
		{
			//kapı
			yazi = "You found the exit but you should need a key for open the door.";
		}
	}
}
