/*
 * A pressure button that moves a lift. Three upward rays above the button look for a "PFire" or
 * "PWater" object each frame. MovePlatform then lowers sLift's local y toward maxDownLimit while
 * one is found, and raises it toward maxUpLimit otherwise.
 */
using UnityEngine;

public class SMBtn : MonoBehaviour {

    public LayerMask myMask;

    public GameObject sLift;
    public float maxUpLimit;
    public float maxDownLimit;

    bool sBool;

    Ray2D ray;
    RaycastHit2D hit;

    float[] vArray = new float [3];

    void Start () {
        vArray = new float[] { 0f, 0.3f, -0.3f };
    }
	
	void Update () {

        // Cleared before the rays so a frame with no character hit raises the lift. The break on a
        // hit keeps later misses from clearing it.
        sBool = false;
        for (int i = 0; i < vArray.Length; i++)
        {
            // Rays start 0.18 above the button at x offsets 0, +0.3 and -0.3 and reach 0.5 up
            // through myMask.
            Vector3 vector = new Vector3(vArray[i], 0.18f, 0);
            Debug.DrawRay(transform.position + vector, Vector2.up * 0.5f, Color.red);
            RaycastHit2D hit = Physics2D.Raycast(transform.position + vector, Vector2.up, 0.5f, myMask);

            if (hit)
            {
                if (hit.collider.tag == "PFire" || hit.collider.tag == "PWater")
                {
                    sBool = true;
                    break;
                }
                
            }
            else { sBool = false; }
        }   
        MovePlatform();

    }

    public void MovePlatform()
    {
        if (sBool == true)
        {
            // Movement is 2 units per second either way. It stops once local y is at or below
            // maxDownLimit, or at or above maxUpLimit.
            if (sLift.transform.localPosition.y > maxDownLimit)
          {
               Vector3 localPosition = sLift.transform.localPosition;
                localPosition.y -= Time.deltaTime * 2;
                sLift.transform.localPosition = localPosition;
            }
        }
        else
        {
            if (sLift.transform.localPosition.y < maxUpLimit)
            {
                Vector3 localPosition = sLift.transform.localPosition;
                localPosition.y += Time.deltaTime * 2;
                sLift.transform.localPosition = localPosition;
            }
        }

    }



}
