/*
 * Lowers sLift while a PFire or PWater tagged collider is detected above this object, and lets it
 * rise otherwise. Each frame Update resets sBool, tests three upward rays of length 0.5 starting
 * 0.18 above the object, and MovePlatform then moves the lift 2 local units per second.
 */
using UnityEngine;

public class SPBtn : MonoBehaviour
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
        vArray = new float[] { 0, 0.3f, -0.3f };
    }


    // Update is called once per frame
    void Update()
    {
        sBool = false;
        for (int i = 0; i < vArray.Length; i++)
        {
            // Example: with this object at (0, 0), rays start at (0, 0.18), (0.3, 0.18) and (-0.3,
            // 0.18).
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
            // Example: at deltaTime 0.02 the lift drops 0.04 per frame until y is no longer above
            // maxDownLimit.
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
