/*
 * A dust block that opens under a "PFire" or "PWater" object. Three short upward rays detect them,
 * and a 2-second "DFade" phase follows. After that phase the collider becomes a trigger, and after
 * a further wait it turns solid and the block goes back to "DIdle".
 */
using UnityEngine;

public class SDust : MonoBehaviour {
    
    SpriteRenderer myRender;
    BoxCollider2D myColl;
    Animator myAnim;

    public LayerMask myMask;

    float maximum ;
    float minimum = 1;
    float duration;

    float fadeFlootTime = 4f;
    float fadeInTime = 2f;
    float fadeOutTime = 5f;

    bool fadeBool;
    bool openAnim;

    float[] vArray = new float[3];

    void Start () {
        myRender = GetComponent<SpriteRenderer>();
        myAnim = GetComponent<Animator>();
        myColl = GetComponent<BoxCollider2D>();

        vArray = new float[] { 0f, 0.3f, -0.3f };
    }

	void Update () {

        // Rays start 0.45 above the center at x offsets 0, +0.3 and -0.3, reach 0.5 up and are
        // filtered by myMask. The first character hit starts the fade.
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
            // Once started, the fade runs to its end even if the object steps off. At zero the
            // block opens and the timer is reset to 2 for the next cycle.
            fadeInTime -= Time.deltaTime;

            myAnim.Play("DFade");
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
            // The open phase lasts 5 seconds the first time and 8 seconds on later cycles, because
            // the reset value differs from the initial one.
            fadeOutTime -= Time.deltaTime;

           
            if (fadeOutTime < 0)
            {
                myColl.isTrigger = false;
                fadeOutTime = 8;
                openAnim = false;
                myAnim.Play("DIdle");
            }
        }

    }

}
