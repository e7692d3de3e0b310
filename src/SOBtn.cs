/*
 * Lowers a lift while a collider tagged PFire or PWater stands on this object, and raises it
 * otherwise. Update casts three short upward rays from above this object's own position, sets
 * sBool, then calls MovePlatform, which moves sLift at 2 local units per second between the two
 * limits.
 */
using UnityEngine;

public class SOBtn : MonoBehaviour
{
    public LayerMask myMask;

    public GameObject sLift;
    public float maxUpLimit;
    public float maxDownLimit;

    bool sBool;

    Ray2D ray;
    RaycastHit2D hit;

    float[] vArray = new float[3];

    void Start()
    {
         // Probe offsets: centre and 0.3 to either side.
         vArray = new float[] { 0, 0.3f, -0.3f };
    }

    void Update()
    {
        sBool = false;
        for (int i = 0; i < vArray.Length; i++)
        {
            Vector3 vector = new Vector3(vArray[i], 0.18f, 0);

            Debug.DrawRay(transform.position + vector, Vector2.up * 0.5f, Color.red);

            RaycastHit2D hit = Physics2D.Raycast(transform.position + vector, Vector2.up, 0.5f, myMask);

            if (hit)
            {
                // A matching tag on any one of the three rays is enough to hold the lift down.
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
            // Rising stops once local y reaches maxUpLimit, though one frame's step can carry it
            // slightly past.
            if (sLift.transform.localPosition.y < maxUpLimit)
            {
                Vector3 vec = sLift.transform.localPosition;

                vec.y += Time.deltaTime * 2;

                sLift.transform.localPosition = vec;
            }
        }
    }
}
