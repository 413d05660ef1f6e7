/*
 * Runs the game's menus, wave cycle and ad calls from one scene object, and shares game state with
 * other scripts through public static fields such as gameState, score, lives and waveNum. Start
 * finds the UI elements by name, restores the sound, music and control choices from PlayerPrefs,
 * sets up ads on platformVersion 0 or 3, and builds a first formation. FixedUpdate then triggers
 * alien dives each physics step and calls nextLevel when a wave is cleared or gameOver when
 * gameState is 3. nextLevel clears the old wave and schedules startAttack, which builds the next
 * formation and resumes play. The button handlers switch between the start, settings and pause
 * views and save the player's choices.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class menu : MonoBehaviour
{
    /// <summary>
    /// Passed to BannerView in Start.
    /// </summary>
    private const string ANDROID_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    /// <summary>
    /// Passed to InterstitialAd in Start.
    /// </summary>
    private const string ANDROID_INTERSTITIAL_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
    /// <summary>
    /// Selects the ad branches and the store link; its values match the platform constants below,
    /// and it defaults to 0.
    /// </summary>
    public static int platformVersion;
    private AdRequest banner_request;
    private BannerView bannerView;
    private AdRequest inter_request;
    private InterstitialAd interstitial;

    public static bool amazonInterReady;

    private const int ANDROIDVERSION = 0;
    private const int ANDROIDAMAZON = 3;
    private const int IOSVERSION = 5;
    private const int IOSSMALLVERSION = 6;

    private float fadeCol = 0.5f;
    //global variables
    public static int gameState;
    /// <summary>
    /// 0 is tilt, 1 is left-handed buttons and 2 is right-handed buttons; the value is kept in
    /// PlayerPrefs under "controls".
    /// </summary>
    public static int controls;
    public static int lives = 3;
    public static int score;
    public static int bonusPoints;
    public static Text scoreText;
    public static Text highScoreText;
    public static Text levelText;
    /// <summary>
    /// The starting 4 only shapes the formation Start builds; startGame sets it to 0 so that
    /// nextLevel raises it to 1.
    /// </summary>
    public static int waveNum = 4;
    public static float groupPos;
    public static int aliensKilled;
    public static int highScore;
    public static int aliensLeft;
    public static Image staticImage;
    public static Image startGameImage;
    public static Image gameOverImage;
    public static Image settingsButtonImage;
    public static Image pauseImage;
    public static Image titleImage;
    public static Image backImage;
    private Image soundOnImage;
    private Image soundOffImage;
    private Image musicOnImage;
    private Image musicOffImage;
    public Image controlsLeftImage;
    public Image controlsRightImage;
    public Image controlsTiltImage;
    public Image leftButton;
    public Image rightButton;
    public Image fireButton;

    public GameObject settingsScreen;
    public GameObject myShip;
    public static GameObject gameScreen;
    //teomp vars
    private GameObject[] del;
    private GameObject tempAlien;
    /// <summary>
    /// Index is row * 10 + column, filled by setupFormation.
    /// </summary>
    private GameObject[] aliens = new GameObject[30];
    private float zStart;
    private float zGap;
    private float xStart;
    private float xGap;
    private float shipSize;
    public static float alienXSpeed = 30f;
    private int song = 1;
    public AudioClip song1;
    public AudioClip song2;
    /// <summary>
    /// Awake uses this as the physics step, so FixedUpdate runs about 33 times per game second.
    /// </summary>
    public static float gameSpeed = 0.03f;

    public static int formTimer = 9990;
    private float alienSpeed = 1f;
    public static float edgePos = 10f;
    
    private void Awake(){
        Camera.main.aspect = 0.7f;
        Time.fixedDeltaTime = gameSpeed;
    }

    /// <summary>
    /// Called by name through Invoke, so the name must stay as it is. It relies on interstitial and
    /// inter_request that Start creates, and loads nothing on other platforms.
    /// </summary>
    private void startToLoadInterstitials()
    {
        switch (platformVersion) {
            case ANDROIDVERSION:
            case ANDROIDAMAZON:
                interstitial.LoadAd(inter_request);
                break;
        }
    }

    public void OnInterstitialClosed() {
        // Loads the next ad 20 seconds after one closes; Start subscribes this to AdClosed.
        Invoke("startToLoadInterstitials", 20);
    }

    void OnBannerLoaded() {
    }

	/// <summary>
	/// Shows the ad only if one has finished loading, and otherwise does nothing and does not
	/// retry.
	/// </summary>
	public void showInter() {
        switch (platformVersion) {
            case ANDROIDVERSION:
            case ANDROIDAMAZON:
                if (interstitial.IsLoaded()) {
                    interstitial.Show();
                }
                break;
            case IOSVERSION:
                break;
        }
	}

    public void showBanner() {
        switch (platformVersion) {

            case ANDROIDVERSION:
            case ANDROIDAMAZON:
                break;
            case IOSVERSION:
                break;
        }
    }

    private void Start()
    {
        switch (platformVersion) {
            case ANDROIDVERSION:
            case ANDROIDAMAZON:
                // Any exception from ad setup is swallowed here, so the UI setup below still runs.
                try
                {
                    //banner
                    BannerView bannerView = new BannerView(ANDROID_BANNERS_AD_UNIT_ID, AdSize.SmartBanner, AdPosition.Top);
                    banner_request = new AdRequest.Builder().Build();
                    bannerView.LoadAd(banner_request);
                    //inter
                    interstitial = new InterstitialAd(ANDROID_INTERSTITIAL_AD_UNIT_ID);
                    // The handler is attached before the first load, so every ad that is later
                    // closed schedules the next one.
                    interstitial.AdClosed += (sender, args) => OnInterstitialClosed();
                    inter_request = new AdRequest.Builder().Build();
                    // The first interstitial load is delayed 10 seconds.
                    Invoke("startToLoadInterstitials", 10);
                }
                catch
                {
                }
                break;
            case 2:
                break;
            case IOSVERSION:
                try
                {
                }
                catch
                {
                }
                break;
            case IOSSMALLVERSION:
                break;
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        //find the screen objects
        scoreText = GameObject.Find("score").GetComponent<Text>();
        scoreText.text = "Score 0";
        // Uses 1650 when no high score has been saved yet.
        highScore = PlayerPrefs.GetInt("high",1650);
        highScoreText = GameObject.Find("highScoreValue").GetComponent<Text>();
        highScoreText.text = "High Score " + highScore;
        // Stays hidden until a game beats the record or the settings screen opens.
        highScoreText.enabled = false;
        levelText = GameObject.Find("level").GetComponent<Text>();
        levelText.enabled = false;
        startGameImage = GameObject.Find("start").GetComponent<Image>();
        titleImage = GameObject.Find("title").GetComponent<Image>();
        staticImage = GameObject.Find("run").GetComponent<Image>();
        gameOverImage = GameObject.Find("gameOver").GetComponent<Image>();
        settingsButtonImage = GameObject.Find("settings").GetComponent<Image>();
        pauseImage = GameObject.Find("pause").GetComponent<Image>();
        backImage = GameObject.Find("back").GetComponent<Image>();
        backImage.enabled = false;
        leftButton = GameObject.Find("left").GetComponent<Image>();
        rightButton = GameObject.Find("right").GetComponent<Image>();
        fireButton = GameObject.Find("fire").GetComponent<Image>();
        controlsLeftImage = GameObject.Find("onLeft").GetComponent<Image>();
        controlsRightImage = GameObject.Find("onRight").GetComponent<Image>();
        controlsTiltImage = GameObject.Find("tilt").GetComponent<Image>();
        settingsScreen = GameObject.Find("settingsScreen");

        soundOnImage = GameObject.Find("soundOn").GetComponent<Image>();
        soundOffImage = GameObject.Find("soundOff").GetComponent<Image>();
        musicOnImage = GameObject.Find("musicOn").GetComponent<Image>();
        musicOffImage = GameObject.Find("musicOff").GetComponent<Image>();

        gameScreen = GameObject.Find("gameScreen");

        // The default of 1 turns sound on the first time the game runs.
        if (PlayerPrefs.GetInt("sound",1)== 1)
            soundYes();
        else
            soundNo();
        // Random.Range with ints excludes the upper bound, so song becomes 1 or 2. Nothing plays
        // here; startGame starts the music.
        if (PlayerPrefs.GetInt("music", 1) == 1)
            song = Random.Range(1, 3);
        else
            song = 0;
        controls = PlayerPrefs.GetInt("controls",0);
        
        showButtons(); //update button positions from setteings
        settingsOff(); //turn off settings
        
        // Builds a formation at the initial waveNum of 4 before any game starts. FixedUpdate skips
        // only state 2, so these aliens can dive on the start screen too.
        setupFormation();
    }

    /// <summary>
    /// Time.timeScale 0 stops these steps, which is how pauseGame freezes the waves.
    /// </summary>
    void FixedUpdate(){
        if (gameState == 2)
            return;
        // A dive is forced once more than 27 - waveNum aliens are dead; otherwise it is random.
        // For example, at wave 1 with 10 kills, Random.Range(1, 403) returns 1 to 402 and must
        // beat 390, which is 12 chances in 402. With 0 kills it must beat 410, so no random dive
        // is possible at that wave.
        if (aliensKilled > 27 - waveNum || Random.Range(1, 400 + waveNum * 3) > 410 - aliensKilled * 2)
        {
            // Picks any of the 30 slots, killed aliens included.
            aliens[Random.Range(0, 30)].GetComponent<alien>().startDive();
        }
        // Requires state 1, so the backdrop formation in state 0 never starts a level.
        if (gameState == 1 && aliensLeft <= 0)
            nextLevel();
        // gameOver sets state 0, so it runs once per game over.
        if (gameState == 3)
            gameOver();
    }

    /// <summary>
    /// Places 3 rows of 10 at x 0, 2.2 up to 19.8 and z 13, 18 and 23. The float cast keeps
    /// waveNum/100 from truncating to 0, so wave 1 gets alienSpeed 0.065 and wave 5 gets 0.105.
    /// </summary>
    private void setupFormation()
    {
        zStart = 13;
        zGap = 5f;
        xStart = 0;
        xGap = 2.2f;
        shipSize = 0.6f;
        alienSpeed = 0.055f + (float)waveNum/100;
        // Overrides the field's starting value of 10.
        edgePos = 11f;
        for (int x = 0; x < 10; x++)
        { //first lert
            tempAlien = Instantiate(Resources.Load("alien0"), new Vector3(xStart + x * xGap, 0, zStart), Quaternion.identity) as GameObject;
            setAlien(1);
            aliens[x] = tempAlien;
            //secodn
            tempAlien = Instantiate(Resources.Load("alien1"), new Vector3(xStart + x * xGap, 0, zStart + zGap), Quaternion.identity) as GameObject;
            setAlien(2);
            aliens[10 + x] = tempAlien;
            //third
            tempAlien = Instantiate(Resources.Load("alien2"), new Vector3(xStart + x * xGap, 0, zStart + 2 * zGap), Quaternion.identity) as GameObject;
            setAlien(3);
            aliens[20 + x] = tempAlien;
        }
    }

    /// <summary>
    /// Sets sideways speed from waveNum and the row (1 to 3) of tempAlien, so it must run right
    /// after each Instantiate. At wave 2 (alienSpeed 0.075), row 2 gets -0.15 and the other rows
    /// get 0.15. Wave 5 and later use the default case, which moves each row at a different speed.
    /// </summary>
    private void setAlien(int row){
        tempAlien.transform.localScale = new Vector3(shipSize, shipSize, shipSize);
        switch (waveNum)
        {
            case 1:
                tempAlien.GetComponent<alien>().xSpeed = 2f * alienSpeed;
                break;
            case 2:
                if (row == 2)
                    tempAlien.GetComponent<alien>().xSpeed = -2f * alienSpeed;
                else
                    tempAlien.GetComponent<alien>().xSpeed = 2f * alienSpeed;
                break;
            case 3:
                if (row == 2)
                    tempAlien.GetComponent<alien>().xSpeed = 2f * alienSpeed;
                else
                    tempAlien.GetComponent<alien>().xSpeed = -2f * alienSpeed;
                break;
            case 4:
                if (row == 1)
                    tempAlien.GetComponent<alien>().xSpeed = 2.2f * alienSpeed;
                else
                    tempAlien.GetComponent<alien>().xSpeed = -2.2f * alienSpeed;
                break;
            default:
                if (row == 1)
                    tempAlien.GetComponent<alien>().xSpeed = 2f * alienSpeed;
                else if (row == 2)
                    tempAlien.GetComponent<alien>().xSpeed = -2.2f * alienSpeed;
                else
                    tempAlien.GetComponent<alien>().xSpeed = 2.5f * alienSpeed;
                break;
        }

    }

    //SERIES OF FUNCTIONS THAT CHANGE PHASES OF THE GAME
    private void nextLevel(){ //initiate next level
        // State 2 keeps FixedUpdate from calling nextLevel again while aliensLeft is still 0
        // during the two-second wait.
        gameState = 2;
        //remove stuff from previous level
        del = GameObject.FindGameObjectsWithTag("alien");
        foreach (GameObject i in del)
            Destroy(i);
        del = GameObject.FindGameObjectsWithTag("shot");
        foreach (GameObject i in del)
            Destroy(i);

        waveNum++;
        aliensKilled = 0;
        // Matches the 30 aliens that startAttack will spawn.
        aliensLeft = 30;
		//flag for new next level
		Instantiate(Resources.Load("flag1"),new Vector3(-3.8f + waveNum*0.2f,10.2f,-2),Quaternion.Euler(24,0,0));
        levelText.text = "Level "+waveNum;
        levelText.enabled = true;
        // Shows an interstitial one second into every wave after the first.
        if(waveNum > 1)
            Invoke("showInter",1);
        Invoke("startAttack",2); //delay; give he player time to catch the flag
    }
    /// <summary>
    /// Runs two seconds after nextLevel; play resumes only after the new formation exists.
    /// </summary>
    private void startAttack(){
        levelText.enabled = false;
        setupFormation();
        gameState = 1;
    }
    public void gameOver(){ //end of game
        gameState = 0;
        // Stops a pending startAttack from rebuilding a wave and setting state 1 after the game
        // has ended.
        CancelInvoke("startAttack");
        levelText.enabled = false;
        gameOverImage.enabled = true;
        // Because the test is >=, a tied score also rewrites and shows the record.
        if (score >= highScore)
        {
            highScore = score;
            highScoreText.text = "High Score "+highScore;
            highScoreText.enabled = true;
            PlayerPrefs.SetInt("high", highScore);
        }
        // The start options and the interstitial come a little after the game-over image.
        Invoke("showStart",2);
        Invoke("showInter",2.3f);
    }
    
    /// <summary>
    /// The music icons show whether music is on: song 0 means off.
    /// </summary>
    public void showStart(){ //show options on start screen
        startGameImage.enabled = true;
        staticImage.enabled = true;
        titleImage.enabled = true;
        settingsButtonImage.enabled = true;
        pauseImage.enabled = false;
        backImage.enabled = false;
        if (song == 0)
        {
            musicOffImage.enabled = true;
            musicOnImage.enabled = false;
        }
        else
        {
            musicOffImage.enabled = false;
            musicOnImage.enabled = true;
        }
    }
    //Functions attached to buttons
    public void startGame(){ //start a new game
        // Music starts only if it is on and not already playing. The track alternates: with song 1
        // it plays song2 and sets song to 2.
        if (song != 0 && !GetComponent<AudioSource>().isPlaying)
        {
            if (song == 1)
            {
                GetComponent<AudioSource>().clip = song2;
                song = 2;
            }
            else if (song == 2)
            {
                song = 1;
                GetComponent<AudioSource>().clip = song1;
            }
            GetComponent<AudioSource>().Play();
        }
        musicOffImage.enabled = false;
        musicOnImage.enabled = false;
        // nextLevel's increment then makes this wave 1.
        waveNum = 0;
        lives = 3;
        startGameImage.enabled = false;
        staticImage.enabled = false;
        gameOverImage.enabled = false;
        highScoreText.enabled = false;
        pauseImage.enabled = true;
        settingsButtonImage.enabled = false;
        titleImage.enabled = false;
        groupPos = 0;
        del = GameObject.FindGameObjectsWithTag("flag");
        foreach (GameObject i in del)
            Destroy(i);
        // Called after the old flags are cleared, so the level 1 flag it makes stays.
        nextLevel();
        // Set after nextLevel, which does not touch the score.
        score = 0; //reset score
        scoreText.text = "Score " + score;
        //find all bits on the sceen and destroy them
        del = GameObject.FindGameObjectsWithTag("shot");
        foreach (GameObject i in del)
            Destroy(i);
        del = GameObject.FindGameObjectsWithTag("littleShip");
        foreach (GameObject i in del)
            Destroy(i);
        //reset my ship and make litle ships
        myShip.GetComponent<playerCon>().resetShip();
		
        // Two reserve-ship icons for the three lives. myShot adds extra ones further left at 2.5
        // and 2.1.
        Instantiate(Resources.Load("littleShip"), new Vector3(3.3f, 10, -2), Quaternion.Euler(0, 0, 0));
		Instantiate(Resources.Load("littleShip"), new Vector3(2.9f, 10, -2), Quaternion.Euler(0, 0, 0));
	}
    
    /// <summary>
    /// The chosen option is drawn at full opacity and the others at fadeCol (0.5). The on-screen
    /// buttons change only when settingsOff calls showButtons.
    /// </summary>
    public void tiltControls(){
        controls = 0;
        controlsLeftImage.color = new Color(1f, 1f, 1f, fadeCol);
        controlsRightImage.color = new Color(1f, 1f, 1f, fadeCol);
        controlsTiltImage.color = new Color(1f, 1f, 1f,1f);
        PlayerPrefs.SetInt("controls", controls);
    }
    public void leftControls(){
        controlsLeftImage.color = new Color(1f, 1f, 1f, 1f);
        controlsRightImage.color = new Color(1f, 1f, 1f, fadeCol);
        controlsTiltImage.color = new Color(1f, 1f, 1f, fadeCol);
        controls = 1;
        PlayerPrefs.SetInt("controls", controls);
    }
    public void rightControls(){
        controlsLeftImage.color = new Color(1f, 1f, 1f, fadeCol);
        controlsRightImage.color = new Color(1f, 1f, 1f, 1f);
        controlsTiltImage.color = new Color(1f, 1f, 1f, fadeCol);
        controls = 2;
        PlayerPrefs.SetInt("controls", controls);
    }

    /// <summary>
    /// Anchors are fractions of the screen. Left mode puts fire on the left and the arrows on the
    /// right, and right mode mirrors this. Values other than 0, 1 or 2 leave the buttons as they
    /// are.
    /// </summary>
    public void showButtons(){ //set button positions
        switch (controls){ //tilt
            case 0:
                leftButton.enabled = false;
                rightButton.enabled = false;
                fireButton.enabled = false;
                break;
            case 1: //left
                leftButton.rectTransform.anchorMin = new Vector2(0.55f, 0f);
                leftButton.rectTransform.anchorMax = new Vector2(0.7f, 0.1f);
                rightButton.rectTransform.anchorMin = new Vector2(0.8f, 0f);
                rightButton.rectTransform.anchorMax = new Vector2(0.95f, 0.1f);
                fireButton.rectTransform.anchorMin = new Vector2(0.1f, 0f);
                fireButton.rectTransform.anchorMax = new Vector2(0.25f, 0.1f);
                controls = 1;
                leftButton.enabled = true;
                rightButton.enabled = true;
                fireButton.enabled = true;
                break;
            case 2: //right
                leftButton.rectTransform.anchorMin = new Vector2(0.05f, 0f);
                leftButton.rectTransform.anchorMax = new Vector2(0.2f, 0.1f);
                rightButton.rectTransform.anchorMin = new Vector2(0.3f, 0f);
                rightButton.rectTransform.anchorMax = new Vector2(0.45f, 0.1f);
                fireButton.rectTransform.anchorMin = new Vector2(0.75f, 0f);
                fireButton.rectTransform.anchorMax = new Vector2(0.9f, 0.1f);
                controlsLeftImage.color = new Color(1f, 1f, 1f, fadeCol);
                controlsRightImage.color = new Color(1f, 1f, 1f, 1f);
                controlsTiltImage.color = new Color(1f, 1f, 1f, fadeCol);
                leftButton.enabled = true;
                rightButton.enabled = true;
                fireButton.enabled = true;
                break;
        }

    }
    /// <summary>
    /// Closes settings and restores the start view, then applies the control choice through
    /// showButtons.
    /// </summary>
    public void settingsOff(){
        if (song == 0)
        {
            musicOffImage.enabled = true;
            musicOnImage.enabled = false;
        }
        else
        {
            musicOffImage.enabled = false;
            musicOnImage.enabled = true;
        }
        settingsScreen.SetActive(false);
        startGameImage.enabled = true;
        staticImage.enabled = true;
        settingsButtonImage.enabled = true;
        gameOverImage.enabled = true;
        // The high-score text stays visible when the current score has reached the record.
        if (highScore > score)
            highScoreText.enabled = false;
        pauseImage.enabled = false;
        gameScreen.SetActive(true);
        showButtons();
    }
    /// <summary>
    /// Calling the matching control method highlights the saved choice; it also writes the same
    /// value back to PlayerPrefs.
    /// </summary>
    public void settingsOn(){
        musicOffImage.enabled = false;
        musicOnImage.enabled = false;
        settingsScreen.SetActive(true);
        staticImage.enabled = false;
        startGameImage.enabled = false;
        settingsButtonImage.enabled = false;
        gameOverImage.enabled = false;
        pauseImage.enabled = false;
        highScoreText.enabled = true;
        leftButton.enabled = false;
        rightButton.enabled = false;
        fireButton.enabled = false;
        switch (controls){
            case 0:
                tiltControls();
                break;
            case 1:
		        leftControls();
                break;
            case 2:
		        rightControls();
                break;
        }
        gameScreen.SetActive(false);
    }
    /// <summary>
    /// Sets the global listener volume, so every sound in the scene is muted or unmuted, and saves
    /// the choice.
    /// </summary>
    public void soundYes(){
        soundOffImage.color = new Color(1f, 1f, 1f, fadeCol);
        soundOnImage.color = new Color(1f, 1f, 1f, 1f);
        AudioListener.volume = 1f;
        PlayerPrefs.SetInt("sound", 1);
    }
    public void soundNo(){
        soundOffImage.color = new Color(1f, 1f, 1f, 1f);
        soundOnImage.color = new Color(1f, 1f, 1f, fadeCol);
        AudioListener.volume = 0f;
        PlayerPrefs.SetInt("sound", 0);
    }
    /// <summary>
    /// Chooses track 1 or 2 at random and plays it at once, unlike the startup path, which waits
    /// for startGame.
    /// </summary>
    public void musicYes(){
        musicOffImage.enabled = false;
        musicOnImage.enabled = true;
        PlayerPrefs.SetInt("music", 1);
        song = Random.Range(1, 3);
        if (song == 1)
            GetComponent<AudioSource>().clip = song1;
        else
            GetComponent<AudioSource>().clip = song2;
        GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// song 0 is the flag that showStart, settingsOff and startGame read as music off.
    /// </summary>
    public void musicNo(){
        musicOffImage.enabled = true;
        musicOnImage.enabled = false;
        song = 0;
        GetComponent<AudioSource>().Stop();
        PlayerPrefs.SetInt("music", 0);
    }
    /// <summary>
    /// Opens a store page chosen by platformVersion; values that match no case open nothing.
    /// </summary>
    public void moreGames(){
        switch (platformVersion) {
            case ANDROIDVERSION:
            case 1:
            case 2:
                Application.OpenURL("https://play.google.com/store/apps/developer?id=bralavex");
                break;
            case ANDROIDAMAZON:
            case 4:
                Application.OpenURL("https://www.amazon.com/gp/mas/dl/android?p=com.bralavex.reboundInvaders&showAll=1");
                break;
            case IOSVERSION:
            case IOSSMALLVERSION:
                Application.OpenURL("http://itunes.com/bralavex");
                break;
            case 7:
            case 8:
                Application.OpenURL("http://www.samsungapps.com/appquery/sellerProductList.as?SellerID=SELLER_ID");
                break;
        }

    }
    public void midavia(){
        Application.OpenURL("https://www.facebook.com/MidaVia");
    }
    public void www(){
        Application.OpenURL("http://www.bralavex.com");
    }

    /// <summary>
    /// Leaves a paused game: it restores the pause button's corner position and sets timeScale to 1
    /// so FixedUpdate runs again. It then sets state 3, so the next step calls gameOver.
    /// </summary>
    public void backButton(){
        backImage.enabled = false;
        pauseImage.rectTransform.anchorMin = new Vector2(0.7f, 0.82f);
        pauseImage.rectTransform.anchorMax = new Vector2(0.96f, 0.89f);
        pauseImage.enabled = false;
        Time.timeScale = 1;
		gameState = 3;
     }

    /// <summary>
    /// Toggles on timeScale. Pausing moves the pause button to the screen centre and shows the back
    /// button; resuming puts both back.
    /// </summary>
    public void pauseGame(){
        if (Time.timeScale == 0){
            pauseImage.rectTransform.anchorMin = new Vector2(0.7f, 0.82f);
            pauseImage.rectTransform.anchorMax = new Vector2(0.96f, 0.89f);
            backImage.enabled = false;
            Time.timeScale = 1;
        }else {
            pauseImage.rectTransform.anchorMin = new Vector2(0.35f, 0.45f);
            pauseImage.rectTransform.anchorMax = new Vector2(0.65f, 0.55f);
            backImage.enabled = true;
            Time.timeScale = 0;
        }
    }
	
	public void runOnOff(){
	}
}
