/*
 * Declares an empty MonoBehaviour component with only an empty public constructor.
 */
using UnityEngine;
using UnityEngine.UI;


public class CustomeEvents : MonoBehaviour
{
    public CustomeEvents()
    {

    }
    
    
}
