/*
 * Sets up a level by activating one child of States and the matching child of vehicles. GameMode 0
 * picks them by the saved LevelState, and GameMode 1 uses FreeCarNo with every state child off.
 * The chosen vehicle is then detached from its parent. PauseResumeMenu reads CurrentState and
 * MaxState here to choose where NextLevel goes.
 */
using UnityEngine;

public class SelectStateAndCar : MonoBehaviour {
public Transform States;
public Transform vehicles;
public int  MaxState;
public int  CurrentState;
public bool ManuelState;
	void Start()
	{
	QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"));
	// ManuelState is forced false, so a saved LevelState always replaces the CurrentState set in
	// the Inspector.
	ManuelState=false;
	if(ManuelState==false&&PlayerPrefs.HasKey("LevelState"))
	CurrentState=PlayerPrefs.GetInt("LevelState");
	if(!States)
	Debug.LogError("State'i seçmedin");
	if(!vehicles)
	Debug.LogError("Vehicles'i seçmedin");
	
	
	if(PlayerPrefs.GetInt("GameMode")==0) // Walkthrough
	{
	if(States&&vehicles)
	{
	// The loop counts States children but also indexes vehicles with the same i, so vehicles needs
	// at least as many children.
	for(int i=0;i<States.childCount;i++)
	{
	 if(i==CurrentState)
	 {
	 States.GetChild(CurrentState).gameObject.SetActive(true);
	 vehicles.GetChild(CurrentState).gameObject.SetActive(true);
	 }
	 else 
	 {
	 States.GetChild(i).gameObject.SetActive(false);
	 vehicles.GetChild(i).gameObject.SetActive(false);
	 
	 }
 	}
	// Detaching takes the chosen vehicle out of vehicles, so the children after it shift down one
	// index.
	vehicles.GetChild(CurrentState).transform.parent=null; 
	}
	
	} 
	else if(PlayerPrefs.GetInt("GameMode")==1) // Free Ride
	{
	if(States&&vehicles)
	{
	 for(int i=0;i<States.childCount;i++)
	{
	 if(i==PlayerPrefs.GetInt("FreeCarNo"))
	 {
	 States.GetChild(PlayerPrefs.GetInt("FreeCarNo")).gameObject.SetActive(false);
	 vehicles.GetChild(PlayerPrefs.GetInt("FreeCarNo")).gameObject.SetActive(true);
	 }
	 else 
	 {
	 States.GetChild(i).gameObject.SetActive(false);
	 vehicles.GetChild(i).gameObject.SetActive(false);
	 }
 	}
	vehicles.GetChild(PlayerPrefs.GetInt("FreeCarNo")).transform.parent=null; 
	}
	}
	
	}
	void Update () {
	
	}
}
