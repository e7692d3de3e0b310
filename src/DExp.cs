/*
 * Each frame asks Unity to destroy this object half a second later.
 */
using UnityEngine;


public class DExp : MonoBehaviour {

    float destroyTime = 0.5f;

    void Update()
    {
        Object.Destroy (this.gameObject, destroyTime);
    }

}
