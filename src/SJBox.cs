/*
 * Launches a "PFire" or "PWater" object that enters its trigger. The object's velocity is replaced
 * by straight up at jumpSpeed, which drops any sideways speed. The spring's "SBJump" animator bool
 * is set, then SJBoxTime clears it one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SJBox : MonoBehaviour {
    public GameObject SJSpring;
    Animator SJSpringAnim;

    public float jumpSpeed;

    void Start () {
        SJSpringAnim = SJSpring.GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "PFire" || other.gameObject.tag == "PWater")
        {
            SJSpringAnim.SetBool("SBJump", true);

            Rigidbody2D myRB = other.gameObject.GetComponent<Rigidbody2D>();
            myRB.velocity = Vector2.up * jumpSpeed;
            StartCoroutine(SJBoxTime());
        }
    }

    IEnumerator SJBoxTime()
    {
        yield return new WaitForSeconds(1);
        SJSpringAnim.SetBool("SBJump",false);
    }

}
