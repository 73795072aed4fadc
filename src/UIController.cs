/*
 * Runs the in-level screens: the level opens frozen with the map canvas hidden until OK is
 * pressed, and LevelComplete, LevelFail and LevelPause each show their panel, hide the map, set
 * timeScale to 0 and log an event using the stored LevelNo. Resume and OK undo the freeze, while
 * Next, Restart and Menu load scenes by build index. A stored ShowAds of 0, which is also the
 * default when none is stored, lets the banner and interstitial calls run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class UIController : MonoBehaviour {

	public GameObject BikeStuff;
	public GameObject CompletePanel;
	public GameObject FailPanel; 
	public GameObject PausePanel;
	public GameObject BriefPanel;

	/// <summary>
	/// 0 while on foot and 1 while on the bike; ChangeState flips it together with the two object
	/// groups.
	/// </summary>
	int StateChange=0;
	public GameObject BikeComplete;

	public GameObject PlayerStuff;
	public GameObject Maps;
	void Start () {
		Maps.GetComponent<Canvas>().enabled = false;
		// Time stays stopped until OK closes the brief panel.
		Time.timeScale = 0;

		if(PlayerPrefs.GetInt("ShowAds",0)==0){
			ConsoliAds.Instance.HideBanner ();
		}
		FirebaseAnalytics.LogEvent ("LevelProgression" , "Started" , "Level " + PlayerPrefs.GetInt ("LevelNo").ToString());


	}
	public void ChangeState() {
		if (StateChange==0) {
			StateChange = 1;
			PlayerStuff.SetActive (false);
			BikeStuff.SetActive (true);
		} else {
			StateChange = 0;
			PlayerStuff.SetActive (true);
			BikeStuff.SetActive (false);
		}
	}

	void Updatelevel(){
		int levelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked" , 0);

		// Raises the count only when the current level is past it, the newest open one. With 3 stored,
		// finishing level 4 stores 4 and finishing level 3 keeps 3.
		if( PlayerPrefs.GetInt("LevelNo") > levelsUnlocked){
			PlayerPrefs.SetInt("LevelsUnlocked" , levelsUnlocked+1);
		}
		PlayerPrefs.Save ();
	}

	public	void LevelComplete() {
		// Picks the bike win panel whenever the bike group is active at the moment of completion.
		if(BikeStuff.activeSelf)
			BikeComplete.SetActive (true);
		else
			CompletePanel.SetActive (true);
		Updatelevel ();
		Maps.GetComponent<Canvas>().enabled = false;
		if(PlayerPrefs.GetInt("ShowAds",0)==0){
			ConsoliAds.Instance.ShowInterstitial(4);
		}
		Time.timeScale = 0;
		FirebaseAnalytics.LogEvent ("LevelProgression" , "Completed" , "Level " + PlayerPrefs.GetInt ("LevelNo").ToString());

	}

	public	void LevelFail() {
		FailPanel.SetActive (true);
		Maps.GetComponent<Canvas>().enabled = false;
		if(PlayerPrefs.GetInt("ShowAds",0)==0){
			ConsoliAds.Instance.ShowInterstitial(5);
		}
		Time.timeScale = 0;
		FirebaseAnalytics.LogEvent ("LevelProgression" , "Failed" , "Level " + PlayerPrefs.GetInt ("LevelNo").ToString());
	}
	public void LevelPause() {
		PausePanel.SetActive (true);
		Maps.GetComponent<Canvas>().enabled = false;
		if(PlayerPrefs.GetInt("ShowAds",0)==0){
			ConsoliAds.Instance.ShowInterstitial(3);
		}
		Time.timeScale = 0;
		FirebaseAnalytics.LogEvent ("LevelDesignEvents" , "Level " + PlayerPrefs.GetInt ("LevelNo").ToString() , " : PauseClicked");
	}

	public void Next(){
		// Scene 1 is loaded for every next level, whatever the current one is.
		Application.LoadLevel (1);
	}
	public void Restart() {
		// Reloads the current scene, whose Start then freezes time again.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void Resume() {
		Maps.GetComponent<Canvas>().enabled = true;
		PausePanel.SetActive (false);
		Time.timeScale = 1;
	}
	public void Menu(){
		Application.LoadLevel(0);
	}
	public void OK(){
		BriefPanel.SetActive (false);
		Maps.GetComponent<Canvas>().enabled = true;
		Time.timeScale = 1;
	}
}
