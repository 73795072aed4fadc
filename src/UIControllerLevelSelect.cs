/*
 * Shows the level grid and starts levels: Lock reads the stored unlock count and hides the objects
 * at indexes up to it, and LevelSelect stores the chosen LevelNo, then loads a scene for levels
 * below 3 or opens the rewarded panel otherwise. From that panel, AferReward loads a scene for the
 * stored level and RewardComplete raises the unlock count.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
using UnityEngine.Advertisements;

public class UIControllerLevelSelect : MonoBehaviour {

	public GameObject MMP;
	public GameObject LSP;
	public GameObject Loading;
	public GameObject OptionPanel;
	public GameObject Enviroment;
	public GameObject Rewarded;


	public GameObject[] allLevels;
	public int LevelsUnlocked = 0;

	void Start () {
		Time.timeScale = 1;
		Lock ();
	}


	public void LevelSelect(int levelNo){


		if(PlayerPrefs.GetInt("ShowAds",0)==0){
			ConsoliAds.Instance.HideBanner ();
		}
		PlayerPrefs.SetInt ("LevelNo" , levelNo);

		// Levels 1 and 2 load directly; level 3 and up go through the rewarded panel instead.
		if (levelNo < 3) {
			Loading.SetActive (true);
			OptionPanel.SetActive (false);
			Enviroment.SetActive (false);
			if (levelNo == 1) {
				Application.LoadLevelAsync (1);

			} else if (levelNo > 1 && levelNo < 6) {
				Application.LoadLevelAsync (3);
			} else {
				Application.LoadLevelAsync(4);
			}
			if(PlayerPrefs.GetInt("ShowAds",0)==0){
				ConsoliAds.Instance.ShowInterstitial(2);
			}

		}
		else{
			Rewarded.SetActive (true);
		}
	}
	/// <summary>
	/// With a stored count of 2, objects 0 to 2 are hidden and objects 3 onward are shown.
	/// </summary>
	void Lock(){

		LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked" , 0);
		for(int i = 0 ; i < allLevels.Length  ; i++){

			if(i <= LevelsUnlocked){
				allLevels[i].SetActive(false);
				
			}
			else{
				allLevels[i].SetActive(true);
			}
		}
	}
	public void WatchRewarded(){
		ConsoliAds.Instance.ShowRewardedVideo (6);
	}
	public void Close(){
		Rewarded.SetActive (false);
	}
	public void AferReward(){
		int levelNo = PlayerPrefs.GetInt ("LevelNo");
		Loading.SetActive (true);
		OptionPanel.SetActive (false);
		Enviroment.SetActive (false);

		if (levelNo > 1 && levelNo < 6) {
			Application.LoadLevelAsync (3);
		} else {
			Application.LoadLevelAsync(4);
		}
	}
	public void BackButton(){
		MMP.SetActive (true);
		LSP.SetActive (false);

	}
	public void RewardComplete(){
		// Adds one to the stored count only while the cached count is below the array length, then
		// reads it back and redraws the grid.
		if(LevelsUnlocked < allLevels.Length){
			Debug.Log ("RewardComplete"+PlayerPrefs.GetInt ("LevelsUnlocked",0));
			PlayerPrefs.SetInt("LevelsUnlocked" , PlayerPrefs.GetInt("LevelsUnlocked" , 0)+1);
			Debug.Log ("afterRewardComplete"+PlayerPrefs.GetInt ("LevelsUnlocked",1));
			LevelsUnlocked = PlayerPrefs.GetInt ("LevelsUnlocked", 1);
			Debug.Log (LevelsUnlocked);
			Lock ();
			FirebaseAnalytics.LogEvent ("ShowReward" , "RewardGive" , "RewardComplete");
		}

	}
	public void UnlockedAllLevels(){
		// Storing the array length makes Lock hide every entry as well, matching the loop below.
		PlayerPrefs.SetInt ("LevelsUnlocked", allLevels.Length);
		LevelsUnlocked = allLevels.Length;
		for(int i = 0 ; i < allLevels.Length  ; i++){
			allLevels[i].SetActive(false);
		}
	}
}
