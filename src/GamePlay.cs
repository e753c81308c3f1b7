using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;


[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/AI Controller")]

public class GamePlay : MonoBehaviour
{
	

	/// <summary>
	/// Shared across all GamePlay instances and kept across scene loads for the life of the app. It
	/// is never saved, so the ad cadence restarts at 0 on each launch.
	/// </summary>
	public static int ad=0;
	public int levelNo = 1;     // Level No for Level Completion
	/// <summary>
	/// Indexed by levelNo - 1. CurrentLevel must be between 1 and the array length whenever level
	/// data is read, and a missing pref reads as 0.
	/// </summary>
	public Levels[] _Levels= new Levels[2];
	private RCC_Settings RCCSettingsInstance;
	public RCC_Camera playerCam;
	public GameObject[] PlayerCars;

    private bool isSpwan = true;        // Check is Car Spawn or not
    private bool playerWin = true;      // Check player is WIN
    
    private AudioSource[] allAudioSources;      // Store all AudioSource in Game Scene
    public AudioSource audioSource;     // Sound Effect of all Technique

    public Button volumeBtn;            // Mute/Unmute AudioSource Button
    public Sprite[] volImg;

    private WaypointChacker playerWaypointChacker;     // reference to the WayPoint Chacker Script
	private CollisionDestroy collisionDestroy;

    //Panels
    public GameObject RCC_Canvas;           // Reference to the Racing Conrtol prefab
    public GameObject rcc_camera;           // Reference to the Main Camera
	public GameObject slowMotionCamera;     // Reference to the Slow Motion Camera
	public GameObject gameControls_pnl;     // Reference to the Game Controls panel
	public GameObject miniMapCircle;        // Reference to the Mini Map Cicrle
	public GameObject Instruction_pnl;      // Reference to the Instructio Panel
	public GameObject OnPlay_pnl;           // Reference to the On Play Panel
	public GameObject lvlUp_Pnl;            // Reference to the Level Completed Panel
	public GameObject LvlFail_pnl;          // Reference to the Level Fail Panel
	public GameObject Pause_pnl;            // Reference to the Level Pause Panel
	public GameObject fadeInOut_pnl;        // Reference to the Fade In Out Panel
	public GameObject countDown_pnl;        // Reference to the Count Down Panel
	public GameObject resetPositionInfo_pnl;        // Reference to the resetPosition Info Panel
	public GameObject resetPositionNotEnough_pnl;        // Reference to the resetPosition Not Enough Panel
	public GameObject setting_btn;
	public GameObject option_pnl;
    
    public Transform resetPosition;     // Reference to the resetPosition transform
    public Transform freeModePlayerPosition;        // Reference to the Player Car Position in Free Mode

    public Text instruction_txt;        // Reference to the Instructiom Text
    public Text levelName_txt;          // Reference to the Level Name
    public Text totalScore_txt;         // Reference to the Total Score
    public Text rewardTxt;              // Reference to the Reward Text
    public Text timerTxt;               // Reference to the Timer Text
    public Text finalTime;              // Reference to the Final Time
    public Text yourPositionOnSuccess_txt;        // Reference to the Your Position Text when Success
    public Text yourPositionOnFail_txt;           // Reference to the Your Position Text when Fail
    public Text collectedRings_txt;     // Reference to the Collected Rings Text
    public Text countDown_txt;          // Reference to the Count Down Text
	public Text missedRings_txt;        // Reference to the missedRings Text


    public int carIndex;                // Car Index
    public int carBehavior;             // Car Behaviour Index
    public int collectedPoints;         // Collected Points/Tokens

    int streetLightPoints;              // TokenID for Street Light
    int fireHydrantPoints;              // TokenID for FireHydrant
    int trashBoxPoints;                 // TokenID for TrashBox
    private int typeOfMission;          // Mission Index
    private int temp;                   // temp
    int score;                          // Score
    int scoreValu;
    int rings;                          // Rings/CheckPoint Collected
    private float remaingTime;          // Remaing Time for Lap Completion
    private float resetTime;            // Floor for Reset Time

    bool isComplete;                    // is Lap Completed
    bool gameEnd;                       // Is the Game End
    bool gameStart;                     // Is the Game Started

    bool longestDriftLevel;             // Bool for Longest Drift Level
    bool driftPointsLevel;              // Bool for Drift Points Level
    bool streetLightLevel;              // Bool for Street Light Level
    bool fireHydrantLevel;              // Bool for Fire Hydrant Level
    bool trashBoxLevel;                 // Bool for Trash Box Level
    bool stuntLapsLevel;                // Bool for Stund Laps Level
    bool cityRacingLevel;               // Bool for City Racing Level

    private bool rotateCam;             // Bool for Camera Rotating
    private bool inStartRotateCam;      // Bool for StartRotateCam

    public Button Tilt_btn;             // Tilt Button
    public Button Steering_btn;         // Steering Button
    public Button Menul_btn;            // Buttons Button
    private bool running = true;        // Check is game running or paused

	
// lets define the Settings as an instance
	private RCC_Settings RCCSettings {
		// Fetched from RCC_Settings.Instance on first use and cached after that.
		get {
			if(RCCSettingsInstance == null){
				RCCSettingsInstance = RCC_Settings.Instance;
			}
			
			return RCCSettingsInstance;
		}
	}


	// Levels Class to define the 2 Racing Levels i Used in Demo
	[Serializable]
	public class Levels{
		public GameObject levelToActivate;      // Level Object
		public Transform playerPosition;        // Player Spawn Position
		public AudioClip levelSound;            // Level sound Effect
		public GameObject levelHint_pnl;        // Level hints Panel
		public string instructions;             // Level Instructions
		/// <summary>
		/// Seconds allowed for the level.
		/// </summary>
		public  float myTimer;                  // Total time to Complete Level
		/// <summary>
		/// Must equal the number of rings placed in the level, or LevelSuccess never awards points.
		/// </summary>
		public int totalRings;                  // Total Rings/CheckPoints
	}
	
	void Awake () {
		// lets get levelNo and carIndex from Player Prefs
		levelNo=PlayerPrefs.GetInt("CurrentLevel");     // Current Level
		carIndex=PlayerPrefs.GetInt("CarIndex");		// Player Selected Cat index
		

	}
    /// <summary>
    /// Sets up either free roam or a stunt level. In a stunt level the car is frozen and the
    /// instructions are shown, and only Play lifts the freeze once the countdown ends.
    /// </summary>
    void Start ()
    {
        playerWin = false;      // Set false
        gameEnd = true;         // Level is Playing

        PlayerCars[carIndex].SetActive(true);       // Set Player Car Active
        RCC_Canvas.SetActive(true);         // Set RCC Canvas True
        OnPlay_pnl.SetActive(false);        // Set OnPlay_pnl False

        // Only the value 2 selects drift. Racing is chosen for 1, and also for an unset pref,
        // which reads as 0.
        if (PlayerPrefs.GetInt("CarBehaviour") == 2)
            RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Drift;       // Set Car Behavour type to Drift
        else
            RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Racing;      // Set Car Behavour type to Racing


        // If Main RCC Camera doesnt include Player Car, just add player car to the RCC Camera as Target
        if (playerCam.playerCar == null)
            playerCam.SetPlayerCar(PlayerCars[carIndex]);

        // gameMode 1 means free roam, where no level object is activated and the car is not
        // frozen. Any other value takes the stunt-level path.
        if (PlayerPrefs.GetInt("gameMode") == 1)        // Check if Game Mode is Free Mode 
        {
            OnPlay_pnl.SetActive(true);     // Set OnPlay_pnl True

            // Assign Free Mode Spawn Position to the Player Car
            PlayerCars[carIndex].transform.position = freeModePlayerPosition.position;
            PlayerCars[carIndex].transform.rotation = freeModePlayerPosition.rotation;
        }
        else        // Otherwise
        {
            // The level spawn point is also copied into resetPosition. A reset before any
            // checkpoint then returns the car to the start.
            _Levels[levelNo - 1].levelToActivate.SetActive(true);       // Set Level Active
            PlayerCars[carIndex].transform.position = _Levels[levelNo - 1].playerPosition.transform.position;        // Set Player Car Position
            PlayerCars[carIndex].transform.rotation = _Levels[levelNo - 1].playerPosition.transform.rotation;        // Set Player Car Rotation

            // Assign Level Spawn Position to the Reset Position
            resetPosition.position = _Levels[levelNo - 1].playerPosition.transform.position;
            resetPosition.rotation = _Levels[levelNo - 1].playerPosition.transform.rotation;

            // Freeze the Player Car
            PlayerCars[carIndex].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            Instruction_pnl.SetActive(true);        // Set Instruction panel True
            collectedRings_txt.text = rings.ToString() + "/" + _Levels[levelNo - 1].totalRings.ToString();      // Set the total Rings Text

        }
    }

    void Update()
    {
        
        
        // Reapplied every frame, so the screen stays landscape-left whatever the device rotation.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        

        // The timer only runs between Play and the end of the round. Timing out sets gameEnd at
        // once, so LevelFail starts a single time.
        if (gameEnd == false)       // Check Level is not Complete or Level End
        {
            // Start and Show Timer
            if (_Levels[levelNo - 1].myTimer > 0)
            { 
                ConvertTimer();     // Convert Time

                // The countdown consumes the level's myTimer in place. remaingTime keeps the last
                // positive value, and LevelSuccess scores from it.
                _Levels[levelNo - 1].myTimer -= Time.deltaTime;     // Start Timer
                remaingTime = _Levels[levelNo - 1].myTimer;         // Set remainingTime as MyTimer

            }
            else if (_Levels[levelNo - 1].myTimer <= 0)     // If Timer End
            {
                _Levels[levelNo - 1].myTimer = 0f;      // Reset MyTimer Value
                gameEnd = true;         // Game End
                StartCoroutine(LevelFail());        // Level Failed
            }
        }


        // Set Slow Mo Camera when game start or when you collected last ring
        if (inStartRotateCam == true)       // If game just started
        {
            // Start Camera Rotate Around Player Car at StartUp Of Game
            slowMotionCamera.transform.LookAt(PlayerCars[carIndex].transform.position);
            // The 0.5 degrees are applied per frame, not scaled by deltaTime. Orbit speed
            // therefore follows frame rate and ignores timeScale.
            slowMotionCamera.transform.RotateAround(PlayerCars[carIndex].transform.position, new Vector3(0, 5, 0), 0.5f);
 
        }

        if (rotateCam == true)  // If you collected last ring
		{
            // Rotate Camera Around Player Car in slow motion
            Time.timeScale = 0.1f;  // Set Time.timeScale Low Value for slow motion effect
            slowMotionCamera.transform.LookAt(PlayerCars[carIndex].transform.position);
			slowMotionCamera.transform.RotateAround (PlayerCars[carIndex].transform.position, new Vector3 (0, 5, 0), 0.5f);
            // While rotateCam is true this runs every frame with Time.timeScale at 0.1. The 0.4 s
            // wait in BackToNormalTime is scaled time, so it lasts about 4 real seconds before
            // normal speed returns.
            StartCoroutine(BackToNormalTime());     // Start BackToNormalTime Coroutine
		}
    }
	
	/// <summary>
	/// Called with the tag of whatever the car touched. Tags not listed here are ignored.
	/// </summary>
	public void GetValueOnCollision(string tag, Transform positionVal){         // Get Collision tag and Transform Position from CollisionDestroy Script

		if(tag=="positionCheckPoint"){      // Check the Collision is with an Empty with positionCheckPoint on its tag
			// This keeps a reference to the checkpoint's Transform rather than copying it, so a
			// reset uses wherever that object is at the time.
			resetPosition=positionVal;      // Assign this position to the reset positio, when we want reset our player car
		}
		else if(tag=="CheckPoint"){     // Check the Collision is with a Ring
			rings++;        // Increment Rings Counter
			collectedRings_txt.text = rings.ToString() + "/" + _Levels[levelNo - 1].totalRings.ToString();      // Set Collected Ring Text
		}
        else if (tag == "parking")      // Check Collision is with the Car Parking 
        {
            PlayerCars[carIndex].transform.position = positionVal.position;     // Set Player Car Position
            StartCoroutine(LevelSuccess());     // Player Car Successfully Parked
        }
        else  if (tag == "camRotatePoint")      // Check Ecollision is with Empty with camRotatePoint tag
        {
            rcc_camera.SetActive(false);        // Set Main Camera false
            slowMotionCamera.SetActive(true);   // Set Slow Motion CAmera True
            rotateCam = true;       // Set rotateCam true
        }
	}

	/// <summary>
	/// A reset costs 20 points from the saved "Score", the same balance spent in the car shop. It
	/// needs a reset point; without one, or with too few points, a panel shows for 4 seconds
	/// instead.
	/// </summary>
	public void ResetCarPosition(){     // Reset Car position

        if (resetPosition == null)      // Check resetPosition is null
        {
            resetPositionInfo_pnl.SetActive(true);      // Set resetPositionInfo_pnl true
            Invoke("PanelFalse", 4f);       // Set PanelFalse
        }
        else if (PlayerPrefs.GetInt("Score") >= 20)     // Check the Player has Enought Money
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 20);      // Minus Price from Values   

            // The car's speed is zeroed and its engine stopped before it is moved, then the engine
            // is restarted and the freeze put back as it was, so a car frozen for the countdown
            // stays frozen.
            RigidbodyConstraints constraints = PlayerCars[carIndex].GetComponent<Rigidbody>().constraints;      // Freeze before the reset
            PlayerCars[carIndex].GetComponent<RCC_CarControllerV3>().speed = 0f;        // Set Speed 0 

            // Kill Engine
            PlayerCars[carIndex].GetComponent<RCC_CarControllerV3>().KillEngine();
            PlayerCars[carIndex].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;      // Freeze Player Car

            PlayerCars[carIndex].transform.position = resetPosition.position;       // Reset Car Position
            PlayerCars[carIndex].transform.rotation = resetPosition.rotation;       // Reset Car Rotation

             //Start Engine
            PlayerCars[carIndex].GetComponent<RCC_CarControllerV3>().StartEngine();
            PlayerCars[carIndex].GetComponent<Rigidbody>().constraints = constraints;      // Freeze as before the reset

         }
        else
        {
            resetPositionNotEnough_pnl.SetActive(true);         // Set resetPositionNotEnough_pnl true
            Invoke("PanelFalse", 4f);       // Set PanelFalse
        }


    }

    /// <summary>
    /// Hides both reset panels, so one delayed call works for either message.
    /// </summary>
    public void PanelFalse()        // Set Panel False
    {
        resetPositionInfo_pnl.SetActive(false);
        resetPositionNotEnough_pnl.SetActive(false);

    }

    /// <summary>
    /// Switches to the orbiting slow-motion camera during the countdown. Play switches back to the
    /// main camera.
    /// </summary>
    public void OK()        // Level Start Play Button
    {

		inStartRotateCam = true;        // Set inStartRotateCam true
		slowMotionCamera.SetActive(true);       // Set slowMotionCamera Camera active
		rcc_camera.SetActive(false);        // Set Main Camera false
        Instruction_pnl.SetActive(false);    // Set Instruction panel False
        OnPlay_pnl.SetActive(true);          // Set On_Play panel true
        StartCoroutine(Countdown(5));       // start count donw coroutine


    }

	/// <summary>
	/// gameEnd stays true during the countdown, so Update's level timer does not tick. timeScale is
	/// forced to 1 because WaitForSeconds would never finish at time scale 0.
	/// </summary>
	IEnumerator Countdown(int seconds) {       // Count Down Coroutine
		
        gameEnd = true;     // Game End
        Time.timeScale = 1f;    // Set Time Scale
		countDown_pnl.SetActive (true);     // Set count donw panel true
		
		int count = seconds;
		
		// Counts down from seconds to 1. With 5 it shows 5, 4, 3, 2, 1, which takes five seconds
		// before "GO!" and Play.
		while (count > 0) {
			countDown_txt.text = count.ToString ();     // Change Text Count Down
			yield return new WaitForSeconds (1);
			count--;
		}
		
		countDown_txt.text = "GO!";     // Change Text Count Down
		Play ();
	}

    /// <summary>
    /// Ends the countdown. It unfreezes the car and clears gameEnd so the level timer starts.
    /// </summary>
    public void Play()      // Start Play
    {
        Time.timeScale = 1;     // set Time Scale 
        // The counter is static, so it survives scene reloads. An interstitial shows only when it
        // is 0; the counter then runs 1, 2, 3, and reaching 4 resets it to 0. So rounds 1, 5, 9
        // and so on show an ad, one in every four calls to Play.
        if (ad == 0) {
            ConsoliAds.Instance.ShowInterstitial(1);
            ad++;
        }
       
        else  {ad++; if (ad == 4) { ad = 0; }}
        
        inStartRotateCam = false;       // set inStartRotateCam falser
        gameEnd = false;        // set gameEnd false
        OnPlay_pnl.SetActive(true);     // set OnPlay_pnl path true
        countDown_pnl.SetActive(false);     // set countDown_pnl path false
        slowMotionCamera.SetActive(false);      // set slowMotionCamera Camera false
        rcc_camera.SetActive(true);     // set Main Camera true
        // UnFreeze Player Car
        PlayerCars[carIndex].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Instruction_pnl.SetActive(false);       // set Instruction false
        OnPlay_pnl.SetActive(true);     // set OnPlay_pnl true
        RCC_Canvas.SetActive(true);     // set RCC Canvas true
    }

    public void PauseUnPause()      // Pause and UnPause
    {
        // running flips to false once paused and back to true on resume.
        if (running == true)        // Wants to Pause
        {
            running = false;
            Pause_pnl.SetActive(true);      // Set Pause_pnl true
            OnPlay_pnl.SetActive(false);        // set OnPlay_pnl false
            PlayerCars[carIndex].GetComponent<RCC_CarControllerV3>().KillEngine();      // Kill Engine
            // Invoke runs on scaled time, so the game keeps running for one more second before the
            // freeze. That gives the pause panel a moment to appear while time is still moving.
            Invoke("TimeScale", 1f);        // Set TimeScale
        }
        else if (running == false)      // Want to Resume
        {
            running = true;
            // Cancelling here matters. Without it, a pause followed by a resume within one second
            // would still let the pending TimeScale call freeze the game after resuming.
            CancelInvoke("TimeScale");
            Pause_pnl.SetActive(false);     // Set Pause_pnl false
            OnPlay_pnl.SetActive(true);     // set OnPlay_pnl True
            PlayerCars[carIndex].GetComponent<RCC_CarControllerV3>().StartEngine();     // Start Engine
            Time.timeScale = 1; 
        }
    }

    public void TimeScale()     // Set Time Scale
    {
        Time.timeScale = 0;     
    }

    public void ConvertTimer()      // Convert Timer
    {
        // For example, 75.4 s gives Floor(75.4 / 60) = 1, shown as "01". 75.4 % 60 = 15.4 is
        // floored to "15" too, so the text reads "01:15" and never shows 60 seconds.
        var minute = Mathf.Floor(_Levels[levelNo - 1].myTimer / 60).ToString("00");     // Muunite convert
        var sec = Mathf.Floor(_Levels[levelNo - 1].myTimer % 60).ToString("00");           // Second Convert
        timerTxt.text = minute + ":" + sec;     // Set Update TimerText
    }

    // Stop All Audio Sources
    public void StopAllAudio()
    {
        // FindObjectsOfType returns only active objects, so sources on inactive objects are not
        // stopped.
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

        foreach (AudioSource audio in allAudioSources)
        {
            audio.Stop();
        }

    }

    // Level Success
    IEnumerator LevelSuccess()
    {
        // Freezes the car, then waits one second before the result panel appears.
        gameEnd = true;     // Game End
        longestDriftLevel = false;      // Not Longest_Drift Level
        driftPointsLevel = false;           // Not driftPoints Level
		streetLightLevel = false;           // Not streetLight Level
		fireHydrantLevel = false;           // Not fireHydrant Level
		trashBoxLevel = false;          // Not trashBox Level
		stuntLapsLevel = false;         // Not stuntLaps Level
		cityRacingLevel = false;        // Not cityRacing Level
		int scoreValue=0;
        
        PlayerCars[carIndex].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;      // Freeze Player Car
        yield return new WaitForSeconds(1f);

        OnPlay_pnl.SetActive(false);            // Set OnPlay_pnl false
        lvlUp_Pnl.SetActive(true);              // Set lvlUp_Pnl true
        RCC_Canvas.SetActive(false);            // Set RCC Canvas false

        // Check Ring Collected Completed or Not
        if (rings == _Levels[levelNo - 1].totalRings)       // If Completed
        {
            // The reward is a base plus the seconds left, because 100f * (remaingTime / 100f) is
            // just remaingTime. For example, 35 s left gives 500 + 35 = 535, 15 s gives 300 + 15 =
            // 315, and 5 s gives 200 + 5 = 205.
            if (remaingTime >= 20)      // Calculate and set Score as the Remaining Time of 1>20
            {
                scoreValue = Mathf.RoundToInt(500f + (100f * (remaingTime / 100f)));
                Score (scoreValue);
            }
            else if (remaingTime > 10 && remaingTime < 20)      // Calculate and set Score as the Remaining Time of 10>20
            {
                scoreValue = Mathf.RoundToInt(300f + (100f * (remaingTime / 100f)));
                Score (scoreValue);
            }
            else if (remaingTime > 1 && remaingTime < 10)       // Calculate and set Score as the Remaining Time of 1>10
            {
                scoreValue = Mathf.RoundToInt(200f + (100f * (remaingTime / 100f)));
                Score (scoreValue);
            }
        }
        else        // Otherwise
        {
			missedRings_txt.text = "You Couldn't Collect All The Rings";
        }
    }

    // Level Fail
    IEnumerator LevelFail()     
    {
        gameEnd = true;
        longestDriftLevel = false;
        driftPointsLevel = false;
        streetLightLevel = false;
        fireHydrantLevel = false;
        trashBoxLevel = false;
        stuntLapsLevel = false;
        cityRacingLevel = false;

        PlayerCars[carIndex].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;      // Freeze Player Car
        // Two seconds pass before the fail panel appears. No points are awarded or taken.
        yield return new WaitForSeconds(2f);        

        OnPlay_pnl.SetActive(false);            // Set OnPlay_pnl false
        LvlFail_pnl.SetActive(true);            // Set LvlFail_pnl true
        RCC_Canvas.SetActive(false);            // Set RCC Canvas false        
    }	

	
	//Rotate CAmera At the End of the game
	IEnumerator BackToNormalTime(){     // Set Normal Camera when it rotate completed
		// WaitForSeconds uses scaled time. Under the 0.1 slow-motion scale, this is roughly 4
		// seconds of real time.
		yield return new WaitForSeconds (0.4f);
		rotateCam = false;
		Time.timeScale = 1f;
		slowMotionCamera.SetActive (false);	// Unset slowMotionCamera Camera
		rcc_camera.SetActive (true);    // Set Main Camera
	}
	
	public void NextLevel(){        // Next Level Button
        ConsoliAds.Instance.ShowInterstitial(2);        // Show Interstitial Ad
        SceneManager.LoadScene ("LevelSelection");      // Load Level Selection Scene
		LevelManger.ins.LevelCompleted (3);
	}
	
    /// <summary>
    /// AudioListener.volume is global, so this mutes the whole game. volImg[0] is the muted sprite
    /// and volImg[1] the unmuted one.
    /// </summary>
    public void triggerAudio()      // Mute and UnMute
    {
        if (AudioListener.volume > 0)       // Want to Mute
        {
            AudioListener.volume = 0;       // Sound OFF
            volumeBtn.GetComponent<Image>().sprite = volImg[0]; // Change Button Background to OFF
        }
        else    // Want to UnMute
        {
            AudioListener.volume = 1;       // Sound ON
			volumeBtn.GetComponent<Image>().sprite = volImg[1]; // Change Button Background to ON
        }

    }


    /// <summary>
    /// Adds to the persistent "Score" pref, which is the balance spent on cars, bullets and car
    /// resets. For example, a saved 1000 plus 535 becomes 1535.
    /// </summary>
    public void Score(int scoreVal)     // Calculate Score
    {
        int tempScore =0;                       // Temp Score 
        rewardTxt.text = scoreVal.ToString();       // Earn Score

        tempScore = PlayerPrefs.GetInt("Score");        // Pick and Set Score from Playerpref
        tempScore += scoreVal;      // Add New Score
        PlayerPrefs.SetInt("Score", tempScore);     // Update Player Prefs
        totalScore_txt.text = tempScore.ToString();     // Show Total Scores
    }

	
	public void CameraRotate(){     // Faster CAmera Rotate
		rcc_camera.SetActive (false);       // Set Main Camera false
		slowMotionCamera.SetActive (true);    // Set slowMotionCamera Camera true
		rotateCam = true;
	}



    public void QuitGame()
    {
        Application.Quit();

    }

    public void MainMenu()      // Home Button
    {
        SceneManager.LoadScene("MainMenu");
        
    }

    public void Restart()       // Restart Button
    {
        Time.timeScale = 1f;        // Set TimeScale
        ConsoliAds.Instance.ShowInterstitial(3);        // Show Interstitial Ad
        SceneManager.LoadScene("MainScene");

    }

    public void rateUrl()   // Rate Button
    {
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.carstunts");
    }

    public void moregames() // More Games Button
    {
		 Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games");
	}

    /// <summary>
    /// One of three steering modes. The button of the active mode is made non-interactable, and the
    /// option panel closes.
    /// </summary>
    public void Tilt()      // Tilt Button
    {
        RCCSettings.useAccelerometerForSteering = true;     // Set useAccelerometerForSteering
        RCCSettings.useSteeringWheelForSteering = false;        // Unset useSteeringWheelForSteering

        Tilt_btn.interactable = false;      // Set Tilt_btn interactable false
        Steering_btn.interactable = true;       // Set Steering_btn interactable
        Menul_btn.interactable = true;      // Set Menul_btn interactable
		setting_btn.SetActive (true);
        option_pnl.SetActive(false);
    }

    public void Stearing()      // Steering Button
    {
        RCCSettings.useAccelerometerForSteering = false;        // Unset useAccelerometerForSteering
        RCCSettings.useSteeringWheelForSteering = true;     // Set useSteeringWheelForSteering


        Tilt_btn.interactable = true;   // Set Tilt_btn interactable
        Steering_btn.interactable = false;      // Set Steering_btn interactable false
        Menul_btn.interactable = true;      // Set Menul_btn interactable
		setting_btn.SetActive (true);
        option_pnl.SetActive(false);
    }

    /// <summary>
    /// Both steering flags off selects on-screen button steering.
    /// </summary>
    public void Buttons()       // Buttons Button
    {
        RCCSettings.useAccelerometerForSteering = false;        // Unset useAccelerometerForSteering
        RCCSettings.useSteeringWheelForSteering = false;        // Unset useSteeringWheelForSteering

        Tilt_btn.interactable = true;       // Set Tilt_btn interactable
        Steering_btn.interactable = true;       // Set Steering_btn interactable
        Menul_btn.interactable = false;     // Set Menul_btn interactable false
		setting_btn.SetActive (true);
        option_pnl.SetActive(false);
    }
}
