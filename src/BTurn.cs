/*
 * Spins its object about the z axis at 45 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class BTurn : MonoBehaviour {
    void Start () {
		
	}
	
	void Update () {
        transform.Rotate(0, 0, 45 *Time.deltaTime);
    }
}
