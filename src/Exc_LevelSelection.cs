/*
 * Drives a level-select screen: on start it alternates between a Unity ad and an AdMob
 * interstitial on each visit, enables buttons up to the saved unlock count, and loads scenes by
 * build index when buttons are pressed. Two page objects are toggled so that only one shows at a
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
public class Exc_LevelSelection : MonoBehaviour {
	public GameObject Levelpage1;
	public GameObject Levelpage2;
	public int  totalLevels;
	private int unlockedLevels=0;
	public GameObject loading;
	public Sprite newImage;
	public Button[] levels;


	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("Level",1);
		Advertisement.Initialize (AdsTest.UnityAdsId, false);
		// The stored flag flips between 0 and 1 each time Start runs, so the two ad types
		// alternate across visits.
		if(PlayerPrefs.GetInt("LevelFlaggg")==0){StartCoroutine(ShowUnityAdWhenReady());PlayerPrefs.SetInt("LevelFlaggg",1);}
		else{AdsTest._ShowAdmobIntertitial();PlayerPrefs.SetInt("LevelFlaggg",0);}
		if (PlayerPrefs.GetInt ("unlockedLevels") <= totalLevels) {
			unlockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		} else {
			unlockedLevels = totalLevels;
		}

		Debug.Log (unlockedLevels);
		for (int i = 0; i < levels.Length; i++) {
			// Indexes 0 through unlockedLevels inclusive are enabled, so with 2 unlocked, three
			// buttons open.
			if (i <= unlockedLevels) {
				levels [i].GetComponent<Image> ().sprite = newImage;
				levels [i].GetComponent<Button> ().enabled = true;
			}
		}
	

	}
	
	// Update is called once per frame
	void Update () {

	}
	public void OpenLevel(int a)
	{
		loading.SetActive (true);
		Application.LoadLevel (a);
	}
	public void ButtonBack()
	{
		loading.SetActive (true);
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void RightButton(){
		Levelpage2.SetActive (true);
		Levelpage1.SetActive (false);
	}

	public void LeftButton(){
		Levelpage1.SetActive (true);
		Levelpage2.SetActive (false);
	}
	IEnumerator ShowUnityAdWhenReady() {
		while(!Advertisement.isReady() )
		{
			yield return null;
		}

		Advertisement.Show();
	}
}
