/*
 * Each frame plays the DWClose animator state while PMove.instance.pWaterDoorBool is true, and
 * DWOpen otherwise.
 */
using UnityEngine;

public class WDoor : MonoBehaviour
{
    private Animator WaterDoorAnim;
    void Start()
    {
        WaterDoorAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        if (PMove.instance.pWaterDoorBool)
        {
            WaterDoorAnim.Play("DWClose"); 
        }
        else
        { 
            WaterDoorAnim.Play("DWOpen"); 
        }
    }
}
