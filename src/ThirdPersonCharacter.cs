using UnityEngine;

/// <summary>
/// The free run's character. Falling into a trigger tagged "Death" reports its death.
/// </summary>
public class ThirdPersonCharacter : MonoBehaviour
{
    public Character.Identification identification;

    public delegate void DeadOrAliveEvent(Character.Identification ident, bool isDeath, Transform trans);
    public static event DeadOrAliveEvent DeadOrAlive = delegate { };

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Death"))
        {
            DeadOrAlive(identification, true, transform);
        }
    }
}
