using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InAppPurchase : MonoBehaviour
{
    // lets define the Settings as an instance
    private RCC_Settings RCCSettingsInstance;
    public string gameMode;             // Selcted Game Mode Name

    /// <summary>
    /// Fetched from RCC_Settings.Instance on first use and cached after that.
    /// </summary>
    private RCC_Settings RCCSettings
    {
        get
        {
            if (RCCSettingsInstance == null)
            {
                RCCSettingsInstance = RCC_Settings.Instance;
            }

            return RCCSettingsInstance;
        }
    }

    /// <summary>
    /// One car in the shop. The stats are copied only into the preview sliders, and playerPosition
    /// is where the preview camera moves to.
    /// </summary>
    [Serializable]
    public class IAP
    {
        // Need variables
        public GameObject item;
        public string name;
        public int price;

        // Specials
        public float speed;
        public float accelration;
        public float carBreak;
        public float torque;
        public float suspenssion;

        // Player Parameters
        public Transform playerPosition;        // Reference to Player Car Spawn Position
    }

    [Header("GUI")]

    [Space(10)]
    // GUI
    public GameObject BuyButton;        // Reference to Buy Button
    public GameObject PlayButton;       // Reference to Play Button
    public GameObject BuyCanvas;        // Reference to BuyCanvas
    public GameObject NotEnough;        // Reference to NotEnough Canvas
    public GameObject In_AppPurchasePnl;     // Reference InAppPurchasePnl
    public GameObject[] SelectedIcon = new GameObject[4];   // Reference to SelectedIcon Image
    public GameObject carControlOption_pnl;     // Contain Tilt Steering Button
    public GameObject setting_btn;      // Setting Button

    public AudioClip Sound_Touch;           // Reference to Sound_Touch AudioClip
    public AudioClip Sound_PickUp;          // Reference to Sound_PickUp AudioClip
    public AudioClip inAppSound;            // Reference to InAppSound AudioClip
    
    

    public Text Text_Cash;          // Reference To Text_Cash 
    public Text nameTxt;            // Reference to NameTxt Text
    public Text priceTxt;           // Reference to PriceTxt Text
    public Text speedTxt;           // Reference to SpeedTxt Text


    private int PlayerPurchased;    // Is Player Purchased
    private int CarsIndex;      // Player Selected Car Index
    private int totalScore;         // Toatl Score
    private int bullets;        // how many bullets Player Collected

    /// <summary>
    /// Each entry is one selectable car. Next and Prev cycle through every entry.
    /// </summary>
    public IAP[] Cars = new IAP[2];     // Cars array

    private AudioSource audioSource;    // AudionSource

    private AudioSource[] allAudioSources;      // Store all AudioSource in Game Scene

    public Button volumeBtn;            // Mute/Unmute AudioSource Button
    public Sprite[] volImg;

    private int bulletPrice;        // Price of Extea bullets

    public Button Tilt_btn;             // Tilt Button
    public Button Steering_btn;         // Steering Button
    public Button Menul_btn;            // Buttons Button
    public Button Drift_btn;            // Drift Button
    public Button Racing_btn;           // Racing Button
    public Button freeMode_btn;         // freeMode_btn Button
    public Button stunts_btn;           // stunts_btn Button



    public Slider speedOfCar;       // Car Speed
    public Slider BrakeOfCar;       // Car Brake
    public Slider AccelerationOfCar;      // Car Accelration
    public Slider TorqueOfCar;      // Car Torque
    public Slider suspensionOfCar;      // Car Suspension

    public GameObject camera;       // Reference to the Character Preview Camera

    public string levelToLoad = "MainScene";        // Reference to the levelToLoad 

    public int VidoeWatchBonus = 500;       // Video Watch Bonus


    void Awake()
    {
        audioSource = GetComponent<AudioSource>();      // AudioSource on the shop's object
    }

    // Use this for initialization
    void Start()
    {
        // Continue Current Game
        Time.timeScale = 1f;
        bullets = 0;        // Set Bullet at first shoot
        CarsIndex = 0;      // Set Current Car Index
        // Fixed price per BulletIncrease call.
        bulletPrice = 250;      // Set Bullet Price

        // set Srating Position
        camera.transform.position = Cars[CarsIndex].playerPosition.transform.position;

        // Set Item on Curretn Position
        Cars[CarsIndex].item.SetActive(true);

        // Set Item Detail Name and Price
        nameTxt.text = Cars[CarsIndex].name;
        priceTxt.text = "$: " + Cars[CarsIndex].price.ToString();

        // Set Others Details
        speedOfCar.value = Cars[CarsIndex].speed;
        BrakeOfCar.value = Cars[CarsIndex].carBreak;
        TorqueOfCar.value = Cars[CarsIndex].torque;
        AccelerationOfCar.value = Cars[CarsIndex].accelration;
        suspensionOfCar.value = Cars[CarsIndex].suspenssion;
        // Set Car Index in PLayer Prefs
        PlayerPrefs.SetInt("CarIndex", CarsIndex);

        // Show Score in Texts
        totalScore = PlayerPrefs.GetInt("Score");       // Get Collected Scores
        Text_Cash.text = "$: " + totalScore.ToString();     // Show on Text

        // The first car is always marked owned. Ownership is stored under the car object's name
        // with value 1.
        PlayerPrefs.SetInt(Cars[0].item.name, 1);       // Assign PlayerPref for RCC Car 
    }


    // Update is called once per frame
    void Update()
    {
        // Rotate Camera Around the Car
        camera.transform.LookAt(Cars[CarsIndex].item.transform);
        // Moves the camera 5% of the remaining distance each frame. For example, 10 units away
        // becomes 9.5, then 9.025, so the approach speed depends on frame rate.
        camera.transform.position = Vector3.Lerp(camera.transform.position, Cars[CarsIndex].playerPosition.position, 0.05f);
    }

    public void PlaySound()    // SOund Effect when you click
    {
        audioSource.PlayOneShot(Sound_Touch);       // Play Touch Sound
    }


    public void Next()      // Next Item 
    {
        PlaySound();        // Play Sound

        //Deactivate Current Object
        Cars[CarsIndex].item.SetActive(false);

        CarsIndex++;        // Incase Index

        // Wraps past the last car back to index 0.
        if (CarsIndex > Cars.Length - 1)        // Check Index Length 
        {
            CarsIndex = 0;      // Set Defult Index
        }

        // Activate Current Object
        Cars[CarsIndex].item.SetActive(true);

        nameTxt.text = Cars[CarsIndex].name;        // Set Name
        priceTxt.text = "$: " + Cars[CarsIndex].price.ToString();       // Set Price

        // A pref of 0 (or no pref) means not owned. Because the key is the GameObject name, car
        // objects need unique names, and renaming one loses its purchase.
        if (PlayerPrefs.GetInt(Cars[CarsIndex].item.name) == 0)     // Check Item is Purchased
        {
            BuyButton.SetActive(true);      // IF is not, Set Buy BUtton true

            PlayButton.SetActive(false);        // Disable Play Button
        }
        else
        {
            BuyButton.SetActive(false);     // Disable Buy BUtton
            PlayButton.SetActive(true);     // Enable Play Button
            priceTxt.text = string.Empty;       // Hide the Price Tag 
        }


        // Set Values For Item
        speedOfCar.value = Cars[CarsIndex].speed;
        BrakeOfCar.value = Cars[CarsIndex].carBreak;
        TorqueOfCar.value = Cars[CarsIndex].torque;
        AccelerationOfCar.value = Cars[CarsIndex].accelration;
        suspensionOfCar.value = Cars[CarsIndex].suspenssion;


    }

    public void Prev()      // Previous Item
    {
        PlaySound();    // Play Sound

        //Deactivate Current Object
        Cars[CarsIndex].item.SetActive(false);

        CarsIndex--;        // Decase Index

        if (CarsIndex < 0)      // Check Index Length 
        {
            // Wraps before the first car to the last index.
            CarsIndex = Cars.Length - 1;        // Set Defult Index
        }

        // Activate Current Object
        Cars[CarsIndex].item.SetActive(true);

        nameTxt.text = Cars[CarsIndex].name;        // Set Name
        priceTxt.text = "$: " + Cars[CarsIndex].price.ToString();       // Set Price

        if (PlayerPrefs.GetInt(Cars[CarsIndex].item.name) == 0)     // Check Item is Purchased
        {
            BuyButton.SetActive(true);      // IF is not, Set Buy BUtton true

            PlayButton.SetActive(false);        // Disable Play Button
        }
        else
        {
            BuyButton.SetActive(false);     // Disable Buy BUtton
            PlayButton.SetActive(true);     // Enable Play Button
            priceTxt.text = string.Empty;       // Hide the Price Tag 
        }

        // Set Values For Item
        speedOfCar.value = Cars[CarsIndex].speed;
        BrakeOfCar.value = Cars[CarsIndex].carBreak;
        TorqueOfCar.value = Cars[CarsIndex].torque;
        AccelerationOfCar.value = Cars[CarsIndex].accelration;
        suspensionOfCar.value = Cars[CarsIndex].suspenssion;
    }

    /// <summary>
    /// Checks the saved balance and only opens the confirm panel. Points are taken in Buy_Yes.
    /// </summary>
    public void Buy()       // Buy Button
    {
        PlaySound();        // Play Sound

        //In-App purchase
        totalScore = PlayerPrefs.GetInt("Score");       // Saved balance, also spent by BulletIncrease
        if (totalScore >= Cars[CarsIndex].price)        // Check Player Has Enough Score
        {
            BuyCanvas.SetActive(true);      // Set BuyCanvas Panel true
            BuyButton.SetActive(false);     // Disable BuyButton
            priceTxt.text = string.Empty;       // Hide Price Tag
        }
        else if (totalScore < Cars[CarsIndex].price)        // Check Player not Have Enough Score
        {
            // Show Panel to Watch Video 
            NotEnough.SetActive(true);      // Set NotEnough Panel true
        }
    }

    public void Buy_Yes()       // If Player Wants to Buy
    {
        PlaySound();        // Play Sound

        // The balance is read fresh from prefs before the price is subtracted, then read back for
        // display.
        totalScore = PlayerPrefs.GetInt("Score");       // Player Total Score          
        print(Cars[CarsIndex].price);       // Print Items Price
        PlayerPrefs.SetInt("Score", totalScore - Cars[CarsIndex].price);        // Minus Price from Values   
        totalScore = PlayerPrefs.GetInt("Score");       // Update Score
        Text_Cash.text = totalScore.ToString();     // Show score in Text

        BuyCanvas.SetActive(false);     // Disable Buy Canvas
        // Marks the car owned under its object name, the same key that Next and Prev check.
        PlayerPrefs.SetInt(Cars[CarsIndex].item.name, 1);       // Set ItemName in PlayerPref 1 Becaseu its purchased
    }

    public void Buy_No()
    {
        PlaySound();
        BuyCanvas.SetActive(false);
        BuyButton.SetActive(true);
    }

    public void WatchVideo_Yes()
    {
        PlaySound();    // Play Sound
        ifVideoWatched();       // video is watched so change the Score
    }

    public void WatchVideo_Cancel()
    {
        PlaySound();
        NotEnough.SetActive(false);
    }

    public void FreeMode()
    {
        // GameMode to FreeMode
        gameMode = "FreeMode";

        // Change Button as non interactable
        freeMode_btn.interactable = false;
        stunts_btn.interactable = true;

    }

    public void StuntMode()
    {
        gameMode = "StuntMode";     // GameMode to StuntMode

        // Change Button as non interactable
        freeMode_btn.interactable = true;
        stunts_btn.interactable = false;
    }

    /// <summary>
    /// Sets CarBehaviour to 1. GamePlay treats every value except 2 as racing.
    /// </summary>
    public void Racing()        // Racing Button
    {
        // Set Player prefs
        PlayerPrefs.SetInt("CarBehaviour", 1);

        // Change Button as non interactable
        Racing_btn.interactable = false;
        Drift_btn.interactable = true;
    }

    /// <summary>
    /// Sets CarBehaviour to 2, which GamePlay maps to drift behaviour.
    /// </summary>
    public void Drifting()      // Drifing Button
    {
        // Set Player Prefs
        PlayerPrefs.SetInt("CarBehaviour", 2);

        // Change Button as non interactable
        Racing_btn.interactable = true;
        Drift_btn.interactable = false;
    }

    /// <summary>
    /// Maps the chosen mode to the gameMode pref read by GamePlay.Start: 1 for free roam, 2 for
    /// stunts. With no choice made, stunts are used.
    /// </summary>
    public void PlayLevel()     // Play_Level Button
    {
        if (gameMode == "FreeMode") // if it is gameMode
        {
            PlayerPrefs.SetInt("gameMode", 1);      // Set Prefabs as 1
            // LoadScene finishes on the next frame, so the CarIndex written after this call is
            // still saved before the new scene starts.
            SceneManager.LoadScene("Loading");      // Open Free Mode Scene
            PlayerPrefs.SetInt("CarIndex", CarsIndex);      // Set Car Index in Player Prefs
        }
        else if (gameMode == "StuntMode")       // If it is StuntMode
        {
            PlayerPrefs.SetInt("gameMode", 2);      // Set Prefabs as 2
            SceneManager.LoadScene("LevelSelection");       // Open Stunt Mde Scene
            PlayerPrefs.SetInt("CarIndex", CarsIndex);      // Set Car Index in Player Prefs
        }
        else        // Otherwise
        {
            // No gameMode has been selected automatically switch to StuntMode
            PlayerPrefs.SetInt("gameMode", 2);      
            SceneManager.LoadScene("LevelSelection");
            PlayerPrefs.SetInt("CarIndex", CarsIndex);
        }
    }

    bool setting_bool;      // Check Setting Menu is Open or not
    public void Setting()       // Settting Button
    {
        // Each press flips the control options panel between shown and hidden.
        setting_bool = !setting_bool;       // Change setting_bool everytime
        carControlOption_pnl.SetActive(setting_bool);   // Open and Close carControlOption_pnl for setting_bool
    }

    public void triggerAudio()      // Mute and UnMute
    {
        if (AudioListener.volume > 0)       // Want to Mute
        {
            AudioListener.volume = 0;       // Sound OFF
            volumeBtn.GetComponent<Image>().sprite = volImg[0];     // Change Button Background to OFF
        }
        else        // Want to UnMute
        {
            AudioListener.volume = 1;       // Sound ON
            volumeBtn.GetComponent<Image>().sprite = volImg[1];     // Change Button Background to ON
        }

    }

    // Stop All Audio Sources
    public void StopAllAudio()
    {
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];     // Find AudioSources

        foreach (AudioSource audio in allAudioSources)
        {
            audio.Stop();       // Stop All AudioSources
        }

    }

    public void HomeButton()        // Home Button
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void QuitGame()      // Quit Game
    {
        Application.Quit();

    }


    /// <summary>
    /// Adds VidoeWatchBonus to the saved balance. For example, 300 plus 500 becomes 800.
    /// </summary>
    public void ifVideoWatched()        // ifVideoWatched Method
    {
        totalScore = PlayerPrefs.GetInt("Score");       // Get Total Score
        PlayerPrefs.SetInt("Score", totalScore + VidoeWatchBonus);      // Set Total Score + VidoeWatchBonus
        totalScore = PlayerPrefs.GetInt("Score");       // Update Total Score
        Text_Cash.text = totalScore.ToString();     // Show Score in Text
        NotEnough.SetActive(false);     // Hide Points not Enough Panel
    }

    public void ifVideoNotWatched()     // ifVideoNotWatched Method
    {
        NotEnough.SetActive(false);     // Set Points not Enough Panel
    }

    /// <summary>
    /// Each call costs bulletPrice (250) whatever the bullet argument. bullets lives only in this
    /// component and is not saved.
    /// </summary>
    public void BulletIncrease(int bullet)      // BulletIncrease Method
    {
        if (PlayerPrefs.GetInt("Score") >= bulletPrice)     // Check Total Score for Bullet Price
        {
            PlaySound();    // Play Sound
            bullets += bullet;      // Increase one Bullet
            // For example, a balance of 600 becomes 350 after one purchase.
            int scoreLeft = PlayerPrefs.GetInt("Score") - bulletPrice;      // Get Total Score and 
            PlayerPrefs.SetInt("Score", scoreLeft);     // Set Total Score - Bullet Prie
            Text_Cash.text = scoreLeft.ToString();      // Update Total Score
        }
        else if (PlayerPrefs.GetInt("Score") < bulletPrice) //If Score is Less than Score
        {
            PlaySound();            // Play Sound
            print("You Have Not Enough Money");     // Show Message
            NotEnough.SetActive(true);      // Show Not Enough Score Panel
        }

    }

    public void UpdateCarShowStatus()      // UpdateCarShowStatus Method
    {
        // Reads maxspeed from the car controller on the car currently shown.
        speedTxt.text = Cars[CarsIndex].item.GetComponent<RCC_CarControllerV3>().maxspeed.ToString();      // Show Status
    }

    public void rateUrl()       // rateUrl
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.simgame");
    }

    public void Tilt()      // Tilt Button
    {
        RCCSettings.useAccelerometerForSteering = true;     // Set useAccelerometerForSteering
        RCCSettings.useSteeringWheelForSteering = false;    // Unset useSteeringWheelForSteering

        Tilt_btn.interactable = false;      // Set Tilt_btn interactable false
        Steering_btn.interactable = true;       // Set Steering_btn interactable
        Menul_btn.interactable = true;      // Set Menul_btn interactable
    }

    public void Stearing()      // Steering Button
    {
        RCCSettings.useAccelerometerForSteering = false;    // Unset useAccelerometerForSteering
        RCCSettings.useSteeringWheelForSteering = true;     // Set useSteeringWheelForSteering


        Tilt_btn.interactable = true;       // Set Tilt_btn interactable
        Steering_btn.interactable = false;      // Set Steering_btn interactable false
        Menul_btn.interactable = true;      // Set Menul_btn interactable
    }

    /// <summary>
    /// Both steering flags off means on-screen button steering. Its button is disabled to mark the
    /// choice.
    /// </summary>
    public void Buttons()       // Buttons Button
    {
        RCCSettings.useAccelerometerForSteering = false;    // Unset useAccelerometerForSteering
        RCCSettings.useSteeringWheelForSteering = false;    // Unset useSteeringWheelForSteering

        Tilt_btn.interactable = true;       // Set Tilt_btn interactable
        Steering_btn.interactable = true;       // Set Steering_btn interactable
        Menul_btn.interactable = false;     // Set Menul_btn interactable false
    }

}
