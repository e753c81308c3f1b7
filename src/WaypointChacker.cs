using UnityEngine;

public class WaypointChacker : MonoBehaviour        // Referenced by GamePlay only, it does nothing yet
{
}
