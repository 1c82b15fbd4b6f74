using UnityEngine;

/// <summary>
/// On the hero's body. Hitting an obstacle stops the hero and reports the death.
/// </summary>
public class CollideControl : MonoBehaviour
{
    public move heroMove;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Obstacle"))
        {
            heroMove.enabled = false;
            GAME_CONTROLLER.instance.Death();
        }
    }

    public void Respawn()
    {
        heroMove.enabled = true;
    }
}
