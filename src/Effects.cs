/*
 * Shows Part only while the "EfektlerAktif" key exists. LateUpdate checks the key again every
 * frame, so a change to it takes effect without reloading the scene.
 */
using UnityEngine;

public class Effects : MonoBehaviour
{

    public GameObject Part;
     
    
    void Awake()
    {
        
        if(PlayerPrefs.HasKey("EfektlerAktif"))
        {
            Part.SetActive(true);
        }
        else
         {
            Part.SetActive(false);
         }
    }

    void LateUpdate()
    {

        if(PlayerPrefs.HasKey("EfektlerAktif"))
        {
            Part.SetActive(true);
        }
        else
        {
           Part.SetActive(false);
        }
    }
}
