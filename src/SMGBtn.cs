/*
 * Two pressure buttons, btn01 and btn02, share one lift. Each frame three upward rays are cast
 * above whichever buttons are assigned, and a "PFire" or "PWater" hit on either lowers sLift's
 * local y toward maxDownLimit. With no hit, the lift rises toward maxUpLimit. Only the buttons'
 * positions are used for detection, not this object's own transform.
 */
using UnityEngine;

public class SMGBtn : MonoBehaviour {
    public LayerMask myMask;

    public GameObject sLift;
    public float maxUpLimit;
    public float maxDownLimit;

    bool sBool;

    public GameObject btn01;
    public GameObject btn02;

    Ray2D ray;
    RaycastHit2D hit;

    float[] vArray = new float[3];

    void Start () {
        vArray = new float[] { 0f, 0.3f, -0.3f };
    }

    void Update()
    {
        // The flag is cleared each frame, so a missing btn01 leaves it to btn02.
        sBool = false;
        if(btn01) {
            for (int i = 0; i < vArray.Length; i++)
            {
                // Rays start 0.18 above the button at x offsets 0, +0.3 and -0.3 and reach 0.5 up
                // through myMask. Hits on other tags do not count as a press.
                Vector3 vector = new Vector3(vArray[i], 0.18f, 0);
                Debug.DrawRay(btn01.transform.position + vector, Vector2.up * 0.5f, Color.red);
                RaycastHit2D hit = Physics2D.Raycast(btn01.transform.position + vector, Vector2.up, 0.5f, myMask);

                if (hit)
                {
                    if (hit.collider.tag == "PFire" || hit.collider.tag == "PWater")
                    {
                        // Stops at the first character hit, so a later ray that misses cannot
                        // reset the flag.
                        sBool = true;
                        break;
                    }
                }
                else { sBool = false; }
            }

        }

        // btn02 is checked only if btn01 was not pressed, so one pressed button keeps the lift
        // down; if neither is assigned the lift rises.
        if(btn02 && !sBool)
        {
            for (int i = 0; i < vArray.Length; i++)
            {
                // The same three ray offsets, cast from btn02's position.
                Vector3 vector = new Vector3(vArray[i], 0.18f, 0);
                Debug.DrawRay(btn02.transform.position + vector, Vector2.up * 0.5f, Color.red);
                RaycastHit2D hit = Physics2D.Raycast(btn02.transform.position + vector, Vector2.up, 0.5f, myMask);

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
        }
        MovePlatform();
    }

    public void MovePlatform()
    {
        // Moves 2 units per second, and limits are compared before each step. Example: with
        // maxDownLimit -2 and y at -1.99, one 60 fps frame takes it to about -2.023, where it then
        // stays.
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
