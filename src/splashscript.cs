/*
 * Drives the start-up splash scene. Start grants starting coins on first launch, applies the saved
 * sound setting and resets the ads preference. The count coroutine then requests ads, fades around
 * swapping in the game splash image, handles the leaderboard, fades in again and loads the level
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class splashScript : MonoBehaviour {


    public CanvasGroup canvasFade;          
    public float duration = 0.5f;           
    public Advertisement ads;
    public UnityEngine.UI.Image image;
    public Sprite gamesplash;

    void Start()
    {
        // GetInt returns 0 for a missing key, so the 500 starting coins are stored only on the
        // first run; setting firsttime to 1 here blocks any later grant.
        if (PlayerPrefs.GetInt("firsttime") == 0)
        {
            PlayerPrefs.SetInt("firsttime", 1);
            PlayerPrefs.SetInt("coins", 500);
        }
        StartCoroutine(count());
        // A stored sound value of 0 means audio on; any other value pauses and mutes the listener.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioListener.pause = false;
            AudioListener.volume = 1f;
        }
        else
        {
            AudioListener.pause = true;
            AudioListener.volume = 0f;
        }

        PlayerPrefs.SetInt("ads", 0);
    }
    void Update()
    {
    }
    IEnumerator count()
    {
        //Faded ad intro and Gamesplash
        float AdLoadTime = Time.realtimeSinceStartup + 0.3f;
        // The three deadlines use the real-time clock, which timeScale does not slow, and fall
        // 0.3, 4 and 8 seconds after the coroutine starts.
        float GameSplashTime = Time.realtimeSinceStartup + 4f;
        float waitTime = Time.realtimeSinceStartup + 8f;
        while (Time.realtimeSinceStartup < AdLoadTime)
        {
            yield return 0;
        }
        ads.AdRequest();
        
        while (Time.realtimeSinceStartup < GameSplashTime)
        {
            yield return 0;
        }
        //Fade into gamesplash image
        {
            float timer = 0f;
            // timer grows by deltaTime after each yield, so alpha climbs from 0 over duration
            // seconds; at 0.5 s and 60 fps that is about 0.033 per frame.
            while (timer < duration)
            {
                float progress = timer / duration;
                canvasFade.alpha = 0f + progress;                   //Fade into splashimage

                yield return null;
                timer += Time.deltaTime;
            }
        }
       
        image.overrideSprite = gamesplash;                          //Change image to gamesplash
       //Fade back to normal
        {
            float timer = 0f;
            while (timer < duration)
            {
                float progress = timer / duration;
                canvasFade.alpha = 1f - progress;
                yield return null;
                timer += Time.deltaTime;
            }
        }
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;
        }

        // Activate runs only when not already signed in; both paths report the stored best
        // distance, the second once sign-in has finished.
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            Social.ReportScore(PlayerPrefs.GetInt("highestdist"), "LEADERBOARD_ID_DISTANCE", (bool success) => {});
            
        }
        else
        {
            PlayGamesPlatform.Activate();
            Social.localUser.Authenticate((bool success) => {
            Social.ReportScore(PlayerPrefs.GetInt("highestdist"), "LEADERBOARD_ID_DISTANCE", (bool success) => { });
            });
      
        }
        
        {
            float timer = 0f;
            while (timer < duration)
            {
                float progress = timer / duration;
                canvasFade.alpha = 0f + progress;

                yield return null;
                timer += Time.deltaTime;
            }
        }
        // Loads the scene named level, replacing this splash scene.
        Application.LoadLevel("level");
    }
}
