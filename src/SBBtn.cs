/*
 * A button that lowers a barrier. Each "PWater" entry adds one to a counter starting at 1, and
 * Update acts only while the counter is even.
 */
using UnityEngine;

public class SBBtn : MonoBehaviour {
    BoxCollider2D myColl2d;

    public GameObject sRedBarier;
    bool sRedBool;
    int sRedCount = 1;
    float changeTime = 1;

    void Start () {
        myColl2d = sRedBarier.GetComponent<BoxCollider2D>();
	}
	   
	void Update () {

        //1 - off
        //2 - on

        if (sRedCount % 2 == 0)
        {
            Vector3 position = sRedBarier.transform.position;

            // While the y scale is positive, it shrinks by one per second (changeTime 1) and the
            // position drops by the same amount.
            if (sRedBarier.transform.localScale.y > 0)
            {
                sRedBarier.transform.localScale -= new Vector3(0, Time.deltaTime / changeTime, 0);
                position.y -= Time.deltaTime / changeTime;
                sRedBarier.transform.position = position;

            } 

            // Makes the barrier passable. It is never set back, so a later odd count stops the
            // shrinking but leaves it passable.
            myColl2d.isTrigger = true;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "PWater")
        {
            sRedCount++;
        }
    }

}
