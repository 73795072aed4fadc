/*
 * Handles the main menu: StartGame hides the menu behind a loading screen, may show an
 * interstitial, and after five seconds swaps in the level-select panel, while Rate and More open
 * store pages; each button logs an event naming the active scene index.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using Firebase.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class UIControllerMenu : MonoBehaviour {

	public GameObject Loading;
	public GameObject OptionPanel;
	public GameObject Enviroment;
	public GameObject MMPanel;
	public GameObject LSPanel;

	void Start () {

		Time.timeScale = 1;

	}

	public void StartGame(){
		// Started by name, so the string must match the coroutine method exactly.
		StartCoroutine ("waitForStart");
		FirebaseAnalytics.LogEvent ("MainMenuDesignEvents" , "Level"+SceneManager.GetActiveScene().buildIndex.ToString() , ": PlayClicked");
	}

	IEnumerator waitForStart() {
		Loading.SetActive (true);
		OptionPanel.SetActive (false);
		Enviroment.SetActive (false);
		MMPanel.SetActive (false);
		if(PlayerPrefs.GetInt("ShowAds",0)==0){
			ConsoliAds.Instance.ShowInterstitial (1);
		}
		// WaitForSeconds follows scaled time, which Start set to 1 so that this wait runs.
		yield return new WaitForSeconds (5f);
		LSPanel.SetActive (true);
		Enviroment.SetActive (true);
		Loading.SetActive (false);
	}

		public void Rate() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rescuegame");
			FirebaseAnalytics.LogEvent ("MainMenuDesignEvents" , "Level"+SceneManager.GetActiveScene().buildIndex.ToString() , ": RateUsClicked");
		}
	public void More(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		FirebaseAnalytics.LogEvent ("MainMenuDesignEvents" , "Level"+SceneManager.GetActiveScene().buildIndex.ToString() , ": MoreAppsClicked");
	}
}
