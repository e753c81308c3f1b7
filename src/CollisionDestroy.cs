using UnityEngine;

public class CollisionDestroy : MonoBehaviour
{
    public GamePlay gamePlay;       // Reference to the GamePlay Script

    void OnTriggerEnter(Collider other)     // Player Car drives into something
    {
        gamePlay.GetValueOnCollision(other.tag, other.transform);       // Hand on tag and Transform
        if (other.tag == "CheckPoint")
        {
            Destroy(other.gameObject);      // A collected Ring counts once
        }
    }
}
