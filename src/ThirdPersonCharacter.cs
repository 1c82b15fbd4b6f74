using UnityEngine;

/// <summary>
/// The free run's character. Falling into a trigger tagged "Death" reports its death; a
/// resurrection puts it on the nearest active respawn point.
/// </summary>
public class ThirdPersonCharacter : MonoBehaviour
{
    public Character.Identification identification;

    public delegate void DeadOrAliveEvent(Character.Identification ident, bool isDeath, Transform trans);
    public static event DeadOrAliveEvent DeadOrAlive = delegate { };

    void OnEnable()
    {
        FREERUN_GAME.ResurrectCheck += Resurrect;
    }

    void OnDisable()
    {
        FREERUN_GAME.ResurrectCheck -= Resurrect;
    }

    /// <summary>
    /// With no active object tagged "Respawn", the character stays where it is.
    /// </summary>
    void Resurrect()
    {
        Transform nearest = null;
        foreach (var point in GameObject.FindGameObjectsWithTag("Respawn"))
            if (nearest == null || Vector3.Distance(point.transform.position, transform.position) < Vector3.Distance(nearest.position, transform.position))
                nearest = point.transform;
        if (nearest != null)
            transform.position = nearest.position;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Death"))
        {
            DeadOrAlive(identification, true, transform);
        }
    }
}
