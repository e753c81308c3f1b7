// Stand-in for the Realistic Car Controller asset: the settings, camera and car controller members
// the game's scripts use. Nothing is simulated: the car keeps its speed and engine flag only.
using UnityEngine;

public class RCC_Settings
{
    public enum BehaviorType { Racing, Drift }

    static RCC_Settings instance;
    public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings()); } }     // One shared settings object

    public BehaviorType behaviorType;
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class RCC_Camera : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;       // The car the camera follows

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player.GetComponent<RCC_CarControllerV3>();
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    public float maxspeed;
    public bool engineRunning = true;

    public void KillEngine() { engineRunning = false; }
    public void StartEngine() { engineRunning = true; }
}
