/*
 * Runs one race scene. Start spawns the car chosen by the "carselect" preference, keeps a
 * reference to that car's movement script in the matching playerN field, and applies the saved
 * sound setting. UI buttons then pause, resume, refuel, show help, share, quit or reload the
 * scene, and they reach the car through the same carselect switch. The pausesystem flag records
 * whether play is halted, so backgrounding the app pauses only a running game. On game over,
 * GameOver turns the run's distance into bonus coins, reports achievements, and starts a rotating
 * ad coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GooglePlayGames;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Prefabs indexed directly by the "carselect" preference, so that value must be a valid index
	/// into this array.
	/// </summary>
	public GameObject[] car;
	/// <summary>
	/// Start assigns only the field that matches carselect (0–2 → player0, 3–5 → player1, 6–8 →
	/// player2, 9–11 → player3, 12 → player4, 13–15 → player5, 16–18 → player6–8); every later
	/// switch reads that same field.
	/// </summary>
	public PlayerMovement player0;
	public PlayerMovement1 player1;
	public PlayerMovement2 player2;
	public PlayerMovement3 player3;
	public PlayerMovement4 player4;
	public PlayerMovement5 player5;
	public PlayerMovement6 player6;
	public PlayerMovement7 player7;
	public PlayerMovement8 player8;
	public Animator tapAnim;
	public Button sound;
	public Sprite soundon;
	public Sprite soundoff;
	public Animator pauseAnim;
	public Animator menuAnim;
	/// <summary>
	/// True while play is halted: before the first tap, while paused, and while a help page is
	/// open. OnApplicationPause reads it so it does not pause a game that is already halted.
	/// </summary>
	public bool pausesystem;
	public Slider sdpetrol;
	public Animator petrolbuyAnim;
	public Animator fuelAnim;
	public AudioSource audioalert;
	public CanvasGroup lowfuelcanvas;
	public Advertisement ads;
	public Animator animcoins;
	/// <summary>
	/// Not saved, so it starts at 0 each time the scene loads, including each reload through
	/// PlayGame.
	/// </summary>
	int helpPresses;
	public Image helpImage;
	public Sprite petrolhelpImage;
	public Text bonusText;
	public Text cointext;

	void Start()
	{
		// Resets the per-run distance that GameOver later turns into bonus coins.
		PlayerPrefs.SetInt("tempdist",0);
		pausesystem=true;
		// Instantiate runs at once, so the following FindGameObjectWithTag("car") can find the new
		// car; this relies on it being the only object tagged "car".
		Instantiate(car[PlayerPrefs.GetInt("carselect")], new Vector3(0, 0, -2.5f), Quaternion.identity);
		// A carselect outside 0–18 matches no case, and every player field keeps its inspector
		// value.
		switch(PlayerPrefs.GetInt("carselect"))
		{
			case 0:
			player0=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement>();
			break;
			case 1:
			player0=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement>();
			break;
			case 2:
			player0=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement>();
			break;
			case 3:
			player1=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement1>();
			break;
			case 4:
			player1=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement1>();
			break;
			case 5:
			player1=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement1>();
			break;
			case 6:
			player2=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement2>();
			break;
			case 7:
			player2=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement2>();
			break;
			case 8:
			player2=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement2>();
			break;
			case 9:
			player3=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement3>();
			break;
			case 10:
			player3=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement3>();
			break;
			case 11:
			player3=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement3>();
			break;
			case 12:
			player4=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement4>();
			break;
			case 13:
			player5=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement5>();
			break;
			case 14:
			player5=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement5>();
			break;
			case 15:
			player5=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement5>();
			break;
			case 16:
			player6=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement6>();
			break;
			case 17:
			player7=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement7>();
			break;
			case 18:
			player8=GameObject.FindGameObjectWithTag("car").GetComponent<PlayerMovement8>();
			break;
		}
		
		//Sound
		if(PlayerPrefs.GetInt("sound")==0)
		{
			sound.image.overrideSprite=soundon;
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}
		else
		{
			sound.image.overrideSprite=soundoff;
			AudioListener.pause = true;
			AudioListener.volume = 0;
			
		}
	}

	void Update ()
	{
		// Polled every frame, so the warning canvas and alert sound follow the fuel animator's
		// "low" bool. YesPetrol clears that bool, which hides the warning on the next frame.
		if(fuelAnim.GetBool("low"))
		{
			lowfuelcanvas.alpha = 1f;
			audioalert.mute = false;
		}
		else
		{
			audioalert.mute = true;
			lowfuelcanvas.alpha = 0f;
		}
	}

	/// <summary>
	/// Each qualifying condition is reported again on every call, and the callbacks ignore the
	/// result. Example: highestdist 2500 and coins 300 report only the 1000 and 2000 distance
	/// achievements.
	/// </summary>
	void AchievementGame()
	{
		if(PlayerPrefs.GetInt("highestdist")>=1000)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_DIST_1000", 200.0, (bool success) => {});
			
		}
		if(PlayerPrefs.GetInt("highestdist")>=2000)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_DIST_2000", 200.0, (bool success) => {});
		
		}
		if(PlayerPrefs.GetInt("highestdist")>=5000)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_DIST_5000", 200.0, (bool success) => {});
		
		}
		if(PlayerPrefs.GetInt("coins")>=5000)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_COINS_5000", 200.0, (bool success) => {});
		
		}
		// Needs both the "car18" flag and car 18 selected in the current run.
		if(PlayerPrefs.GetInt("car18")==1 && PlayerPrefs.GetInt("carselect")==18)
		{
				Social.ReportProgress ("ACHIEVEMENT_ID_CAR_18", 200.0, (bool success) => {});
		
		}
	}

	public void AchievementButton()
	{
		if (PlayGamesPlatform.Instance.IsAuthenticated ())
		{
			AchievementGame();
			Social.ShowAchievementsUI();
			
		}
		else
		{
			// The reports and the achievements UI wait for sign-in to finish.
			PlayGamesPlatform.Activate ();
			// The callback runs whether or not sign-in succeeded.
			Social.localUser.Authenticate ((bool success) => {
			AchievementGame();
			Social.ShowAchievementsUI();
            	});
		}

		
	}

	/// <summary>
	/// Follows the same pattern as AchievementButton: it submits the saved best distance, then
	/// opens the leaderboard, after sign-in if needed.
	/// </summary>
	public void Leaderboardbutton()
	{
		if (PlayGamesPlatform.Instance.IsAuthenticated ())
		{
		Social.ReportScore (PlayerPrefs.GetInt("highestdist"), "LEADERBOARD_ID_DISTANCE",(bool success) => {
		});
		Social.ShowLeaderboardUI ();
		}
		else
		{
			PlayGamesPlatform.Activate ();
			Social.localUser.Authenticate ((bool success) => {
			Social.ReportScore (PlayerPrefs.GetInt("highestdist"), "LEADERBOARD_ID_DISTANCE",(bool success) => {
		});
			Social.ShowLeaderboardUI ();
            	});
		}
	}


	/// <summary>
	/// Starts the run: it enables the selected car and gives it speed 2. After this, backgrounding
	/// the app can trigger PauseGame.
	/// </summary>
	public void TapToContinue()
	{
		pausesystem=false;
		switch(PlayerPrefs.GetInt("carselect"))
		{
			case 0:
			player0.allowtoplay=true;
			player0.speed=2;
			break;
			case 1:
			player0.allowtoplay=true;
			player0.speed=2;
			break;
			case 2:
			player0.allowtoplay=true;
			player0.speed=2;
			break;
			case 3:
			player1.allowtoplay=true;
			player1.speed=2;
			break;
			case 4:
			player1.allowtoplay=true;
			player1.speed=2;
			break;
			case 5:
			player1.allowtoplay=true;
			player1.speed=2;
			break;
			case 6:
			player2.allowtoplay=true;
			player2.speed=2;
			break;
			case 7:
			player2.allowtoplay=true;
			player2.speed=2;
			break;
			case 8:
			player2.allowtoplay=true;
			player2.speed=2;
			break;
			case 9:
			player3.allowtoplay=true;
			player3.speed=2;
			break;
			case 10:
			player3.allowtoplay=true;
			player3.speed=2;
			break;
			case 11:
			player3.allowtoplay=true;
			player3.speed=2;
			break;
			case 12:
			player4.allowtoplay=true;
			player4.speed=2;
			break;
			case 13:
			player5.allowtoplay=true;
			player5.speed=2;
			break;
			case 14:
			player5.allowtoplay=true;
			player5.speed=2;
			break;
			case 15:
			player5.allowtoplay=true;
			player5.speed=2;
			break;
			case 16:
			player6.allowtoplay=true;
			player6.speed=2;
			break;
			case 17:
			player7.allowtoplay=true;
			player7.speed=2;
			break;
			case 18:
			player8.allowtoplay=true;
			player8.speed=2;
			break;
			
		}
		tapAnim.Play("taptocontinuego");
	}

	/// <summary>
	/// Mutes audio only when sound is on, so ResumeGame's matching check leaves a muted player
	/// muted.
	/// </summary>
	public void PauseGame()
	{
		if(PlayerPrefs.GetInt("sound")==0)
		{
			AudioListener.pause = true;
			AudioListener.volume = 0;
			
		}
		else
		{
			
		}
		switch(PlayerPrefs.GetInt("carselect"))
		{
			case 0:
			player0.allowtoplay=false;
			break;
			case 1:
			player0.allowtoplay=false;
			break;
			case 2:
			player0.allowtoplay=false;
			break;
			case 3:
			player1.allowtoplay=false;
			break;
			case 4:
			player1.allowtoplay=false;
			break;
			case 5:
			player1.allowtoplay=false;
			break;
			case 6:
			player2.allowtoplay=false;
			break;
			case 7:
			player2.allowtoplay=false;
			break;
			case 8:
			player2.allowtoplay=false;
			break;
			case 9:
			player3.allowtoplay=false;
			break;
			case 10:
			player3.allowtoplay=false;
			break;
			case 11:
			player3.allowtoplay=false;
			break;
			case 12:
			player4.allowtoplay=false;
			break;
			case 13:
			player5.allowtoplay=false;
			break;
			case 14:
			player5.allowtoplay=false;
			break;
			case 15:
			player5.allowtoplay=false;
			break;
			case 16:
			player6.allowtoplay=false;
			break;
			case 17:
			player7.allowtoplay=false;
			break;
			case 18:
			player8.allowtoplay=false;
			break;
		}
		// Time.timeScale 0 freezes scaled time. This is why the ad coroutines count real time
		// instead.
		Time.timeScale = 0;
		pauseAnim.Play("pausepanelcome");
		pausesystem=true;
		// Shows the pause ad about one real second after pausing.
		StartCoroutine(adcount2());
		}

	/// <summary>
	/// Undoes PauseGame but leaves speed unchanged; only TapToContinue sets speed.
	/// </summary>
	public void ResumeGame()
	{
		if(PlayerPrefs.GetInt("sound")==0)
		{
			AudioListener.pause = false;
			AudioListener.volume = 1;
			
		}
		else
		{
			
		}
		Time.timeScale = 1;
		pauseAnim.Play("pausepanelgo");
		pausesystem=false;		
		switch(PlayerPrefs.GetInt("carselect"))
		{
			case 0:
			player0.allowtoplay=true;
			break;
			case 1:
			player0.allowtoplay=true;
			break;
			case 2:
			player0.allowtoplay=true;
			break;
			case 3:
			player1.allowtoplay=true;
			break;
			case 4:
			player1.allowtoplay=true;
			break;
			case 5:
			player1.allowtoplay=true;
			break;
			case 6:
			player2.allowtoplay=true;
			break;
			case 7:
			player2.allowtoplay=true;
			break;
			case 8:
			player2.allowtoplay=true;
			break;
			case 9:
			player3.allowtoplay=true;
			break;
			case 10:
			player3.allowtoplay=true;
			break;
			case 11:
			player3.allowtoplay=true;
			break;
			case 12:
			player4.allowtoplay=true;
			break;
			case 13:
			player5.allowtoplay=true;
			break;
			case 14:
			player5.allowtoplay=true;
			break;
			case 15:
			player5.allowtoplay=true;
			break;
			case 16:
			player6.allowtoplay=true;
			break;
			case 17:
			player7.allowtoplay=true;
			break;
			case 18:
			player8.allowtoplay=true;
			break;
		}
	}

	public void shopButton()
	{
		// Leaves the race for the "shop" scene.
		Application.LoadLevel("shop");
	}

	public void PlayGame()
	{
		// Reloads the current scene, so Start runs again and resets tempdist and helpPresses.
		Application.LoadLevel(Application.loadedLevel);
		
	}

		//share your link

	public void shareButton () {
 
        // Builds an Android send intent with plain text. It uses the subject and body fields below
        // and starts it from Unity's current activity. The Android Java bridge makes this work
        // only in an Android build.
        AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent"); 
        intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
        intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
        currentActivity.Call ("startActivity", intentObject);
    }


    /// <summary>
    /// Text passed to the share intent by shareButton.
    /// </summary>
    string subject = "Traffic Racer : Hot Pursuit!";
    string body = "check this out: https://play.google.com/store/apps/details?id=com.example.trafficracerhotpursuit";


	public void PowerButton()
	{
		Application.Quit();
	}

	/// <summary>
	/// Flips the sound preference between 0 (on) and 1 (off) and applies it at once. Any other
	/// stored value matches neither branch, so nothing changes.
	/// </summary>
	public void VolumeButton()
	{
		if(PlayerPrefs.GetInt("sound")==0)
		{
			sound.image.overrideSprite=soundoff;
			AudioListener.pause = true;
			AudioListener.volume = 0;
			PlayerPrefs.SetInt("sound",1);
		}
		else if(PlayerPrefs.GetInt("sound")==1)
		{
			sound.image.overrideSprite=soundon;
			AudioListener.pause = false;
			AudioListener.volume = 1;
			PlayerPrefs.SetInt("sound",0);
		}

	}
	/// <summary>
	/// Replaces animcoins with the Animator of the object tagged "help". OKhelp and helpcount then
	/// use that same reference.
	/// </summary>
	public void HelpButton()
	{
		pausesystem=true;
		animcoins = GameObject.FindGameObjectWithTag("help").GetComponent<Animator>();
		animcoins.Play("pausepanelcome");
		Time.timeScale=0f;
	}

	/// <summary>
	/// PauseGame sets pausesystem to true, so a later call while still halted does not pause again
	/// or start another ad.
	/// </summary>
	void OnApplicationPause()
	{
		if(!pausesystem)
		{
			PauseGame();
		}
	}

	public void GameOver()
	{
		// Casting to int truncates. Example: tempdist 1234 × 0.2 = 246.8, so the bonus is 246
		// coins.
		int bonus=(int)(PlayerPrefs.GetInt("tempdist")*0.2f);
		PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+bonus);
		bonusText.text=string.Empty+bonus;
		menuAnim.Play("menupagecome");
		
		StartCoroutine(adcount());
		// Runs after the coins are credited, so the 5000-coin check includes this run's bonus.
		AchievementGame();
		cointext.text=string.Empty+PlayerPrefs.GetInt("coins");
	}

	/// <summary>
	/// An iterator, so it only runs when passed to StartCoroutine. It waits half a real second,
	/// then calls ads.AdShowpetrol.
	/// </summary>
	public IEnumerator adcount1()
    {
        // Counts Time.realtimeSinceStartup rather than scaled time, so the wait still ends while
        // timeScale is 0.
        float waitTime1 = Time.realtimeSinceStartup+0.5f;
        while (Time.realtimeSinceStartup < waitTime1)
        {
            yield return 0;
        }
        ads.AdShowpetrol();

    }

    IEnumerator adcount2()
    {
        float waitTime1 = Time.realtimeSinceStartup+1f;
        while (Time.realtimeSinceStartup < waitTime1)
        {
            yield return 0;
        }
        ads.AdShowpause();

    }

    /// <summary>
    /// Rotates through three result ads across game overs. The "ads" preference saves the position
    /// between sessions. Example: 0 → shows result1 and stores 1; 1 → result2, stores 2; 2 or any
    /// other value → result3, stores 0.
    /// </summary>
    IEnumerator adcount()
    {
        float waitTime1 = Time.realtimeSinceStartup+0.5f;
        while (Time.realtimeSinceStartup < waitTime1)
        {
            yield return 0;
        }
        if(PlayerPrefs.GetInt("ads")==0)
        {
        	PlayerPrefs.SetInt("ads",1);
        	ads.AdShowresult1();
        }
        else if(PlayerPrefs.GetInt("ads")==1)
        {
        	PlayerPrefs.SetInt("ads",2);
        	ads.AdShowresult2();
        }
        else
        {
        	PlayerPrefs.SetInt("ads",0);
        	ads.AdShowresult3();
        }

    }

    public void YesPetrol()
    {
    	
    	// Subtracts 50 from the saved coins. CoinsText below is then refreshed from the new stored
    	// total.
    	PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-50);
    	switch(PlayerPrefs.GetInt("carselect"))
		{
			case 0:
			player0.allowtoplay=true;
			player0.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			// Sets p to 25 on the car's script, whereas NoPetrol sets it to 0.
			player0.p=25;
			break;
			case 1:
			player0.allowtoplay=true;
			player0.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player0.p=25;
			break;
			case 2:
			player0.allowtoplay=true;
			player0.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player0.p=25;
			break;
			case 3:
			player1.allowtoplay=true;
			player1.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player1.p=25;
			break;
			case 4:
			player1.allowtoplay=true;
			player1.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player1.p=25;
			break;
			case 5:
			player1.allowtoplay=true;
			player1.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player1.p=25;
			break;
			case 6:
			player2.allowtoplay=true;
			player2.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player2.p=25;
			break;
			case 7:
			player2.allowtoplay=true;
			player2.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player2.p=25;
			break;
			case 8:
			player2.allowtoplay=true;
			player2.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player2.p=25;
			break;
			case 9:
			player3.allowtoplay=true;
			player3.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player3.p=25;
			break;
			case 10:
			player3.allowtoplay=true;
			player3.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player3.p=25;
			break;
			case 11:
			player3.allowtoplay=true;
			player3.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player3.p=25;
			break;
			case 12:
			player4.allowtoplay=true;
			player4.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player4.p=25;
			break;
			case 13:
			player5.allowtoplay=true;
			player5.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player5.p=25;
			break;
			case 14:
			player5.allowtoplay=true;
			player5.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player5.p=25;
			break;
			case 15:
			player5.allowtoplay=true;
			player5.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player5.p=25;
			break;
			case 16:
			player6.allowtoplay=true;
			player6.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player6.p=25;
			break;
			case 17:
			player7.allowtoplay=true;
			player7.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player7.p=25;
			break;
			case 18:
			player8.allowtoplay=true;
			player8.CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
			player8.p=25;
			break;
			
		}
		Time.timeScale=1f;
		pausesystem=false;
    	petrolbuyAnim.Play("pausepanelgo");
    	// Clearing "low" lets Update hide the low-fuel canvas and mute the alert.
    	fuelAnim.SetBool("low",false);
    }

    /// <summary>
    /// Closes the refuel panel without charging coins and resumes the car with p set to 0.
    /// </summary>
    public void NoPetrol()
    {
    	petrolbuyAnim.Play("pausepanelgo");
    	Time.timeScale=1;
		// As in YesPetrol, clearing pausesystem lets backgrounding afterwards pause the game again.
		pausesystem=false;
    	switch(PlayerPrefs.GetInt("carselect"))
		{
			case 0:
			player0.allowtoplay=true;
			player0.p=0;
			break;
			case 1:
			player0.allowtoplay=true;
			player0.p=0;
			break;
			case 2:
			player0.allowtoplay=true;
			player0.p=0;
			break;
			case 3:
			player1.allowtoplay=true;
			player1.p=0;
			break;
			case 4:
			player1.allowtoplay=true;
			player1.p=0;
			break;
			case 5:
			player1.allowtoplay=true;
			player1.p=0;
			break;
			case 6:
			player2.allowtoplay=true;
			player2.p=0;
			break;
			case 7:
			player2.allowtoplay=true;
			player2.p=0;
			break;
			case 8:
			player2.allowtoplay=true;
			player2.p=0;
			break;
			case 9:
			player3.allowtoplay=true;
			player3.p=0;
			break;
			case 10:
			player3.allowtoplay=true;
			player3.p=0;
			break;
			case 11:
			player3.allowtoplay=true;
			player3.p=0;
			break;
			case 12:
			player4.allowtoplay=true;
			player4.p=0;
			break;
			case 13:
			player5.allowtoplay=true;
			player5.p=0;
			break;
			case 14:
			player5.allowtoplay=true;
			player5.p=0;
			break;
			case 15:
			player5.allowtoplay=true;
			player5.p=0;
			break;
			case 16:
			player6.allowtoplay=true;
			player6.p=0;
			break;
			case 17:
			player7.allowtoplay=true;
			player7.p=0;
			break;
			case 18:
			player8.allowtoplay=true;
			player8.p=0;
			break;
			
		}
    }

    public void OKhelp()
    {
    	// helpPresses counts presses in this scene. The first press closes the current help panel
    	// and queues the fuel help page; any later press closes it for good and records
    	// "firsttimecollect" as 1.
    	helpPresses++;
        if (helpPresses==1)
        {

        animcoins = GameObject.FindGameObjectWithTag("help").GetComponent<Animator>();
        animcoins.Play("pausepanelgo");
        // helpcount waits in real time, so starting it before timeScale returns to 1 does not
        // change its one-second delay.
        StartCoroutine(helpcount());
        Time.timeScale=1f;
		pausesystem=false;
    	}
    	else
    	{
    		animcoins = GameObject.FindGameObjectWithTag("help").GetComponent<Animator>();
        animcoins.Play("pausepanelgo");
        PlayerPrefs.SetInt("firsttimecollect",1);
        Time.timeScale=1f;
		pausesystem=false;
    	}
    }

    /// <summary>
    /// Reopens the help panel about one real second after the first OKhelp. It swaps in the fuel
    /// help image and halts play again, so the next OKhelp press is the final one.
    /// </summary>
    IEnumerator helpcount()
    {
        float waitTime1 = Time.realtimeSinceStartup+1f;
        while (Time.realtimeSinceStartup < waitTime1)
        {
            yield return 0;
        }
        pausesystem=true;
        helpImage.overrideSprite=petrolhelpImage;
        // Reuses the help Animator that OKhelp stored in animcoins.
        animcoins.Play("pausepanelcome");
        Time.timeScale=0f;

    }
}
