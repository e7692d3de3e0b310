/*
 * Drives a lift from two buttons: while a PFire or PWater tagged collider is on btn01 or btn02,
 * the lift sinks toward maxDownLimit, and otherwise it rises toward maxUpLimit. Update recomputes
 * sBool from scratch every frame before MovePlatform acts on it, so the lift reacts within the
 * same frame a player steps off.
 */
using UnityEngine;

public class SMPBtn : MonoBehaviour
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
        // Offsets 0, +0.3 and -0.3 spread three rays across each button's width.
        vArray = new float[] { 0, 0.3f, -0.3f };
    }


    void Update()
    {
        sBool = false;

        if (btn01)
        {
            for (int i = 0; i < vArray.Length; i++)
            {
                Vector3 vector = new Vector3(vArray[i], 0.18f, 0);

                Debug.DrawRay(btn01.transform.position + vector, Vector2.up * 0.5f, Color.red);

                RaycastHit2D hit = Physics2D.Raycast(btn01.transform.position + vector, Vector2.up, 0.5f, myMask);

                if (hit)
                {
                    // Only the tags PFire and PWater press the button; other hits on the mask are
                    // ignored.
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
        // btn02 is only probed when btn01 found no player; an unassigned button is skipped.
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
            // The limit is tested before stepping, so the lift can pass maxDownLimit by up to one
            // frame's move: at y 0.01 above it with deltaTime 0.02, it ends 0.03 below.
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
