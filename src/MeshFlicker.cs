/*
 * Blinks the object's skinned mesh while it is less than 2 units from the hero along z, and keeps
 * it shown otherwise.
 */
using UnityEngine;

public class MeshFlicker : MonoBehaviour {
    SkinnedMeshRenderer mesh;

    bool flicker;
    // Use this for initialization
    void Start () {
        flicker = true;
        mesh = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
    }

    void FixedUpdate () {
        if(Mathf.Abs(transform.position.z - GAME_CONTROLLER.HeroTransform.position.z) < 2f )
        {
            if (!IsInvoking("MeshOff"))
                Flicker();
        }
        else
        {
            CancelInvoke();
            mesh.enabled = true;
        }
        
        
	}

    void Flicker()
    {
        // MeshOff fires at 0, 0.2 and 0.4 s and MeshOn at 0.1 and 0.3 s, so the mesh alternates
        // 0.1 s off and 0.1 s on.
        InvokeRepeating("MeshOff", 0.0f, 0.2f);
        InvokeRepeating("MeshOn", 0.1f, 0.2f);
    }
    void MeshOff()
    {
        mesh.enabled = false;
    }
    void MeshOn()
    {
        mesh.enabled = true;
    }

}
