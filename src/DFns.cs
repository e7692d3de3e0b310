/*
 * Turns on the finish particle object once PMove.instance reports finishStatus as true.
 */
using UnityEngine;

public class DFns : MonoBehaviour
{

    public GameObject FNSHParticle;

    void Update()
    {
        if (PMove.instance.finishStatus)
        {
            FNSHParticle.SetActive(true);

        }
    }
}
