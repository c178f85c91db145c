/*
 * Runs the in-level pause overlay and the end-of-level flow on the game canvas. Each frame, Update
 * reads the pause, GameFinished and GameFailed flags, which other scripts set. It eases time scale
 * and the two UI panels toward their targets and shows one child of Elementals as the result
 * panel. The navigation handlers write the scene index to load to the "LoadLevel" pref and then
 * send "Show" to the GameCanvas object. FinishedLevel keeps the best progress reached as one
 * packed number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;

public class PauseResumeMenu : MonoBehaviour
{
	public bool pause=false;
	public Transform InGame;
	public Transform PauseMenu;
	public bool GameFinished;
	public bool GameFailed;
	float TimeScaler;
	public Transform Elementals;
	public CanvasScaler myScale;
	public bool Tutorial;
	void Start()
	{
		// A height/width ratio above 0.5, e.g. 1080/1920 = 0.5625, scales by width alone against
		// 1520. Wider screens, e.g. 900/2000 = 0.45, also subtract the 0.05 shortfall, giving
		// 1.316 - 0.05 = 1.266.
		if((Screen.height*1.0f / Screen.width)>0.5f)
		 myScale.scaleFactor=Screen.width/1520f;
		else
		  myScale.scaleFactor=Screen.width/1520f-(0.5f-Screen.height*1f / Screen.width);
	  
	}
	bool Saver;
	void Update () 
	{
		// Ties the physics step to the time scale, so physics still steps about 50 times per real
		// second while time slows.
		Time.fixedDeltaTime=0.02f*Time.timeScale;
		if(InGame)
		{
		 if(pause)
		 { 
		 // TimeScaler holds the frame delta from the last unpaused frame, because Time.deltaTime
		 // shrinks as timeScale falls. At 60 fps it is about 0.0167, so time scale moves about 8%
		 // of the way to zero each frame and the panels move 0.167 units toward their targets.
		 Time.timeScale=Mathf.Lerp(Time.timeScale,0,TimeScaler*5);
		 InGame.localScale=Vector3.MoveTowards(InGame.localScale,new Vector3(4f,4f,4f),TimeScaler*10f);
		 PauseMenu.localScale=Vector3.MoveTowards(PauseMenu.localScale,new Vector3(1f,1f,1f),TimeScaler*10f);
			
		 }
		 else
		 {
		 // Unpausing snaps the panels and time scale back at once instead of animating them.
		 InGame.localScale=new Vector3(1,1,1);
		 PauseMenu.localScale=new Vector3(0f,0f,0f); 
		 Time.timeScale=1f;
		 Time.fixedDeltaTime=0.02f*Time.timeScale;
		 TimeScaler=Time.deltaTime;
		 }
		 // Neither flag is cleared here, so once set it keeps forcing pause every frame.
		 if(GameFinished)
		 {
		  // Saver makes FinishedLevel run once, although this branch repeats every frame.
		  if(!Saver)
		  {
		  Saver=true;
		  FinishedLevel();
		  }
		  pause=true;
		 // Child 1 of Elementals is the finished panel and child 0 the failed panel, and child 2
		 // is hidden in both cases. If both flags are set, the failed branch runs second and wins.
		 Elementals.GetChild(2).gameObject.SetActive(false);
		 Elementals.GetChild(0).gameObject.SetActive(false);
		 Elementals.GetChild(1).gameObject.SetActive(true);
		 }
		 if(GameFailed)
		 {
		  pause=true;
		 Elementals.GetChild(2).gameObject.SetActive(false);
		 Elementals.GetChild(1).gameObject.SetActive(false);
		 Elementals.GetChild(0).gameObject.SetActive(true);
		
		 }
	
		 
		}
	}
	void UnPauser()
	{
	// An Appodeal interstitial is shown only when going from running to paused.
	if(pause==false)
	Appodeal.show(Appodeal.INTERSTITIAL);
	pause=!pause;
	}
	void Restart()
	{
		// Application.loadedLevel is the current scene's build index, so the current scene is
		// stored as the one to load before GameCanvas gets "Show".
		PlayerPrefs.SetInt("LoadLevel" , Application.loadedLevel);
		GameObject.Find("GameCanvas").SendMessage("Show");
	
	}
	
	void FinishedLevel()
	{
		// Progress is packed as LoadLevel*10+LevelState, e.g. scene 3 at state 2 gives 32, and the
		// stored value only ever rises.
		if(PlayerPrefs.GetInt("LastFinished")<PlayerPrefs.GetInt("LoadLevel")*10+ PlayerPrefs.GetInt("LevelState"))
		PlayerPrefs.SetInt("LastFinished",PlayerPrefs.GetInt("LoadLevel")*10+ PlayerPrefs.GetInt("LevelState"));
	}
	
	void NextLevel()
	{ 
	if(Tutorial==false)
	{
	// Within the scene's states, this bumps LevelState and keeps the same scene. After the last
	// state it stores the series as finished, sets ElementNo to the scene index minus one, and
	// goes to scene 0.
	if(GetComponent<SelectStateAndCar>().CurrentState < GetComponent<SelectStateAndCar>().MaxState)
    {
    PlayerPrefs.SetInt("LevelState" , PlayerPrefs.GetInt("LevelState")+1 );
	PlayerPrefs.SetInt("LoadLevel" , Application.loadedLevel );
	}
	else
	{
	 PlayerPrefs.SetInt("ElementNo" , Application.loadedLevel - 1);
	 PlayerPrefs.SetInt("FinishedSerie" , Application.loadedLevel);
	 PlayerPrefs.SetInt("LoadLevel" , 0);
	}
	}
	else
	{
	 // The tutorial always continues to scene 2 at state 0.
	 PlayerPrefs.SetInt("LoadLevel" , 2);
	 PlayerPrefs.SetInt("LevelState" , 0);
	}
	GameObject.Find("GameCanvas").SendMessage("Show");
	}
	public void MainMenu()
	{
		PlayerPrefs.SetInt("LoadLevel" , 0);
		GameObject.Find("GameCanvas").SendMessage("Show");
	
	}
	 void OptionsOnOff()
	{
	
	if(GameObject.Find("OptionsMenu").transform.GetChild(0).gameObject.activeInHierarchy)
	GameObject.Find("OptionsMenu").transform.GetChild(0).gameObject.SetActive(false);
	else
   {
  GameObject.Find("OptionsMenu").transform.GetChild(0).gameObject.SetActive(true);
  // Opening the options moves OptionsMenu to the second-to-last sibling slot, so it draws above
  // every sibling except the last.
  GameObject.Find("OptionsMenu").transform.SetSiblingIndex(GameObject.Find("OptionsMenu").transform.parent.childCount-2);
   }
	
	}
	
}
