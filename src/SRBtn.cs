/*
 * Shrinks a barrier away after a PFire tagged collider enters this object's trigger: the entry
 * makes sRedCount even, and while it stays even each frame lowers the barrier's y scale and
 * position and turns its collider into a trigger.
 */
using UnityEngine;

public class SRBtn : MonoBehaviour
{
    public GameObject sRedBarier;
    private bool sRedBool;
    private BoxCollider2D myColl2d;
    private int sRedCount = 1;
    private float changeTime = 1f;
    // Start is called before the first frame update
    void Start()
    {
        myColl2d = sRedBarier.GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (sRedCount % 2 == 0)
        {
            Vector3 position = sRedBarier.transform.position;
            if (sRedBarier.transform.localScale.y > 0)
            {
                // With changeTime 1, scale falls about 1 per second, e.g. 0.02 per frame at
                // deltaTime 0.02.
                sRedBarier.transform.localScale -= new Vector3(0, Time.deltaTime / changeTime, 0);

                position.y -= Time.deltaTime / changeTime;

                sRedBarier.transform.position = position;

            }

            myColl2d.isTrigger = true;
        }    
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "PFire")
        {
            sRedCount++;
        }
    }
}
