/*
 * Every frame picks the door animation from the shared PMove.instance.pFireDoorBool flag:
 * "DFClose" while it is true, "DFOpen" otherwise.
 */
using UnityEngine;

public class FDoor : MonoBehaviour {
    Animator FireDoorAnim;

    void Start () {
        FireDoorAnim = GetComponent<Animator>();
	}
	
	void Update () {


        if (PMove.instance.pFireDoorBool == true)
        {
            FireDoorAnim.Play("DFClose");
        }
        else {
            FireDoorAnim.Play("DFOpen");
        }

    }
}
