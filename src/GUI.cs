/*
 * Runs the scene's UI, sound and bird shop from one component. Each frame, Update reads score and
 * the main camera's State string to swap backgrounds, scroll the cloud texture, toggle the hint
 * panel and unlock score achievements. It also copies DB.Instance.isSoundOn onto every audio
 * source and both sound button icons. Button handlers play the click clip, then change the State
 * string, reload the scene, open the store, or call the ads and play-service singletons. Buying or
 * selecting a bird writes birdbought, TotalCoins or BirdCount on DB.Instance and saves them, and
 * CheckBirds redraws the bird panel from those flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GUI : MonoBehaviour
{
	public Text scoreGame;
	public Text bestGame;
	public Text scoreGameover;
	public Text bestGameover;
	public Text bestMenu;
	public Text coinMenu;
	public Text coinGame;
	public Text coinGameover;
	public Text coinStore;
    public Text totalcoin;
    public Text shopCoin;
    public Text shopBest;
    public Text reachText;
    
	/// <summary>
	/// Update reads score every frame to choose the background band and the achievements, and
	/// nothing in this class changes it.
	/// </summary>
	public int coin = 0;
	public int diamond = 0;
	public int score = 0;
    public GameObject[] Playerbird;
    public Sprite ground1;
    public Sprite ground2;
    public Sprite ground3;
    public Sprite soundOn;
    public Sprite soundOff;
    public Sprite floorBird;
    public Sprite floorBird2;
    public GameObject background1;
    public GameObject background2;
    public GameObject background3;
    GameObject[] grounds;
    GameObject[] groundsOld;
    private GameObject Moon;
    private GameObject clouds;
    private GameObject bgCorners;
    private GameObject BuildingShadows;
	public Button SettingsSound;
	public Button MenuSound;
	public Button storeGame;
	public Button storeMenu;
	public Button storeGameOver;
	public Button storeCharacters;
	
	public GameObject bgSound;
	public GameObject coinSound;
	public GameObject jumpSound;
	public GameObject ClickAudio;
	public GameObject EnemyAudio;
	public GameObject LevelFailedAudio;
	public GameObject OwlAudio;
	public GameObject EnemyBirdAudio;
	public GameObject ScoreSound;
	
	//Reach Avatar
	public Image reachImage;

	/// <summary>
	/// OnEnable fills this before Start runs, so Start can read its clips; the "as" cast leaves it
	/// null if the "manager" resource is not a managerVars.
	/// </summary>
	public managerVars vars;
	
	void OnEnable()
	{
		
		vars = Resources.Load("manager") as managerVars;
		
	}
	//Button GameObjects
	public GameObject NoAdsButton;
	public GameObject PlayButton;
	public GameObject PauseButton;

	public GameObject HintPanelGame;
	public GameObject GiftAnimMenu;
    public GameObject AndroidBtn;
    public GameObject IOSBtn;
    public Button VideoBtn;
    public Button CoinBtn;
    public GameObject Unlockband;
    public GameObject Gameovertext;

    /// <summary>
    /// Update overwrites this with 0.1 or 0.05 once score passes 10; below that the cloud renderer
    /// is off and the value is not used.
    /// </summary>
    public float scrollSpeed;

    // Use this for initialization
    void Start () 
	{
        AndroidBtn.SetActive(true);

        //Loading AudioClips
        bgSound.GetComponent<AudioSource>().clip = vars.bgSound;
		ClickAudio.GetComponent<AudioSource>().clip = vars.ClickSound;
		coinSound.GetComponent<AudioSource>().clip = vars.coinSound;
		OwlAudio.GetComponent<AudioSource>().clip = vars.OwlSound;
		EnemyBirdAudio.GetComponent<AudioSource>().clip = vars.EnemyBirdSound;
		ScoreSound.GetComponent<AudioSource>().clip = vars.ScoreSound;
			
		//Playing gameMusic
		bgSound.GetComponent<AudioSource>().Play();

        // GameObject.Find matches by name and gives null when no object has that name; clouds is
        // used in every score band in Update and Moon at 30 and above, so the scene needs objects
        // named "Clouds" and "Moon".
        Moon = GameObject.Find("Moon");
        clouds = GameObject.Find("Clouds");
        bgCorners = GameObject.Find("BgCorners");
        BuildingShadows = GameObject.Find("cloudbg");
			
        // The banner is shown only when both flags are true; in every other case it is removed.
        if(DB.Instance.canShowBanner && DB.Instance.canShowAds)
        {
            AdsHelper.Instance.ShowBannerAd();
        }else
        {
            AdsHelper.Instance.RemoveBannerAd();
        }
		
		
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		grounds = GameObject.FindGameObjectsWithTag("Ground"); //All The Moving Grounds
		groundsOld = GameObject.FindGameObjectsWithTag("GroundOld");//The 3 Grounds
		
		//Conditions For Background Change
		if(Camera.main.GetComponent<State>().state == "Birds" || Camera.main.GetComponent<State>().state == "GameOver")
		{
            CheckBirds();
        }

        // Score bands: 30 and above, 11 to 29, and 10 or less. For example, score 29 takes the
        // middle branch, hides background1, sets the speed to 0.05 and, because 29 >= 28, turns on
        // background3.
        if(score >= 30)
        {
            background2.SetActive(false);
            clouds.GetComponent<MeshRenderer>().enabled = true;
            Moon.GetComponent<SpriteRenderer>().enabled = true;
            scrollSpeed = 0.1f;
            // The offset grows with elapsed time, so the cloud texture slides sideways; at
            // Time.time 20 s and speed 0.1 the offset is 2.0.
            float offset = Time.time * scrollSpeed;
            clouds.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
			Achievements2to9();
        }else if (score >10 && score <30)
        {
            background1.SetActive(false);
            clouds.GetComponent<MeshRenderer>().enabled = true;
            scrollSpeed = 0.05f;
            float offset = Time.time * scrollSpeed;
            clouds.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            // From 28 to 29, the next background is shown and background2 starts animating, ahead
            // of the 30+ band that hides background2.
            if(score >= 28)
            {
                background3.SetActive(true);
                background2.GetComponent<Animator>().enabled = true;
            }
			if(score == 20)
			{
				PlayService.Instance.OnUnlockAchievment1();
			}
        }else
        {
            background2.SetActive(false);
            background3.SetActive(false);
            clouds.GetComponent<MeshRenderer>().enabled = false;
            // The hint panel stays visible for scores 0 and 1 and is hidden from 2 on, within this
            // low band.
            if (score >= 2)
            {
                HintPanelGame.SetActive(false);
            }else
            {
                HintPanelGame.SetActive(true);
            }
            // From 8 to 10, background2 is turned on and background1 starts animating, ahead of
            // the 11+ band that hides background1.
            if (score >= 8)
            {
            background2.SetActive(true);
            background1.GetComponent<Animator>().enabled = true;
            }
        }
        // The sound state is applied again every frame, so soundBtn only has to flip the flag and
        // the mute settings follow on the next Update.
        if (DB.Instance.isSoundOn)
        {
            soundonConditions();
        }else
        {
            soundOffConditions();
        }
    }

    //Function for the behaviour of birds
    void CheckBirds()
    {
        // Only the coin total is refreshed here, and a space is put in front of the number.
        shopCoin.text = " " + DB.Instance.TotalCoins.ToString();
        // The unlockAt2 check comes first so the higher tier wins. Reaching it also implies
        // unlockAt1, so both birdbought[6] and birdbought[7] are set in this branch.
        if(DB.Instance.BestScore >=vars.unlockAt2)
        {
            Gameovertext.SetActive(true);
            Unlockband.SetActive(false);
            reachImage.enabled = false;
            DB.Instance.birdbought[6] = 1;
            DB.Instance.birdbought[7] = 1;
            DB.Instance.SaveData();
        }else if (DB.Instance.BestScore >= vars.unlockAt1)
        {
            DB.Instance.birdbought[6] = 1;
            DB.Instance.SaveData();
            // With unlockAt2 at 50, for example, this reads "REACH 50TH FLOOR TO UNLOCK!".
            reachText.text = "REACH " + vars.unlockAt2 + "TH FLOOR TO UNLOCK!";
            reachImage.sprite = floorBird2;
            Gameovertext.SetActive(false);
        }else
        {
            reachText.text = "REACH " + vars.unlockAt1 + "TH FLOOR TO UNLOCK!";
            reachImage.sprite = floorBird;
            Gameovertext.SetActive(false);
        }
        // For each coin bird that is owned (indices 1 to 5), the Text child is hidden, the first
        // and third Image found in hierarchy order are shown and the second is hidden. Each
        // Playerbird entry therefore needs at least three Image components; index 0 is never
        // changed here.
        if (DB.Instance.birdbought[1] == 1)
        {
            Playerbird[1].GetComponentInChildren<Text>().enabled = false;
            Image[] tempImages = Playerbird[1].GetComponentsInChildren<Image>();
            tempImages[0].enabled = true;
            tempImages[1].enabled = false;
            tempImages[2].enabled = true;
        }
        if (DB.Instance.birdbought[2] == 1)
        {
            Playerbird[2].GetComponentInChildren<Text>().enabled = false;
            Image[] tempImages = Playerbird[2].GetComponentsInChildren<Image>();
            tempImages[0].enabled = true;
            tempImages[1].enabled = false;
            tempImages[2].enabled = true;
        }
        if (DB.Instance.birdbought[3] == 1)
        {
            Playerbird[3].GetComponentInChildren<Text>().enabled = false;
            Image[] tempImages = Playerbird[3].GetComponentsInChildren<Image>();
            tempImages[0].enabled = true;
            tempImages[1].enabled = false;
            tempImages[2].enabled = true;
        }
        if (DB.Instance.birdbought[4] == 1)
        {
            Playerbird[4].GetComponentInChildren<Text>().enabled = false;
            Image[] tempImages = Playerbird[4].GetComponentsInChildren<Image>();
            tempImages[0].enabled = true;
            tempImages[1].enabled = false;
            tempImages[2].enabled = true;
        }
        if (DB.Instance.birdbought[5] == 1)
        {
            Playerbird[5].GetComponentInChildren<Text>().enabled = false;
            Image[] tempImages = Playerbird[5].GetComponentsInChildren<Image>();
            tempImages[0].enabled = true;
            tempImages[1].enabled = false;
            tempImages[2].enabled = true;
        }
        // The score-unlocked birds (indices 6 and 7) keep their second Image and set it to opaque
        // white instead of hiding it.
        if (DB.Instance.birdbought[6] == 1)
        {
            Playerbird[6].GetComponentInChildren<Text>().enabled = false;
            Image[] tempImages = Playerbird[6].GetComponentsInChildren<Image>();
            tempImages[0].enabled = true;
            tempImages[1].color = new Color32(255, 255, 255, 255);
        }
        if (DB.Instance.birdbought[7] == 1)
        {
            Playerbird[7].GetComponentInChildren<Text>().enabled = false;
            Image[] tempImages = Playerbird[7].GetComponentsInChildren<Image>();
            tempImages[0].enabled = true;
            tempImages[1].color = new Color32(255, 255, 255, 255);
        }
    }
    //Function For The Buying Various Birds
    public void buyBird(Button button)
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        switch (button.name)
        {
            //Unlocked by Default
            case "Bird1":
                // Bird1 has no ownership check and can always be selected.
                DB.Instance.BirdCount = 0;
                Destroy(GameObject.FindGameObjectWithTag("Player"));
                Camera.main.GetComponent<State>().state = "Menu";
				UnlockAchieve();
                DB.Instance.SaveData();
                break;
            //Buy Bird for Coins
            case "Bird2":
                if (DB.Instance.birdbought[1] == 0)
                {
                    // Example: with TotalCoins 120 and bird2Price 100, the flag is set and 20
                    // coins remain; with 80 coins the alert opens instead. SaveData runs after
                    // either outcome.
                    if (DB.Instance.TotalCoins >= vars.bird2Price)
                    {
                        DB.Instance.birdbought[1] = 1;
                        DB.Instance.TotalCoins -= vars.bird2Price;
						UnlockAchieve();
                    }
                    else
                    {
                        // OnokStore is passed as the alert's first callback and opens the store
                        // prefab.
                        AdsHelper.Instance.ShowAlert("SORRY", "Not Enough Coins,Purchase from Store", OnokStore, null);
                    }
                }
                else
                {
                    DB.Instance.BirdCount = 1;
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                    Camera.main.GetComponent<State>().state = "Menu";
                }
                DB.Instance.SaveData();
                break;
            case "Bird3":
                if (DB.Instance.birdbought[2] == 0)
                {
                    if (DB.Instance.TotalCoins >= vars.bird3Price)
                    {
                        DB.Instance.birdbought[2] = 1;
                        DB.Instance.TotalCoins -= vars.bird3Price;
						UnlockAchieve();
                    }
                    else
                    {
                        AdsHelper.Instance.ShowAlert("SORRY", "Not Enough Coins,Purchase from Store", OnokStore, null);
                    }
                }
                else
                {
                    DB.Instance.BirdCount = 2;
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                    Camera.main.GetComponent<State>().state = "Menu";
                }
                DB.Instance.SaveData();
                break;
            case "Bird4":
                if (DB.Instance.birdbought[3] == 0)
                {
                    if (DB.Instance.TotalCoins >= vars.bird4Price)
                    {
                        DB.Instance.birdbought[3] = 1;
                        DB.Instance.TotalCoins -= vars.bird4Price;
						UnlockAchieve();
                    }
                    else
                    {
                        AdsHelper.Instance.ShowAlert("SORRY", "Not Enough Coins,Purchase from Store", OnokStore, null);
                    }
                }
                else
                {
                    DB.Instance.BirdCount = 3;
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                    Camera.main.GetComponent<State>().state = "Menu";
                }
                DB.Instance.SaveData();
                break;
            case "Bird5":
                if (DB.Instance.birdbought[4] == 0)
                {
                    if (DB.Instance.TotalCoins >= vars.bird5Price)
                    {
                        DB.Instance.birdbought[4] = 1;
                        DB.Instance.TotalCoins -= vars.bird5Price;
						UnlockAchieve();
                    }
                    else
                    {
                        AdsHelper.Instance.ShowAlert("SORRY", "Not Enough Coins,Purchase from Store", OnokStore, null);
                    }
                }
                else
                {
                    DB.Instance.BirdCount = 4;
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                    Camera.main.GetComponent<State>().state = "Menu";
                }
                DB.Instance.SaveData();
                break;
            case "Bird6":
                if (DB.Instance.birdbought[5] == 0)
                {
                    if (DB.Instance.TotalCoins >= vars.bird6Price)
                    {
                        DB.Instance.birdbought[5] = 1;
                        DB.Instance.TotalCoins -= vars.bird6Price;
						UnlockAchieve();
                    }
                    else
                    {
                        AdsHelper.Instance.ShowAlert("SORRY", "Not Enough Coins,Purchase from Store", OnokStore, null);
                    }
                }
                else
                {
                    DB.Instance.BirdCount = 5;
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                    Camera.main.GetComponent<State>().state = "Menu";
                }
                DB.Instance.SaveData();
                break;
            //Unlocked by Reaching Certain Score
            case "Bird7":
                // Bird7 and Bird8 can only be selected here, never bought; their flags are set by
                // CheckBirds once BestScore reaches vars.unlockAt1 or vars.unlockAt2.
                if (DB.Instance.birdbought[6] == 1)
                {
                    DB.Instance.BirdCount = 6;
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                    Camera.main.GetComponent<State>().state = "Menu";
					UnlockAchieve();
                    DB.Instance.SaveData();
                }
                break;
            case "Bird8":
                if (DB.Instance.birdbought[7] == 1)
                {
                    DB.Instance.BirdCount = 7;
                    Destroy(GameObject.FindGameObjectWithTag("Player"));
                    Camera.main.GetComponent<State>().state = "Menu";
                    DB.Instance.SaveData();
                }
                break;
        }
    }
    //Button Call
    public void birdsBtn()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        Camera.main.GetComponent<State>().state = "Birds";
    }
    //button Call
	public void taptoStartBtn()
	{
        
        ClickAudio.GetComponent<AudioSource>().Play();
        // DB.Instance.gameBanner decides whether a banner is requested or removed each time this
        // button is pressed.
        if (DB.Instance.gameBanner)
        {
            AdsHelper.Instance.RequestBanner();
        }else
        {
            AdsHelper.Instance.RemoveBannerAd();
        }
        // The same button makes the bird jump during Game. In any other state it starts a run: it
        // counts the restart, checks the restart achievements on the new count, sets the run flags
        // and switches to Game.
        if (Camera.main.GetComponent<State>().state == "Game")
		{
			GameObject.FindGameObjectWithTag ("Player").GetComponent<BirdControl>().JumpFunc();
		}else 
		{
			DB.Instance.gamerestartCount++;
			Achievements13to15();
			DB.Instance.isContinued = true;
			DB.Instance.badgeDisable = true;
			DB.Instance.birdmovement = true;
        	Camera.main.GetComponent<State>().state = "Game";
		}
        
	}
    //Button Call
	public void retryBtn()
	{
        
        ClickAudio.GetComponent<AudioSource>().Play();
        // Reloads the current scene by index; isContinued is set after the load call.
        Application.LoadLevel (Application.loadedLevel);
		DB.Instance.isContinued = true;
	}
    //Button Call
    public void rateBtn()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        Application.OpenURL(vars.rateUrl);
    }
    //To Show Leader Board
	public void leaderBtn()
	{
		ClickAudio.GetComponent<AudioSource>().Play();
		PlayService.Instance.OnShowLeaderBoard();
	}
    //Button Call
    public void OnMoreGames()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
		Application.OpenURL("https://play.google.com/store/search?q=seltedex&c=apps");
    }
    //Button Call
    public void OnAchievements()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        PlayService.Instance.OnShowAchievemts();
    }
    //ButtonCall
	public void settingsBtn()
	{
		
		ClickAudio.GetComponent<AudioSource>().Play();
		Camera.main.GetComponent<State>().state = "Settings";
	}
    //Button Call
	public void settingsclose()
	{
		
		ClickAudio.GetComponent<AudioSource>().Play();
        // The close animation plays first, and the coroutine switches back to Menu once it has had
        // time to run.
        Camera.main.GetComponent<State>().settings.GetComponent<Animator>().Play("SettingsPanelClose");
        StartCoroutine(OnSettingsClose());
	}
    //To Close settingsPanel
    IEnumerator OnSettingsClose()
    {
        // WaitForSeconds counts scaled time, so the 0.3 s delay only passes while Time.timeScale
        // is above zero.
        yield return new WaitForSeconds(0.3f);
        Camera.main.GetComponent<State>().state = "Menu";
    }
    //Button Call
	public void backBtn()
	{
		ClickAudio.GetComponent<AudioSource>().Play();
		Application.LoadLevel(Application.loadedLevel);
	}
    //Button Call
    public void BirdsPanelClose()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        // The birds panel reuses the settings panel's close animation name and the same delayed
        // return to Menu.
        Camera.main.GetComponent<State>().birds.GetComponent<Animator>().Play("SettingsPanelClose");
        StartCoroutine(OnSettingsClose());
    }
    //Button Call
    public void backGameOverStoreBtn()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        Application.LoadLevel(Application.loadedLevel);
    }
    //Button Call
    public void soundBtn()
    {
        // Only the flag changes here; Update applies the mute settings and icons on the next
        // frame.
        ClickAudio.GetComponent<AudioSource>().Play();
        if (DB.Instance.isSoundOn)
        {
            DB.Instance.isSoundOn = false;
        }else
        {
            DB.Instance.isSoundOn = true;
        }
    }
    //Button Call
    public void RestorePurchase()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        Purchaser.Instance.RestorePurchases();
    }
    //Button Call
    public void OnPause()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        PauseButton.SetActive(false);
        PlayButton.SetActive(true);
        // A time scale of 0 stops scaled time until OnPausePlay sets it back to 1.
        Time.timeScale = 0;
        if (DB.Instance.canShowAds && DB.Instance.canShowInterstitial)
        {
            AdsHelper.Instance.ShowInterstitial();
        }
    }
    //Button Call
    public void OnPausePlay()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        PauseButton.SetActive(true);
        PlayButton.SetActive(false);
        Time.timeScale = 1;
    }
    //Button Call
    public void OnStore()
    {
        // Three store buttons are made non-interactable when the store opens; storeGame is not
        // touched.
        storeMenu.interactable = false;
        storeGameOver.interactable = false;
        storeCharacters.interactable = false;
        ClickAudio.GetComponent<AudioSource>().Play();
        GameObject storePrefab = Instantiate(Resources.Load("Prefabs/Store")) as GameObject;
        // Passing false keeps the prefab's local layout under CanvasTop instead of keeping its
        // world position.
        storePrefab.transform.SetParent(GameObject.Find("CanvasTop").transform, false);
    }
    //Button Call
    public void NoAds()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        Purchaser.Instance.BuyNoAdsNonConsumable();
    }
    //Button Call
    public void Oninfo()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        Application.OpenURL("http://seltedex.example/appsandgames/");
    }
    //Unlock The Achievements
    void Achievements2to9()
	{
		// Each check needs an exact score, and this runs only while score is 30 or more, so every
		// threshold from 50 to 1000 can be hit.
		if (score == 50) 
		{
			PlayService.Instance.OnUnlockAchievment2();
		}else if(score == 100)
		{
			 PlayService.Instance.OnUnlockAchievment3();
		}else if(score == 150)
		{
			 PlayService.Instance.OnUnlockAchievment4();
		}else if(score == 200)
		{
			 PlayService.Instance.OnUnlockAchievment5();
		}else if(score == 250)
		{
			 PlayService.Instance.OnUnlockAchievment6();
		}else if(score == 300)
		{
			 PlayService.Instance.OnUnlockAchievment7();
		}else if(score == 500)
		{
			 PlayService.Instance.OnUnlockAchievment8();
		}else if(score == 1000)
		{
			 PlayService.Instance.OnUnlockAchievment9();
		}
	}
	void Achievements13to15()
	{
		// Called right after gamerestartCount is incremented, so these unlock on exactly the 20th,
		// 100th and 500th start.
		switch (DB.Instance.gamerestartCount) 
		{
		case 20:
			 PlayService.Instance.OnUnlockAchievment13();
			break;
		case 100:
			 PlayService.Instance.OnUnlockAchievment14();
			 break;
		case 500:
			 PlayService.Instance.OnUnlockAchievment15();
			 break;
		}
	}

    /// <summary>
    /// Filled by UnlockAchieve just before Achievements16to18 reads it.
    /// </summary>
    int ownedBirds = 0;
    void UnlockAchieve()
    {

        // The count is rebuilt from zero on each call, so calling it again does not add to it
        // twice.
        ownedBirds = 0;

        // Counts every index whose flag is 1; for example, flags at indices 1 and 2 give 2, which
        // unlocks achievement 16.
        for (int i = 0; i < DB.Instance.birdbought.Count; i++)
        {
            if (DB.Instance.birdbought[i] == 1)
            {
                ownedBirds++;
            }  
        }
        Achievements16to18();
        
    }
    void Achievements16to18()
    {
        // ownedBirds holds one value, so at most one of these checks matches on a call.
        if (ownedBirds == 2)
        {
            PlayService.Instance.OnUnlockAchievment16();
        }
        if (ownedBirds == 4)
        {
            PlayService.Instance.OnUnlockAchievment17();
        }
        if (ownedBirds == 6)
        {
            PlayService.Instance.OnUnlockAchievment18();
        }
    }
    //Screenshot
    public void TakeScreenShot()
    {
        // The path is the persistent data folder plus the screenshot name from AdsHelper; any file
        // already at that path is deleted before the new capture is requested.
        AdsHelper.Instance.gamescreenShotPath = Application.persistentDataPath + "/" + AdsHelper.Instance.screenshotName;
        if (System.IO.File.Exists(AdsHelper.Instance.gamescreenShotPath))
        {
            System.IO.File.Delete(AdsHelper.Instance.gamescreenShotPath);
        }
        Application.CaptureScreenshot(AdsHelper.Instance.screenshotName);
    }
    void soundonConditions()
    {
        // The icon sits on child 0 of the settings button and on child 1 of the menu button, so
        // both children must exist.
        SettingsSound.transform.GetChild(0).GetComponent<Image>().sprite = soundOn;
        MenuSound.transform.GetChild(1).GetComponent<Image>().sprite = soundOn;
        bgSound.GetComponent<AudioSource>().mute = false;
        EnemyAudio.GetComponent<AudioSource>().mute = false;
        coinSound.GetComponent<AudioSource>().mute = false;
        jumpSound.GetComponent<AudioSource>().mute = false;
        LevelFailedAudio.GetComponent<AudioSource>().mute = false;
        ClickAudio.GetComponent<AudioSource>().mute = false;
        OwlAudio.GetComponent<AudioSource>().mute = false;
        EnemyBirdAudio.GetComponent<AudioSource>().mute = false;
        ScoreSound.GetComponent<AudioSource>().mute = false;
    }
    void soundOffConditions()
    {
        SettingsSound.transform.GetChild(0).GetComponent<Image>().sprite = soundOff;
        MenuSound.transform.GetChild(1).GetComponent<Image>().sprite = soundOff;
        bgSound.GetComponent<AudioSource>().mute = true;
        EnemyAudio.GetComponent<AudioSource>().mute = true;
        coinSound.GetComponent<AudioSource>().mute = true;
        jumpSound.GetComponent<AudioSource>().mute = true;
        LevelFailedAudio.GetComponent<AudioSource>().mute = true;
        ClickAudio.GetComponent<AudioSource>().mute = true;
        OwlAudio.GetComponent<AudioSource>().mute = true;
        EnemyBirdAudio.GetComponent<AudioSource>().mute = true;
        ScoreSound.GetComponent<AudioSource>().mute = true;
    }
    /// <summary>
    /// Does the same as OnStore but leaves the store buttons interactable; the not-enough-coins
    /// alert calls it.
    /// </summary>
    void OnokStore()
    {
        ClickAudio.GetComponent<AudioSource>().Play();
        GameObject storePrefab = Instantiate(Resources.Load("Prefabs/Store")) as GameObject;
        storePrefab.transform.SetParent(GameObject.Find("CanvasTop").transform, false);
    }
}
