/*
 * Drives the in-game HUD panels and the flow between missions. Awake and Start read the mission
 * index, sound setting and car choice from PlayerPrefs. Bosskilled and shootableScripts call
 * ObjectiveCompletefun, which, like ObjectiveFailfun, shows a result panel and freezes time with
 * Time.timeScale = 0. Completion also writes stars, cash and the unlocked-mission mark to
 * PlayerPrefs. Restart and next-level buttons reload scene 1 through a coroutine that holds the
 * new scene until a key press, after showing that mission's objective text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GamePlayCanvasScript : MonoBehaviour {


    public GameObject MainHudPanel;
    public GameObject ObjectiveCompletePanel;
    public GameObject ObjectiveFailPanel;
    public GameObject PausePanel;
    public GameObject ExitPanel;
	public GameObject loadingImgBGPanel;
	public GameObject objectivePanel;


    /// <summary>
    /// Holds the ScoreManagerScript ratio during GiveStars; givescore then overwrites it with the
    /// awarded points for display.
    /// </summary>
    public float Tscore;
    public int starsC;
    public float speed;

    public Text edit_hits;
    public Text editmistakes;
    public Text editTotalpoints;

    public GameObject audioSourceManager;
    public GameObject[] gameover_starsOrange;
    public GameObject[] gameover_starsGrey;
    public GameObject gameManager;
    public GameObject[] cars;
	public GameObject trafficSpawner;
    /// <summary>
    /// Index read from the "Missons" key; it selects the entry in levels, the star key and the
    /// objective text.
    /// </summary>
    int mission_no;
    /// <summary>
    /// Copy of the "pass" key, which this class sets to one past the highest mission index
    /// completed.
    /// </summary>
    int levelpassed;
    public Button nextbtn;
    /// <summary>
    /// Points awarded by GiveStars, added to stored cash and shown by givescore.
    /// </summary>
    public int score;
    float cash;

    public GameObject[] gameover_stars;
	public Text ObjectiveText;
	public Text LoadingText ;
	public Image LoadingBar;
	public GameObject[] levels;
	/// <summary>
	/// Set when the finished mission is below "pass", i.e. a replay, so that "pass" is not
	/// rewritten.
	/// </summary>
	bool levellesscheck;
    GameObject activeCar;
    int currentcarnumber;

    void Awake()
    {
		Debug.Log ("Playing Awake");
        mission_no = PlayerPrefs.GetInt("Missons");
		levellesscheck = false;
        // Soundss 2 mutes all audio and 1 unmutes it; any other value, such as 0 when the key is
        // unset, leaves AudioListener.pause as it was.
        if(PlayerPrefs.GetInt("Soundss") == 2)
        {
            AudioListener.pause = true;
        }
        if(PlayerPrefs.GetInt("Soundss") == 1)
        {
            AudioListener.pause = false;
        }
    }


    void Start()
    {
        // CarNo defaults to 0, so cars needs an entry for every car number that can be stored.
        currentcarnumber = PlayerPrefs.GetInt("CarNo", 0);
        activeCar = cars[currentcarnumber];
        // Time.timeScale is global and survives scene loads, so a scene reached from a frozen
        // result or pause screen is unfrozen here.
        Time.timeScale = 1;        
    }

    // Update is called once per frame
    void Update()
    {
        // Unity also reports the Android back button as Escape, so either one opens the pause
        // screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Pausefun();
        }
       
    }
   

    public void ObjectiveCompletefun()
    {
        currentcarnumber = PlayerPrefs.GetInt("CarNo", 0);
        mission_no = PlayerPrefs.GetInt("Missons");
		// Hides the mission's level object, so its scripts stop updating while the result panel
		// shows.
		levels[mission_no].SetActive(false);
        ObjectiveCompletePanel.gameObject.SetActive(true);
		// Index 9 is the highest mission with objective text and a star key, so its Next button is
		// hidden.
		if (mission_no == 9) 
		{
			ObjectiveCompletePanel.transform.FindChild ("Image").gameObject.
			transform.FindChild ("Next").gameObject.SetActive (false);
		}

		// Order matters: GiveStars sets score before givescore displays it, and both run before
		// time freezes; the star tweens ignore timescale, so they still play on the frozen panel.
		CameraRotate();
		GiveStars();
		givescore();
        Time.timeScale = 0.0f;
		ConsoliAds.Instance.ShowAd(1);

    }

    public void ObjectiveFailfun()
    {
        currentcarnumber = PlayerPrefs.GetInt("CarNo", 0);
        activeCar = cars[currentcarnumber];
		ObjectiveFailPanel.gameObject.SetActive(true);
        Time.timeScale = 0.0f;
		ConsoliAds.Instance.ShowAd(1);
    }

    public void Pausefun()
    {
        // At timeScale 0, physics and time-scaled movement stop, while UI buttons keep working.
        Time.timeScale = 0.0f;
        PausePanel.gameObject.SetActive(true);
    }
    public void Resumebtn()
    {
        Time.timeScale = 1f;
		trafficSpawner.gameObject.SetActive (true);
		ConsoliAds.Instance.hideAllAds();
    }
	/// <summary>
	/// Reloads build scene 1 without changing "Missons", so the same mission starts again; value 1
	/// also requests an ad.
	/// </summary>
	public void restart(int value)
	{
		// Time is unfrozen before loading because timeScale carries over into the next scene.
		Time.timeScale = 1f;
		loadingImgBGPanel.gameObject.SetActive (true);
		StartCoroutine (AsychronousSceneLoad (1));
		if (value == 1) 
		{
			ConsoliAds.Instance.ShowAd(1);
		}
    }
    public void mainManu(int value)
    {
		Time.timeScale = 1f;
		// Loads build scene 0 directly, without the loading panel or the tap-to-start gate.
		Application.LoadLevel(0);
		if (value == 1) 
		{
			ConsoliAds.Instance.ShowAd(1);
		}
    }
   

    public void nextlevel()
    {
		Debug.Log ("mission_no " + mission_no);
		mission_no = PlayerPrefs.GetInt ("Missons");
		// Advances the stored index before loading, so the reloaded scene's Awake reads the next
		// mission; for example, "Missons" 3 becomes 4.
		PlayerPrefs.SetInt ("Missons", (mission_no + 1));
		PlayerPrefs.Save ();

        Time.timeScale = 1f;
		
		loadingImgBGPanel.gameObject.SetActive (true);
		StartCoroutine (AsychronousSceneLoad (1));
	}
    public void CameraRotate()
    {
    }
    /// <summary>
    /// Maps CalculateScore to stars and cash. Above 0.6 gives 3 stars and 800, above 0.4 gives 2
    /// and 500, above 0.1 gives 1 and 200, otherwise 1 and 120. For example, 0.5 gives 2 stars and
    /// adds 500 to cash.
    /// </summary>
    public void GiveStars()
    {
        // The thresholds are strict, so a ratio of exactly 0.1 falls to the else branch and gives
        // 1 star and 120.
        Tscore = gameManager.GetComponent<ScoreManagerScript>().CalculateScore();
        // Nested checks: each higher threshold overwrites the values set by the lower one.
        if (Tscore > 0.1)
        {
            starsC = 1;
            score = 200;
        if (Tscore > 0.4)
            {
                starsC = 2;
                score = 500;
            if (Tscore > 0.6)
            {
                starsC = 3;
                score = 800;

            }
        }
        }
        else
        {
            starsC = 1;
            score = 120;
        }
        // The award is added to the stored float, which reads 0 when the key is unset.
        PlayerPrefs.SetFloat("cash", (PlayerPrefs.GetFloat("cash") + score));
        PlayerPrefs.Save();
        // starsC is 1 to 3, so both star arrays need at least three entries; each orange star
        // slides in from the local position of its grey counterpart.
        for (int i = 0; i < starsC; i++)
        {
            gameover_starsOrange[i].SetActive(true);
			iTween.MoveFrom(gameover_starsOrange[i],iTween.Hash("position", gameover_starsGrey[i].transform.localPosition, "ignoretimescale",true));
        }
        // Star keys are 1-based: mission index 0 writes stars_m1, up to index 9 writing stars_m10;
        // any other index stores nothing.
        if (mission_no == 0)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m1", starsC);
            PlayerPrefs.Save();
        }
        if (mission_no == 1)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m2", starsC);
            PlayerPrefs.Save();
        }
        if (mission_no == 2)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m3", starsC);
            PlayerPrefs.Save();
        }
        if (mission_no == 3)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m4", starsC);
            PlayerPrefs.Save();
        }
        if (mission_no == 4)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m5", starsC);
            PlayerPrefs.Save();
        }
        if (mission_no == 5)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m6", starsC);
            PlayerPrefs.Save();
        }
        if (mission_no == 6)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m7", starsC);
            PlayerPrefs.Save();
        }
        if (mission_no == 7)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m8", starsC);
            PlayerPrefs.Save();
        }
        if (mission_no == 8)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m9", starsC);
            PlayerPrefs.Save();
        }
        if (mission_no == 9)
        {
			Debug.Log ("stars " + starsC);
            PlayerPrefs.SetInt("stars_m10", starsC);
            PlayerPrefs.Save();
        }

		// "pass" is raised to mission_no + 1 only when the finished mission is at or beyond it:
		// with pass 3, finishing mission 3 gives pass 4, while replaying mission 1 leaves it at 3.
		levelpassed = PlayerPrefs.GetInt("pass");
		Debug.Log ("levelpassed " + levelpassed + " current mission " + mission_no);
		if (mission_no <  levelpassed)
		{
			levellesscheck = true;
		}

		Debug.Log ("Should Set levelPassed" + (levelpassed + 1));

		Debug.Log ("levelpassed " + levelpassed+ " current mission " + mission_no);
		if (levellesscheck == false && levelpassed <= mission_no) 
		{
			Debug.Log ("Setting Level");
			PlayerPrefs.SetInt ("pass", (mission_no+1));
		
			PlayerPrefs.Save ();
			Debug.Log ("Saved pass" + PlayerPrefs.GetInt ("pass"));
		}

    }


	/// <summary>
	/// Loads sceneIndex in the background while filling the loading bar, then holds the finished
	/// load until the player presses a key.
	/// </summary>
	IEnumerator AsychronousSceneLoad(int sceneIndex)
	{
		// Lets one frame pass first, so the loading panel the caller just activated is drawn
		// before loading begins.
		yield return null;
		AsyncOperation ao = SceneManager.LoadSceneAsync(sceneIndex);
		// With activation off, Unity stops progress at 0.9 and isDone stays false until activation
		// is allowed, which keeps this loop waiting.
		ao.allowSceneActivation = false;

		while(! ao.isDone)
		{
			// Rescales 0 to 0.9 into 0 to 1 for display; for example, progress 0.45 shows 50 %.
			float progress = Mathf.Clamp01(ao.progress / 0.9f);
			LoadingText.text = "Loading progress: " + (progress * 100) + " % " ;
			LoadingBar.fillAmount = progress;

			// Each waiting frame re-runs openObjectivePanel; setting an already active object
			// active again does not re-trigger OnEnable, so the panel's slide-in plays once.
			if(ao.progress == 0.9f)
			{
				Debug.Log ("Tap to start...");
				openObjectivePanel();
				// The first key or mouse press after loading lets the scene activate and slides
				// the objective panel out.
				if(Input.anyKeyDown)
				{
					ao.allowSceneActivation = true;
					objectivePanel.gameObject.GetComponent<MyTweenerMM>().DisableDeactive();

				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Reads "Missons" into a local that hides the field, so after nextlevel it shows the new
	/// mission's text; for indexes outside 0 to 9 the text is left as it was.
	/// </summary>
	public void openObjectivePanel()
	{
		int mission_no = PlayerPrefs.GetInt ("Missons");
		if (mission_no == 0) 
		{
			ObjectiveText.text = "YOUR CITY IS UNDER ATTACK BY CRIMINAL MAFIA YOUR OBJECTIVE IS KILL THE CRIMINAL RUNING AWAY WITH PACKAGE AND COLLECT THAT PACKAGE  \n\nTAP TO PLAY ";
		}
		if (mission_no == 1) 
		{
			ObjectiveText.text = "YOUR CITY IS UNDER ATTACK BY CRIMINAL MAFIA YOUR OBJECTIVE IS DESTROY THE VEHICAL TRUCK BEFORE THE GET INTO THAT TRUCK  \n\nTAP TO PLAY ";
		}
		if (mission_no == 2) 
		{
			ObjectiveText.text = "THE CRIMINAL MAFIA IS HOLDING A HOSTAGE YOU HAVE TO SAVE THE HOSTAGE REMEMBER IF YOU CROSS THE LINE THEY KILL THE HOSTAGE  \n\nTAP TO PLAY ";
		}
		if (mission_no == 3) 
		{
			ObjectiveText.text = "THE CRIMINAL MAFIA ROBOTS IS RUNNING AWAY WITH EARTHS VALUEABLE ASSETS YOU HAVE TO DESTROY THAT ROBOTS AND TAKE THAT ASSETS BACK \n\nTAP TO PLAY ";
		}
		if (mission_no == 4) 
		{
			ObjectiveText.text = "THIS TIME CRIMINAL MAFIA IS HOLDING TWO HOSTAGES AND THEY HAVE A ROBOT YOU HAVE TO SAVE THE HOSTAGE BY KILLING ALL OF THEM AND ROBOT REMEMBER IF YOU CROSS THE LINE THEY KILL THE HOSTAGE  \n\nTAP TO PLAY ";
		}
		if (mission_no == 5) 
		{
			ObjectiveText.text = "THIS TIME CRIMINAL MAFIA COME UP WITH A BIG FORCE YOU HAVE TO KILL THEIR BOSS BEFORE THE GET INTO THAT TRUCK  \n\nTAP TO PLAY ";
		}
		if (mission_no == 6) 
		{
			ObjectiveText.text = "THIS TIME CRIMINAL MAFIA COME UP WITH ROBOT AS THEIR BOSS YOU HAVE TO KILL THAT ROBOT BEFORE THE GET INTO THAT TRUCK  \n\nTAP TO PLAY ";
		}
		if (mission_no == 7) 
		{
			ObjectiveText.text = "YOUR CITY IS UNDER ATTACK BY MICHINES YOUR OBJECTIVE IS DESTROY THE DESTROY 2 ROBORTS BEFORE THE GET INTO THAT TRUCK  \n\nTAP TO PLAY ";
		}
		if (mission_no == 8) 
		{
			ObjectiveText.text = "THE ROBOTS ARE RUNNING AWAY WITH EARTHS VALUEABLE ASSETS YOU HAVE TO DESTROY BOTH ROBOTS AND TAKE THAT ASSETS BACK \n\nTAP TO PLAY ";
		}
		if (mission_no == 9) 
		{
			ObjectiveText.text = "YOUR CITY IS UNDER ATTACK BY MICHINES YOUR OBJECTIVE IS DESTROY THE DESTROY 3 ROBORTS BEFORE THE GET INTO THAT TRUCK  \n\nTAP TO PLAY ";
		}
		objectivePanel.gameObject.SetActive (true);
	}

	/// <summary>
	/// Runs after GiveStars: it replaces the ratio in Tscore with the awarded points and fills the
	/// result texts from the Globle counters, adding three kinds of mistakes into one figure.
	/// </summary>
	public void givescore()
	{

		Tscore = score;
		editTotalpoints.text = Tscore.ToString();
		edit_hits.text =  Globle.hitcount.ToString ();
		editmistakes.text = (Globle.wrongblinkercount + Globle.breakingSignalscount + Globle.seatbeltnotActivecount).ToString();
	}




    public void openExitfun()
    {
        // Silences the player's car by disabling its child named "Audio", which nofromExit turns
        // back on; time keeps running while the exit panel shows.
        currentcarnumber = PlayerPrefs.GetInt("CarNo", 0);
        activeCar = cars[currentcarnumber];
        activeCar.transform.FindChild("Audio").transform.gameObject.SetActive(false);
        ExitPanel.gameObject.SetActive(true);
    }
    public void yesfromExit()
    {
        Application.Quit();
    }
    public void nofromExit()
    {
        currentcarnumber = PlayerPrefs.GetInt("CarNo", 0);
        activeCar = cars[currentcarnumber];
        activeCar.transform.FindChild("Audio").transform.gameObject.SetActive(true);
        ExitPanel.gameObject.SetActive(false);
    }
}
