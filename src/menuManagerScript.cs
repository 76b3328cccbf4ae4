/*
 * Runs the main menu: car choice, mission choice, settings, exit, shop and the load into a
 * mission, with all progress kept in PlayerPrefs. Start writes missing defaults, draws the stars,
 * unlocks mission buttons from 'pass' and places the control and mission selectors. Update reads
 * cash, health and missiles again every frame, so any prefs write, whether a purchase or the
 * rewarded-ad handler, shows on the next frame. The usual path runs from selectcar or taptoplayfun
 * to openmissions, then through a mission setter or missionSelect to loadscene, whose coroutine
 * holds scene activation until a key press. checkcarwithlevel tests missionno, which only the
 * mission setters assign, so a mission must be picked before missionSelect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using DG.Tweening;


public class menuManagerScript : MonoBehaviour
{ 
    /// <summary>
    /// Cars shown one at a time by changeCar; indices run 0 to 2 and the stored 'CarNo' indexes
    /// this array, so it needs at least three entries.
    /// </summary>
    public GameObject[] cars;
    public GameObject AssultRob;
    /// <summary>
    /// Added to the stored 'health' on each buyhealth purchase.
    /// </summary>
    public float healthaddition;
    /// <summary>
    /// Added to 'CountofMissile' on each buyMissiles purchase.
    /// </summary>
    public int countMissile;
    public GameObject MainMenupanel;
    public GameObject CarSelectionPanel;
    public GameObject car_grage;
    public GameObject SettingsPanel;
    public GameObject levelSelectionPanel;
    public GameObject lockMissionPanel;
    public GameObject loadingImgBGPanel;
    public GameObject ExitPanel;
    public GameObject objectivePanel;
    private GameObject activeCar;
    /// <summary>
    /// Index into cars, loaded from 'CarNo', moved by changeCar and saved by selectcar;
    /// checkcarwithlevel refuses missions 5 to 9 while it is 0.
    /// </summary>
    private int currentcarnumber;
    private int controls;
    public GameObject camera;
    public GameObject carSelection;
    public Button backbtn;
    public Button settingsbtn;
    public Button selectormutebtn;
    public Image selector;
    public Image selectorMission;
    public Image selectormute;
    public Button titlt;
    public Button steering;
    public Button touch;
    public GameObject selectcar_unlockcar_btns;
    public Button selectcarbtn;
    public Button lockbtn1;
    public Button lockbtn2;
    public Button buyHealthbtn;
    public Button buyMissilebtn;
    /// <summary>
    /// Mission buttons, indexed by mission number 0 to 9; the selector code reads up to M[9], so
    /// ten entries are needed.
    /// </summary>
    public Button[] M;
    private int backvalue;
    private int backvalue_e;
    /// <summary>
    /// Mission picked last, set by both mission setters and tested by checkcarwithlevel.
    /// </summary>
    private int missionno;
    private int missionnoget;
    /// <summary>
    /// The initial 1 is replaced by 'pass' in Start and again in setMissionsplayerperfs_place.
    /// </summary>
    private int levelpassed = 1;
    private int levelpassed_previous = 1;
    private int starscount1;
    private int starscount2;
    private int starscount3;
    private int starscount4;
    private int starscount5;
    private int starscount6;
    private int starscount7;
    private int starscount8;
    private int starscount9;
    private int starscount10;
    /// <summary>
    /// Start switches on the first stars_mN entries of each array, so each array must be at least
    /// as long as the largest star count stored for its mission.
    /// </summary>
    public GameObject[] mission1stars;
    public GameObject[] mission2stars;
    public GameObject[] mission3stars;
    public GameObject[] mission4stars;
    public GameObject[] mission5stars;
    public GameObject[] mission6stars;
    public GameObject[] mission7stars;
    public GameObject[] mission8stars;
    public GameObject[] mission9stars;
    public GameObject[] mission10stars;
    public GameObject priceImg;
    private bool levellesscheck = false;
    public Image[] carspecs;
    private bool unlock1;
    private bool unlock2;
    private int P2price;
    private int P3price;
    public Text cashText;
    public Text priceText;
    public Text missileText;
    public Text healthText;
    private float cashfloat;
    private int cashint;
    private static int cashtemp;
    public Text CashMainMenu;
    public Text CashCarSelection;
    public Text CashMissionSelection;
    public Text CashSettings;
    public Text ObjectiveText;
    public GameObject  Consoliads;
		public float [] car0spec ; 
		public float [] car1spec ; 
		public float [] car2spec ;
    public Text mytext;
    public Text price_Edit;
    /// <summary>
    /// Copy of the stored 'cash', refreshed every Update; the buy methods check and subtract from
    /// this copy, then write it back.
    /// </summary>
    public float cash_earned;
    public Text LoadingText;
    public Image LoadingBar;
    public ScrollRect scrollRect;
    public RectTransform contentPanel;
    /// <summary>
    /// Public, but SnapTo overwrites it with (10, 10) on every call.
    /// </summary>
    public Vector2 v2offset;

    public GameObject cutScene1Cam = null;
    public GameObject cutScene2Cam = null;

    /// <summary>
    /// Menu props whose splineMove paths start when loadscene begins a load; probot also needs an
    /// Animator with a 'walk' bool.
    /// </summary>
    public GameObject pcar1 = null , pcar2 = null , probot = null;
    
    // For health

    public Image healthbar;
    /// <summary>
    /// Missile icons switched on by Update, one per stored missile, starting at index 0.
    /// </summary>
    public Image[] missilesImg;

    //End for health
    void OnEnable()
    {
        // Each enable adds one handler and OnDisable removes it, so a disabled menu receives no
        // reward and repeated enables do not grant the 300 twice.
        ConsoliAds.onRewardedVideoAdCompletedEvent += OnRewardedVideoAdcomp;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= OnRewardedVideoAdcomp;
    }

    // Use this for initialization
    void Start()
    {

        // Hidden at start; taptoplayfun skips it, while Turn_Panel_On and backfromlevelpanel show
        // it.
        CarSelectionPanel.SetActive(false);

        // Camera 1 stays on until selectcar switches to camera 2.
        cutScene1Cam.gameObject.SetActive(true);
        cutScene2Cam.gameObject.SetActive(false);

        currentcarnumber = PlayerPrefs.GetInt("CarNo",0);

        // This runs before the 'Soundss' default is written further down, so on a first run the
        // stored 0 matches neither 1 nor 2 and the audio state is left as it is.
        setSoundMute(PlayerPrefs.GetInt("Soundss"));

        // This guard and the 'Controls', 'Missons' and 'CountofMissile' guards write 0 only when
        // the key already reads 0, so the key is created without changing a saved value;
        // 'sportCarSold' and 'JeepSold' instead turn anything but 1 into 0.
        if (PlayerPrefs.GetFloat("cash") == 0)
        {
            PlayerPrefs.SetFloat("cash", 00);//0 at main menu
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.GetInt("sportCarSold") != 1)
        {
            PlayerPrefs.SetInt("sportCarSold",0);//0 at main menu
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.GetInt("JeepSold") != 1)
        {
            PlayerPrefs.SetInt("JeepSold", 0);//0 at main menu
            PlayerPrefs.Save();
        }


        if (PlayerPrefs.GetInt("Controls") == 0)
        {
            PlayerPrefs.SetInt("Controls", 0);//0 at main menu
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.GetInt("Missons") == 0)
        {
            PlayerPrefs.SetInt("Missons", 0);//0 at main menu
            PlayerPrefs.Save();
        }
        // Places the mission selector from 'Missons' and 'pass' without loading; it reads 'pass'
        // itself, so it does not depend on levelpassed being set below.
        setMissionsplayerperfs_place(PlayerPrefs.GetInt("Missons"));
        // Moves the control selector to the saved scheme and writes that scheme back.
        setControlsplayerperfs(PlayerPrefs.GetInt("Controls"));


         // "pass" is 0 when missing. The unlock loop below uses <=, so pass = n unlocks
         // M[0]..M[n], for example pass 3 unlocks four buttons; pass 10, stored after the last
         // mission, unlocks all ten.
         levelpassed = PlayerPrefs.GetInt("pass");
      
        // A health of 0, whether missing or used up, is reset to 500 on every menu start.
        if (PlayerPrefs.GetFloat("health") == 00)
        {
            PlayerPrefs.SetFloat("health", 500f);
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.GetInt("CountofMissile") == 00)
        {
            PlayerPrefs.SetInt("CountofMissile", 0);
            PlayerPrefs.Save();
        }

        // 1 means sound on and 2 means muted, as setSoundMute reads them.
        if (PlayerPrefs.GetInt("Soundss") == 0)
        {
            PlayerPrefs.SetInt("Soundss", 1);
            PlayerPrefs.Save();
            Debug.Log("in sounds prefs");
        }

        // The fallback values in these reads never apply, because both keys exist by this point.
        healthText.text = Convert.ToInt32(PlayerPrefs.GetFloat("health", 500)).ToString();
        missileText.text = PlayerPrefs.GetInt("CountofMissile", 1).ToString();

        // The bar scale is 1000, so a health of 500 fills half the bar.
        healthbar.GetComponent<Image>().fillAmount = (Convert.ToInt32(PlayerPrefs.GetFloat("health"))) / 1000f;


       
        cashfloat = PlayerPrefs.GetFloat("cash");
        // Floored for display, so 1250.7 shows as 1250; Update writes the unfloored value to the
        // other cash texts.
        cashint = Convert.ToInt32(Math.Floor(cashfloat));
        cashText.text = cashint.ToString();


        starscount1 = PlayerPrefs.GetInt("stars_m1");
        starscount2 = PlayerPrefs.GetInt("stars_m2");
        starscount3 = PlayerPrefs.GetInt("stars_m3");
        starscount4 = PlayerPrefs.GetInt("stars_m4");
        starscount5 = PlayerPrefs.GetInt("stars_m5");
        starscount6 = PlayerPrefs.GetInt("stars_m6");
        starscount7 = PlayerPrefs.GetInt("stars_m7");
        starscount8 = PlayerPrefs.GetInt("stars_m8");
        starscount9 = PlayerPrefs.GetInt("stars_m9");
        starscount10 = PlayerPrefs.GetInt("stars_m10");

        Debug.Log("mission 8 stars " + starscount8);

        for (int i = 0; i < starscount1; i++)
        {
            mission1stars[i].SetActive(true); 
        }
        for (int i = 0; i < starscount2; i++)
        {
            mission2stars[i].SetActive(true);
        }
        for (int i = 0; i < starscount3; i++)
        {
            mission3stars[i].SetActive(true);
        }
        for (int i = 0; i < starscount4; i++)
        {
            mission4stars[i].SetActive(true);
        }
        for (int i = 0; i < starscount5; i++)
        {
            mission5stars[i].SetActive(true);
        }
        for (int i = 0; i < starscount6; i++)
        {
            mission6stars[i].SetActive(true);
        }
        for (int i = 0; i < starscount7; i++)
        {
            mission7stars[i].SetActive(true);
        }
        for (int i = 0; i < starscount8; i++)
        {
            Debug.Log("mission 8 stars " + starscount8);
            mission8stars[i].SetActive(true);
        }
        for (int i = 0; i < starscount9; i++)
        {
            Debug.Log("mission 9 stars " + starscount9);
            mission9stars[i].SetActive(true);
        }
        for (int i = 0; i < starscount10; i++)
        {
            mission10stars[i].SetActive(true);
        }
        for (int i = 0; i <= levelpassed && i < M.Length; i++)
        {
            // FindChild looks only at direct children, so each button needs an immediate child
            // named LockImg.
            M[i].transform.FindChild("LockImg").transform.GetComponent<Image>().enabled = false;
            M[i].GetComponent<Button>().interactable = true;
        }


        // The banner stays up until loadscene hides it.
        ConsoliAds.Instance.showAdmobBanner();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            openExitfun();
        }

        // Read every frame, so writes from the buy methods or the reward handler show on the next
        // frame without any explicit refresh.
        cash_earned = PlayerPrefs.GetFloat("cash");
        CashMainMenu.text = cash_earned.ToString();

        CashCarSelection.text = cash_earned.ToString();
        CashMissionSelection.text = cash_earned.ToString();
        CashSettings.text = cash_earned.ToString();

        // buyhealth does not check health itself, so 900 plus a healthaddition of 500 stores 1400,
        // which draws as a full bar because fillAmount stays within 0 to 1.
        if (PlayerPrefs.GetFloat("health") < 1000f && cash_earned >= AssultRob.gameObject.GetComponent<RobotProperties>().Healthprice)
        {
            buyHealthbtn.gameObject.SetActive(true);
        }
        else
        {
            buyHealthbtn.gameObject.SetActive(false);
        }

        // The same rule applies to missiles, but one purchase adds countMissile, so the count can
        // go past 3.
        if (PlayerPrefs.GetInt("CountofMissile") < 3 && cash_earned >= AssultRob.gameObject.GetComponent<RobotProperties>().Missileprice)
        {
            buyMissilebtn.gameObject.SetActive(true);
        }
        else
        {
            buyMissilebtn.gameObject.SetActive(false);
        }

        healthText.text = Convert.ToInt32(PlayerPrefs.GetFloat("health")).ToString();
        missileText.text = PlayerPrefs.GetInt("CountofMissile").ToString();

        // Icons are switched on here and never off in this class; missilesImg must hold as many
        // entries as the count can reach.
        for (int i = 0; i < PlayerPrefs.GetInt("CountofMissile"); i++)
        {
            missilesImg[i].gameObject.SetActive(true);
        }

        healthbar.GetComponent<Image>().fillAmount = (Convert.ToInt32(PlayerPrefs.GetFloat("health"))) / 1000f;

    }

    
        /// <summary>
        /// Goes from the main menu straight to mission selection, skipping car selection, so the
        /// car stays the one loaded from 'CarNo'.
        /// </summary>
        public void taptoplayfun()
        {
        MainMenupanel.gameObject.SetActive(false);
        openmissions();
    }

    public void openSettingsfun()
    {
        SettingsPanel.gameObject.SetActive(true);

        // Asks ConsoliAds for ad index 0 each time; openExitfun and openmissions make the same
        // call.
        ConsoliAds.Instance.ShowAd(0);
    }

    public void backfromSettings()
    {
        SettingsPanel.gameObject.SetActive(false);
    }

    public void openExitfun()
    {
        ExitPanel.gameObject.SetActive(true);
        ConsoliAds.Instance.ShowAd(0);
    }

    public void yesfromExit()
    {
        Application.Quit();
    }

    public void nofromExit()
    {
        ExitPanel.gameObject.SetActive(false);
    }

    public void moreGamesfun()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }


    /// <summary>
    /// Scrolls contentPanel so that target sits at the scroll view's origin, then shifts it 10
    /// units left and down; the forced canvas update makes layout positions current before they are
    /// read.
    /// </summary>
    public void SnapTo(RectTransform target)
    {
        v2offset = new Vector2(10, 10);
        Canvas.ForceUpdateCanvases();
        // The difference of the two points in scroll-view space is how far the content must move:
        // a target 300 units below the content's point gives y 300, then 290 after the offset.
        contentPanel.anchoredPosition =
            (Vector2)scrollRect.transform.InverseTransformPoint(contentPanel.position)
            - (Vector2)scrollRect.transform.InverseTransformPoint(target.position);
        contentPanel.anchoredPosition -= v2offset;
    }

   
    /// <summary>
    /// Hides every car, steps the index one car up (side 1) or down (side -1), held at the first and
    /// last car by the clamps below, and shows that car. Any other side value leaves the index
    /// unchanged.
    /// </summary>
    public void changeCar(int side)
    {

        for (var i = 0; i < cars.Length; i++)
        {
            cars[i].SetActive(false);
        }

        // On car 2, side 1 takes this branch to 3 and the clamp returns it to 2; on car 0, side -1
        // gives -1 and the clamp returns 0. The else branches run only when the index is already
        // outside 0 to 2.
        if (side == 1)
        {
            if (currentcarnumber <= 2)
            {
                currentcarnumber++;

            }
            else
            {
                currentcarnumber = 0;

            }

        }
        if (side == -1)
        {


            if (currentcarnumber >= 0)
            {
                currentcarnumber--;

            }
            else
            {
                currentcarnumber = 2;

            }
        }

        if (currentcarnumber >2)
        {
            currentcarnumber--;
        }
        if (currentcarnumber < 0)
        {
            currentcarnumber++;
        }

        activeCar = cars[currentcarnumber];
        activeCar.SetActive(true);
    }

    public void setControlsplayerperfs(int c)
    {
        // 0 is steering, 1 touch and 2 tilt; any other value leaves the selector where it was but
        // is still saved.
        selector.gameObject.SetActive(true);

        if (c == 0)
        {
            selector.transform.position = steering.transform.position;


        }
        if (c == 1)
        {
            selector.transform.position = touch.transform.position;

        }
        if (c == 2)
        {
            selector.transform.position = titlt.transform.position;

        }

        PlayerPrefs.SetInt("Controls", c);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Saves the mission, then loads scene 1 at once through loadscene, without the car check in
    /// checkcarwithlevel, and moves the selector while the loading panel is up.
    /// </summary>
    public void setMissionsplayerperfs(int m)
    {
        CarSelectionPanel.gameObject.SetActive(false);
        PlayerPrefs.SetInt("Missons", m);
        PlayerPrefs.Save();
        Debug.Log("click on "+m);
        missionno = m;
        loadscene(1);
        selectorMission.gameObject.SetActive(true);
        // The ten branches come to this: the selector goes on M[m], or on M[m+1] when levelpassed
        // is above m and m is below 9, so pass 3 with m 1 picks M[2]. Values outside 0 to 9 leave
        // it where it was.
        if (m == 0)
        {
            selectorMission.transform.position = M[0].transform.position;
            if (levelpassed > m)
            {
                selectorMission.transform.position = M[1].transform.position;
            }

        }
        if (m == 1)
        {
            selectorMission.transform.position = M[1].transform.position;
            if (levelpassed > m)
            {
                selectorMission.transform.position = M[2].transform.position;
            }

        }
        if (m == 2)
        {
            selectorMission.transform.position = M[2].transform.position;
            if (levelpassed > m)
            {
                selectorMission.transform.position = M[3].transform.position;
            }

        }

        if (m == 3)
        {
            selectorMission.transform.position = M[3].transform.position;
            if (levelpassed > m)
            { 
                selectorMission.transform.position = M[4].transform.position;
            }

        }

        if (m == 4)
        {
            selectorMission.transform.position = M[4].transform.position;
            if (levelpassed > m)
            {
                selectorMission.transform.position = M[5].transform.position;
            }

        }

        if (m == 5)
        {
            selectorMission.transform.position = M[5].transform.position;
            if (levelpassed > m)
            {
                selectorMission.transform.position = M[6].transform.position;
            }

        }

        if (m == 6)
        {
            selectorMission.transform.position = M[6].transform.position;
            if (levelpassed > m)
            {
                selectorMission.transform.position = M[7].transform.position;
            }

        }

        if (m == 7)
        {
            selectorMission.transform.position = M[7].transform.position;
            if (levelpassed > m)
            {
                selectorMission.transform.position = M[8].transform.position;
            }

        }

        if (m == 8)
        {
            selectorMission.transform.position = M[8].transform.position;
            if (levelpassed > m)
            {
                selectorMission.transform.position = M[9].transform.position;
            }

        }

        if (m == 9)
        {
            selectorMission.transform.position = M[9].transform.position;
           

        }






    }

    /// <summary>
    /// Places the selector the same way as setMissionsplayerperfs but loads nothing; Start uses it
    /// to restore the saved mission.
    /// </summary>
    public void setMissionsplayerperfs_place(int m)
    {
        // Refreshes levelpassed from 'pass'; setMissionsplayerperfs also reads the refreshed
        // value.
        levelpassed = PlayerPrefs.GetInt("pass");
        PlayerPrefs.SetInt("Missons", m);
            PlayerPrefs.Save();
            Debug.Log("click on " + m);
            missionno = m;
        selectorMission.gameObject.SetActive(true);
        
        if (m == 0)
        {
            selectorMission.transform.position = M[0].transform.position;
        if (levelpassed > m)
        {
            selectorMission.transform.position = M[1].transform.position;
        }

    }
        if (m == 1)
        {
            selectorMission.transform.position = M[1].transform.position;
        if (levelpassed > m)
        {
            selectorMission.transform.position = M[2].transform.position;
        }

    }
        if (m == 2)
        {
            selectorMission.transform.position = M[2].transform.position;
        if (levelpassed > m)
        {
            selectorMission.transform.position = M[3].transform.position;
        }

    }

        if (m == 3)
        {
            selectorMission.transform.position = M[3].transform.position;
        if (levelpassed > m)
        { 
        selectorMission.transform.position = M[4].transform.position;
        }

    }

        if (m == 4)
        {
            selectorMission.transform.position = M[4].transform.position;
        if (levelpassed > m)
        {
            selectorMission.transform.position = M[5].transform.position;
        }

    }

        if (m == 5)
        {
            selectorMission.transform.position = M[5].transform.position;
        if (levelpassed > m)
        {
            selectorMission.transform.position = M[6].transform.position;
        }

    }

        if (m == 6)
        {
            selectorMission.transform.position = M[6].transform.position;
        if (levelpassed > m)
        {
            selectorMission.transform.position = M[7].transform.position;
        }

    }

        if (m == 7)
        {
            selectorMission.transform.position = M[7].transform.position;
        if (levelpassed > m)
        {
            selectorMission.transform.position = M[8].transform.position;
        }

    }

        if (m == 8)
        {
            selectorMission.transform.position = M[8].transform.position;
        if (levelpassed > m)
        {
            selectorMission.transform.position = M[9].transform.position;
        }

    }

        if (m == 9)
        {
            selectorMission.transform.position = M[9].transform.position;


    }

}

/// <summary>
/// 2 mutes and 1 unmutes through the global AudioListener.pause, and selectormutebtn shows only
/// while muted; any other value changes and saves nothing.
/// </summary>
public void setSoundMute(int value)
    {
        if (value == 2)
        {
            selectormutebtn.gameObject.SetActive(true);
            PlayerPrefs.SetInt("Soundss", value);
            PlayerPrefs.Save();
            AudioListener.pause = true;
        }
        if (value == 1)
        {
            selectormutebtn.gameObject.SetActive(false);
            PlayerPrefs.SetInt("Soundss", value);
            PlayerPrefs.Save();
            AudioListener.pause = false;

        }
    }

    public void  selectcar()
    {
        // Written without Save; the next PlayerPrefs.Save, such as the one in
        // setMissionsplayerperfs, writes it to disk with the rest.
        PlayerPrefs.SetInt("CarNo", currentcarnumber);

        cutScene1Cam.gameObject.SetActive(false);
        cutScene2Cam.gameObject.SetActive(true);

        openmissions();

    }

    void openmissions()
    {
        CarSelectionPanel.gameObject.SetActive(false);
        levelSelectionPanel.gameObject.SetActive(true);

        ConsoliAds.Instance.ShowAd(0);
    }

    public void backfromlevelpanel()
    {
        CarSelectionPanel.gameObject.SetActive(true);
        levelSelectionPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// The 300-cash reward is not granted here; it arrives only through OnRewardedVideoAdcomp when
    /// ConsoliAds raises its completed event.
    /// </summary>
    public void freeCoins()
    {
        ConsoliAds.Instance.ShowAd(2);
    }

    public void missionSelect(int scene)
    {
        checkcarwithlevel(scene);
    }


    /// <summary>
    /// Tests missionno, not the scene argument: missions 5 to 9 with car 0 show lockMissionPanel
    /// and load nothing. Mission 6 with car 0 is refused, while mission 6 with car 1 loads.
    /// </summary>
    public void checkcarwithlevel(int scene)
    {
        if (missionno >= 5 && missionno <= 9)
        {
            if (currentcarnumber == 0)
            {
                Debug.Log("cant use this car with this level");
                lockMissionPanel.gameObject.SetActive(true);

            }
            else
            {
                Debug.Log("okey");
                loadscene(scene);
            }
        }
        else
        {
            Debug.Log("level low");
            loadscene(scene);
        }

    }

    public void loadscene(int scene)
    {
        levelSelectionPanel.gameObject.SetActive(false);
        loadingImgBGPanel.gameObject.SetActive(true);
        // Starts the props moving and the robot walking as a backdrop while the coroutine loads.
        pcar1.GetComponent<SWS.splineMove>().StartMove();
        pcar2.GetComponent<SWS.splineMove>().StartMove();

        probot.GetComponent<SWS.splineMove>().StartMove();
        probot.GetComponent<Animator>().SetBool("walk", true);

        StartCoroutine(AsychronousSceneLoad(scene));

        // Hides the banner shown in Start before the new scene replaces the menu.
        ConsoliAds.Instance.hideAdmobBanner();
    }

    public void buyhealth()
    {
        Debug.Log("in buyheath");
        // With cash 1000, Healthprice 200, health 500 and healthaddition 250, this leaves cash 800
        // and health 750; neither write calls Save, so both reach disk at the next
        // PlayerPrefs.Save.
        if (cash_earned >= AssultRob.gameObject.GetComponent<RobotProperties>().Healthprice)
        {
            cash_earned= cash_earned - AssultRob.gameObject.GetComponent<RobotProperties>().Healthprice;
            PlayerPrefs.SetFloat("cash", cash_earned);

            PlayerPrefs.SetFloat("health", PlayerPrefs.GetFloat("health") + healthaddition);
        }
    }

    public void buyMissiles()
    {
        Debug.Log("in buyMissiles");
        // Follows the same pattern as buyhealth, using Missileprice and countMissile.
        if(cash_earned >= AssultRob.gameObject.GetComponent<RobotProperties>().Missileprice)
        {
            cash_earned = cash_earned - AssultRob.gameObject.GetComponent<RobotProperties>().Missileprice;
            PlayerPrefs.SetFloat("cash", cash_earned);

            PlayerPrefs.SetInt("CountofMissile", PlayerPrefs.GetInt("CountofMissile") + countMissile);
        }
    }


    IEnumerator AsychronousSceneLoad(int sceneIndex)
    {
        // Waits one frame so the loading panel switched on by loadscene is drawn before loading
        // starts.
        yield return null;

        AsyncOperation ao = SceneManager.LoadSceneAsync(sceneIndex);
        // While activation is held, Unity stops progress at 0.9 and isDone stays false, so this
        // loop keeps running until a key press releases it.
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            // Rescales 0 to 0.9 onto 0 to 1, so a raw 0.45 shows 50 %.
            float progress = Mathf.Clamp01(ao.progress / 0.9f);

            LoadingText.text = "Loading progress: " + (progress * 100) + " % ";
            LoadingBar.fillAmount = progress;

            // Depends on progress reading exactly 0.9f while activation is held; from then on,
            // every frame refills and shows the objective panel and checks for a key or mouse
            // press.
            if (ao.progress == 0.9f)
            {
                Debug.Log("Tap to start...");
                openObjectivePanel();
                if (Input.anyKeyDown)
                {
                    ao.allowSceneActivation = true;
                    // After activation is allowed, the objective panel's tween is told to close;
                    // the loop ends once Unity finishes switching scenes.
                    objectivePanel.gameObject.GetComponent<MyTweenerMM>().DisableDeactive();
                }
            }
            yield return null;
        }
    }

    public void openObjectivePanel()
    {
        // The text is chosen from the saved 'Missons' value, 0 to 9; any other value keeps the
        // previous text, but the panel is still shown.
        int mission_no = PlayerPrefs.GetInt("Missons");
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

        objectivePanel.gameObject.SetActive(true);
    }

    void ShowAdd(int scene)
    {
    }

    void OnRewardedVideoAdcomp()
    {
        // Grants 300 cash and saves at once; Update shows the new total on the next frame.
        PlayerPrefs.SetFloat("cash", PlayerPrefs.GetFloat("cash") + 300);
        PlayerPrefs.Save();
    }
    public void Turn_Panel_On()
    {
        // Undoes the hiding done in Start.
        CarSelectionPanel.SetActive(true);
    }
}
