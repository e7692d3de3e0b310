/*
 * An ice block that opens under a "PFire" or "PWater" object. Three upward rays detect them and
 * the "IFade" animation plays for 2 seconds. The collider then becomes a trigger, and after a
 * timed open phase it turns solid and the block goes back to "IIdle".
 */
using UnityEngine;

public class SIce : MonoBehaviour
{

    SpriteRenderer myRender;
    BoxCollider2D myColl;
    Animator myAnim;

    public LayerMask myMask;

    float maximum;
    float minimum = 1;
    float duration;

    float fadeFlootTime = 4f;
    float fadeInTime = 2f;
    float fadeOutTime = 5f;

    bool fadeBool;
    bool openAnim;

    float[] vArray = new float[3];

    void Start()
    {
        myRender = GetComponent<SpriteRenderer>();
        myAnim = GetComponent<Animator>();
        myColl = GetComponent<BoxCollider2D>();

        vArray = new float[] { 0f, 0.3f, -0.3f };
    }

    void Update()
    {
        // Rays start 0.45 above the center at x offsets 0, +0.3 and -0.3, reach 0.5 up and pass
        // through myMask. Detection stops at the first character hit.
        for (int i = 0; i < vArray.Length; i++)
        {
            Vector3 vector = new Vector3(vArray[i], 0.45f, 0);
            Debug.DrawRay(transform.position + vector, Vector2.up * 0.5f, Color.red);
            RaycastHit2D hit = Physics2D.Raycast(transform.position + vector, Vector2.up, 0.5f, myMask);

            if (hit)
            {
                if (hit.collider.tag == "PFire" || hit.collider.tag == "PWater")
                {
                    fadeBool = true;
                    break;
                }
            }
        }


        if (fadeBool == true)
        {
            // fadeBool stays set until this timer expires, so the block opens even if the
            // character leaves. The timer then goes back to 2.
            fadeInTime -= Time.deltaTime;

            myAnim.Play("IFade");
            if (fadeInTime < 0)
            {
                myColl.isTrigger = true;
                openAnim = true;
                fadeInTime = 2;
                fadeBool = false;

            }
        }

        if (openAnim == true)
        {
            // Open for 5 seconds on the first cycle and 8 on later ones, since the reset value
            // differs from the initial one.
            fadeOutTime -= Time.deltaTime;


            if (fadeOutTime < 0)
            {
                myColl.isTrigger = false;
                fadeOutTime = 8;
                openAnim = false;
                myAnim.Play("IIdle");
            }
        }

    }

}
