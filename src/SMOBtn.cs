/*
 * Lowers a lift while a collider tagged PFire or PWater stands on either of two buttons, and
 * raises it again otherwise. Each frame Update clears sBool, probes above btn01 and, only if that
 * found nothing, above btn02, then calls MovePlatform, which reads sBool to pick the direction.
 * The lift moves 2 local units per second toward maxDownLimit or maxUpLimit.
 */
using UnityEngine;

public class SMOBtn : MonoBehaviour
{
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

    void Start()
    {
         // Horizontal offsets of the three probes: centre, 0.3 right and 0.3 left of a button.
         // Start runs before the first Update, so probes use these values.
         vArray = new float[] { 0, 0.3f, -0.3f };
    }


    // Update is called once per frame
    void Update()
    {
        sBool = false;
        
        if (btn01)
        {
            for (int i = 0; i < vArray.Length; i++)
            {
                // Example: a button at (2, 1) probes from (2, 1.18), (2.3, 1.18) and (1.7, 1.18),
                // each ray reaching up to y 1.68.
                Vector3 vector = new Vector3(vArray[i], 0.18f, 0);

                Debug.DrawRay(btn01.transform.position + vector, Vector2.up * 0.5f, Color.red);

                RaycastHit2D hit = Physics2D.Raycast(btn01.transform.position + vector, Vector2.up, 0.5f, myMask);

                if (hit)
                {
                    // The first collider on the mask decides for that ray; any other tag leaves
                    // sBool false and the next offset is tried.
                    if (hit.collider.tag == "PFire" || hit.collider.tag == "PWater")
                    {
                        sBool = true;
                        break;
                    }
                }
                else
                {
                    sBool = false;
                }
            }
        }
        // Skipped when btn01 already found a player, so one pressed button is enough.
        if (btn02 && sBool == false)
        {
            for (int i = 0; i < vArray.Length; i++)
            {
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
                else
                {
                    sBool = false;
                }
            }
        }




        MovePlatform();
    }

    public void MovePlatform()
    {
        if (sBool)
        {
            if (sLift.transform.localPosition.y > maxDownLimit)
            {
                Vector3 vec = sLift.transform.localPosition;

                vec.y -= Time.deltaTime * 2;

                sLift.transform.localPosition = vec;
            }
        }
        else
        {
            if (sLift.transform.localPosition.y < maxUpLimit)
            {
                Vector3 vec = sLift.transform.localPosition;

                vec.y += Time.deltaTime * 2;

                sLift.transform.localPosition = vec;
            }
        }
    }
}
