/*
 * Runs one level's timer, HUD and end dialogs. The objective panel waits for BtnOk to start play,
 * Update counts gametime down and calls Dia_Failed when it runs out, and other scripts call
 * Dia_Success or Dia_Failed. The static flags isGameStart, isGameOver and isGamePuased gate every
 * dialog, and Time.timeScale 0 freezes play until a button sets it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScript : MonoBehaviour {



	private int score;
	private int gameTime;
	public float gametime=20;
	public Text timeText;
	public Text ScoreText;
	public Text mainTimeText;
	public Text timeText2;


	public GameObject objective;
	public Text levelName;

	public GameObject dia_pause;
	public GameObject dia_success;
	public GameObject dia_failed;
	public GameObject loading;

	public GameObject timebar;
	public GameObject btn_pause;
	public GameObject[] hideAll;

	public static bool isGameStart;
	public static bool isGameOver;
	public static bool isGamePuased;

	public bool checktotalscore;

	public int xTruck;
	public GameObject[] activeVehicle;

	void Awake()
	{
		
		
		AdsTest.InitializAds ();
		
	}

	void Start () 
	{
		AdsTest._LoadChartboostGameOver();

		// Time.timeScale is global and may still be 0 from the previous level's dialog, so it is
		// reset along with the static flags.
		Time.timeScale = 1;
		isGamePuased = false ;
		isGameOver = false;
		isGameStart = false;
		objective.SetActive (true);
		checktotalscore = false;


		// Hides every vehicle except the one at the SelectedTruck index; if that index is out of
		// range, all of them are hidden.
		for(int i=0 ; i< activeVehicle.Length ; i++)
		{
			if(i!=PlayerPrefs.GetInt("SelectedTruck"))
			{

				activeVehicle[i].SetActive(false);
			}

		}
		
		levelName.text = Application.loadedLevelName;
	}
	
	void Update () 
	{

		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Dia_Paused ();
			
		}
		mainTimeText.text = gameTime.ToString ();
		timeText.text = gameTime.ToString ();
		ScoreText.text = score.ToString ();
		timeText2.text = gameTime.ToString ();
		// gameTime is refreshed after the texts are written, so the display shows the previous
		// frame's whole seconds.
		gameTime = (int)gametime;
		


		if (!isGamePuased && !isGameOver && isGameStart) 
		{
			// Starting from 20, about 20 seconds of unpaused play push gametime below zero;
			// Dia_Failed then sets isGameOver, so this branch stops running.
			if (gametime >= 0)
				gametime -= Time.deltaTime;
			else
				Dia_Failed ();

		}
		
	}


	public void Dia_Success()
	{
		AdsTest._ShowAdmobIntertitial ();

		// Stores the scene index minus two and only ever raises it: finishing scene 5 stores 3
		// unless 3 or more is already saved.
		if (PlayerPrefs.GetInt ("unlockedLevels") < Application.loadedLevel - 2) 
		{
						PlayerPrefs.SetInt ("unlockedLevels", Application.loadedLevel - 2);
		}

		// Setting isGameOver here makes a later timer or crash call to Dia_Failed do nothing,
		// though the ad call above still runs.
		if (!isGamePuased && !isGameOver && isGameStart) 
		{
			Time.timeScale = 0;
			dia_success.SetActive (true);
			isGameOver = true;
			DeactiveActiveAll (false);
			// The level's score is set first, so the total gains the 500 shown.
			score=500;
			PlayerPrefs.SetInt("totalScore",PlayerPrefs.GetInt("totalScore")+score);

		}
	}

	public void Dia_Failed()
	{
		AdsTest._ShowAdmobIntertitial ();

		if (!isGamePuased && !isGameOver && isGameStart) 
		{
			Time.timeScale = 0;
			isGameOver = true;
			dia_failed.SetActive (true);
			DeactiveActiveAll (false);

		}
	}

	public void Dia_Paused()
	{
		if (!isGamePuased && !isGameOver && isGameStart) 
		{
			isGamePuased = true;
			Time.timeScale = 0;
			dia_pause.SetActive (true);
			DeactiveActiveAll (false);
		}
	}

	public void Btn_MainMenu()
	{
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Btn_Paused()
	{
		Dia_Paused ();
		
		// Alternates the ad on each pause press with a stored flag: 0 shows Chartboost and stores
		// 1, any other value shows Admob and stores 0.
		if (PlayerPrefs.GetInt("LevelFlagggg")==0) 
		{
			AdsTest._ShowChartboostIntertitial();
			PlayerPrefs.SetInt("LevelFlagggg",1);

		}
		else
			
		{
			AdsTest._ShowAdmobIntertitial();


			PlayerPrefs.SetInt("LevelFlagggg",0);

		}


	}

	public void Btn_Restart()
	{
		// The paused or ended level left timeScale at 0, so it is restored before the scene
		// reloads.
		Time.timeScale = 1;
		loading.SetActive (true);
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Btn_Resume()
	{
		isGamePuased = false;
		Time.timeScale = 1;
		dia_pause.SetActive (false);
		DeactiveActiveAll (true);
	}

	public void Btn_Next()
	{
		loading.SetActive (true);
		Time.timeScale = 1 ;

		

		Application.LoadLevel (Application.loadedLevel + 1);
	}

	/// <summary>
	/// Shows or hides every object in hideAll together, so dialogs can hide the in-game controls
	/// and resuming can bring them back.
	/// </summary>
	private void DeactiveActiveAll(bool a)
	{

		foreach( GameObject g in hideAll )
		{
			g.SetActive(a);
		}
	}

	public void BtnOk()
	{
		objective.SetActive (false);
		// Until this is set, the countdown stays still and pause, success and failure calls are
		// ignored.
		isGameStart = true ;
		DeactiveActiveAll (true);
	}

	public void BtnLevels()
	{
		loading.SetActive (true);
		Application.LoadLevel (2);
	}


}
