using UnityEngine;

public class low : MonoBehaviour {

    // эти скрипты, чтобы высветлять пол и здания на 100-м лвле

    GameObject loww;

    // Use this for initialization
    void Start () {

        // GameObject.Find returns only active objects, so c_low must be active when Start runs.
        loww = GameObject.Find("c_low");

       

    }
	

    void OnTriggerStay(Collider other)
    {

        // Any collider inside the trigger hides the object, and nothing here shows it again.
        loww.SetActive(false);

    }

    void LowOn()
    {

    }

}
