using UnityEngine;

public class MainMenuScript : MonoBehaviour {
    public GameObject[] hideAll;
    public GameObject exitDia;
    bool isExitCalled;

    // Use this for initialization
    void Awake()
    {
        AdsTest.InitializAds();
    }

    void Start () 
    {
		//advert managment
		AdsTest._LoadChartboostGameOver();						//Load chartboost ad
		UnityEngine.Advertisements.Advertisement.Initialize (AdsTest.UnityAdsId);	//Load unity ad		
		
		//switch bettween leadbolt and admob ads
		if (PlayerPrefs.GetInt ("LevelFlag") == 0) {
				AdsTest._ShowLeadboltIntertestial ();	//show leadbolt ad
				PlayerPrefs.SetInt ("LevelFlag", 1);
			} else {
				AdsTest._ShowAdmobIntertitial ();		//show admob ad
				PlayerPrefs.SetInt ("LevelFlag", 0);
			}
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	//keep device from going to sleep
		isExitCalled = false;								//initial flag
		if (PlayerPrefs.GetInt("RateUs") == 1) {PlayerPrefs.SetInt("RateUs", 0);}
	}		
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))	//handle back button pressed
            ButtonExit();							//show exit dialog box
	}
	
	public void ButtonPlay(){
		Application.LoadLevel(1);				//play the game
	}
	
	public void ButtonMore(){
		AdsTest.MoreApps();						//show chartboost more apps ads
	}
	
	public void ButtonYes(){
		Application.Quit();						//if yes is pressed, exit the app
	}
	
	public void ButtonNo(){
		isExitCalled=false;						//else reset values and remove dialog
		exitDia.SetActive(false);
		foreach (GameObject g in hideAll) {
						g.SetActive(true);
				}
	}
	
	public void ButtonExit(){		
		if (isExitCalled == false) {			//handle multiple calls to function
						AdsTest._ShowChartboostIntertitial ();	//stop the same ads from being shown repeatedly
						isExitCalled = true;					//show chartboost ad
						exitDia.SetActive(true);				//show dialog box asking if user wants to 
						foreach (GameObject g in hideAll) {		//exit the game.
								g.SetActive (false);
						}
				} 
	}
}
