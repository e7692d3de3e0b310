/*
 * A pressure button that drives a lift. Each frame it casts three upward rays above itself. While
 * a "PFire" or "PWater" object is found, MovePlatform lowers sLift's local y toward maxDownLimit;
 * otherwise it raises it toward maxUpLimit.
 */
using UnityEngine;

public class SGBtn : MonoBehaviour {
    public LayerMask myMask;

    public GameObject sLift;
    public float maxUpLimit;
    public float maxDownLimit;

    bool sBool;

    Ray2D ray;
    RaycastHit2D hit;

    float[] vArray = new float[3];

    void Start () {
        vArray = new float[] { 0f, 0.3f, -0.3f };
    }
	
	void Update () {

        // The flag is cleared each frame and set only by a character hit, so only a character on
        // the button keeps the lift down.
        sBool = false;
        for (int i = 0; i < vArray.Length; i++)
        {
            // Rays start 0.18 above the button at x offsets 0, +0.3 and -0.3 and reach 0.5 up
            // through myMask. A hit on any other tag counts as not pressed.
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

    /// <summary>
    /// Moves 2 units per second. The limit is compared before each step, so the lift halts in the
    /// first frame it reaches or passes the limit, up to one step (about 0.033 at 60 fps) beyond
    /// it.
    /// </summary>
    public void MovePlatform()
    {
        if (sBool == true)
        {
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
