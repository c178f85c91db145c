/*
 * Picks a graphics quality tier from system RAM plus video memory on the first launch and stores
 * it in PlayerPrefs with the other first-run defaults. The saved tier is then applied on every
 * start, and other scripts read "Quality" back from PlayerPrefs.
 */
using UnityEngine;

public class Quality : MonoBehaviour {
    float Value;
	void Start () 
   {
   Time.timeScale=1f;
   Value= SystemInfo.systemMemorySize+ SystemInfo.graphicsMemorySize; // RAM indeki hafıza+ Ekran Kart'ındaki hafıza
     // Writes the tier and the defaults below only on first launch. Every launch then applies
     // the saved Quality.
     if(!PlayerPrefs.HasKey("Quality"))
     {
      // Both sizes are in megabytes. For example, 3000 MB RAM plus 1024 MB video gives 4024 and
      // tier 3. A total of 1500 gets tier 1 only with more than two processor cores, otherwise
      // tier 0.
      if(Value>4000f)
     {
      PlayerPrefs.SetInt("Quality",3); 
      // QualityMax keeps the detected ceiling next to the current choice.
      PlayerPrefs.SetInt("QualityMax",3);
      QualitySettings.SetQualityLevel(3);
       
     }
     else if(Value>3000)
     {
      PlayerPrefs.SetInt("Quality",2); 
      PlayerPrefs.SetInt("QualityMax",2);
      QualitySettings.SetQualityLevel(2);
      
     }
     else if(Value>2000)
     {
      PlayerPrefs.SetInt("Quality",1); 
      PlayerPrefs.SetInt("QualityMax",1);
      QualitySettings.SetQualityLevel(1);
      
     }
     else if(Value>1000f && SystemInfo.processorCount>2)
         
     {
      PlayerPrefs.SetInt("Quality",1); 
      PlayerPrefs.SetInt("QualityMax",1);
      QualitySettings.SetQualityLevel(1);
      
     }
     else
     {
     PlayerPrefs.SetInt("Quality",0); 
     PlayerPrefs.SetInt("QualityMax",0);
     QualitySettings.SetQualityLevel(0);
     
     }
  
   print(QualitySettings.GetQualityLevel());
   PlayerPrefs.SetInt("Audio",1);
   PlayerPrefs.SetInt("Vibration",1);
   PlayerPrefs.SetFloat("Sensitivity",2f);
   PlayerPrefs.SetInt("SteerMethod",1);
   // LastShow is reset only if the first launch runs within ten seconds of startup.
   if(Time.time<10f)
  { PlayerPrefs.SetFloat("LastShow" , 0f); }
     }
   // This sits outside the first-run block, so a saved Quality, including one changed later, is
   // used on every launch.
   QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"));
	}
	
	
}
