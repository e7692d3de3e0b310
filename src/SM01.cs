/*
 * An enemy that patrols, watches ahead with one ray, chases and attacks "PFire" or "PWater"
 * objects, and loses health to "Bullet" triggers. HRacast refreshes isContact, _PlayerName and
 * cDistanceBool each frame. Update then chooses patrol, chase or a timed attack whose hit objects
 * two coroutines switch on and off. While PMove.instance.youFinishedStopPlayer is true, Update
 * only freezes the animator and clears the attack bool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SM01 : MonoBehaviour
{
    Animator myAnim;
    Rigidbody2D myRB;

    //move
    private float currentPos;
    private float moveSpeed;
    public float hDistance;
    public float pos_1;
    public float pos_2;

    //dist
    private bool isContact;

    public float cHealth;

    /// <summary>
    /// The Time.time after which the next attack may start; 0 lets the first attack begin at once.
    /// </summary>
    private float mAttackRate = 0f;
    private float mAttackRateTime = 1f;
    /// <summary>
    /// A target seen closer than this, measured between transform positions, is attacked rather
    /// than chased.
    /// </summary>
    private float cDistance = 1.25f;
    private bool cDistanceBool;

    private int firstPosPoint;
    private float firstScale;
    private Vector3 firstPosition;


    //RayCast
    public LayerMask layerMask;

    private GameObject _Player;
    public GameObject _Attack;
    public GameObject _splash_L;
    public GameObject _splash_R;
    public GameObject  _InstDeahtGhost;
    private float maxHealt;
    private float calcHealt;

    public GameObject _hBar;


    public bool isPlayerAttack = false;

    AudioSource AudioSource;
    public AudioClip attackClip;

    /// <summary>
    /// The tag to chase: 1 means "PFire", 2 means "PWater", and it stays 0 until HRacast first sees
    /// one.
    /// </summary>
    int _PlayerName = 0;
    void Start()
    {
        // The first target is pos_2. Patrol turns at x <= pos_2 and x >= pos_1, so it expects
        // pos_1 to be the larger x.
        currentPos = pos_2;
        myAnim = GetComponent<Animator>();
        myRB = GetComponent<Rigidbody2D>();
        moveSpeed = 2f;


        firstPosition = gameObject.transform.position;
        firstPosPoint = 0;
        firstScale = gameObject.transform.localScale.x;
        mAttackRate = 0f;

        maxHealt = cHealth;

        AudioSource = GetComponent<AudioSource>();
    }
    void Update()
    {
        if (PMove.instance.youFinishedStopPlayer == false)
        {
            HRacast();

            // Several bullets in one frame set the same flag and count as one point. Example:
            // cHealth 4 of maxHealt 4 drops to 3 and scales the bar's x to 0.75.
            if (isPlayerAttack == true)
            {
                _hBar.SetActive(true);
                cHealth--;
                calcHealt = cHealth / maxHealt;
                _hBar.transform.localScale = new Vector3(calcHealt, _hBar.transform.localScale.y, _hBar.transform.localScale.z);

                if (cHealth == 0)
                {
                    GameObject newObj = Instantiate(_InstDeahtGhost, transform.position, Quaternion.identity);

                    // The ghost gets an upward impulse of 5 and is mirrored to match facing, which
                    // is read from an x scale of exactly 1 or -1.
                    if (gameObject.transform.localScale.x == 1)
                    {
                        newObj.GetComponent<Rigidbody2D>().AddForce(new Vector3(0f, 5f, 0f), ForceMode2D.Impulse);
                        newObj.transform.localScale = new Vector3(_InstDeahtGhost.transform.localScale.x, _InstDeahtGhost.transform.localScale.y, 1);
                    }

                    if (gameObject.transform.localScale.x == -1)
                    {
                        newObj.GetComponent<Rigidbody2D>().AddForce(new Vector3(0f, 5f, 0f), ForceMode2D.Impulse);
                        newObj.transform.localScale = new Vector3(-_InstDeahtGhost.transform.localScale.x, _InstDeahtGhost.transform.localScale.y, 1);
                    }

                    Destroy(gameObject);
                }

                isPlayerAttack = false;
            }

            if (isContact == true)
            {
                moveSpeed = 2f;
                myAnim.speed = 1;

                // In range: it stands still and starts an attack at most once per mAttackRateTime,
                // one second.
                if (cDistanceBool == true)
                {
                    if (Time.time > mAttackRate)
                    {

                        StartCoroutine(AttackRate());
                        mAttackRate = Time.time + mAttackRateTime;
                    }

                }
                else
                {
                    // Seen but out of range: it chases at speed 3 with the animation doubled,
                    // finding the target by tag each frame.
                    moveSpeed = 3f;
                    myAnim.speed = 2;

                    if (_PlayerName == 1)
                    {
                        _Player = GameObject.FindGameObjectWithTag("PFire");
                    }
                    if (_PlayerName == 2)
                    {
                        _Player = GameObject.FindGameObjectWithTag("PWater");
                    }

                    // y is pinned to the spawn height and only x moves toward the target.
                    transform.position = new Vector3(transform.position.x, firstPosition.y, transform.position.z);
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(_Player.transform.position.x, transform.position.y, transform.position.z), Time.deltaTime * moveSpeed);
                }

            }
            else
            {
                moveSpeed = 2f;
                myAnim.speed = 1;
                // Patrol moves toward currentPos. Reaching an end swaps the target and flips the x
                // scale, which also turns the ray HRacast casts.
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(currentPos, transform.position.y, 0), Time.deltaTime * moveSpeed);

                if (transform.position.x <= pos_2)
                {
                    currentPos = pos_1;
                    transform.localScale = new Vector3(1, 1, 1);

                }
                if (transform.position.x >= pos_1)
                {
                    currentPos = pos_2;
                    transform.localScale = new Vector3(-1, 1, 1);
                }
            }

        }
        else
        {
            myAnim.speed = 0;
            myAnim.SetBool("B_Attack", false);
        }

    }

    /// <summary>
    /// Casts along the facing (x scale sign) for hDistance through layerMask. A hit sets
    /// cDistanceBool, e.g. a distance of 1.0 is under 1.25. Only tag hits set isContact, other hits
    /// leave it unchanged, and a miss clears both flags.
    /// </summary>
    void HRacast()
    {
        Debug.DrawRay(transform.position, Vector2.right * transform.localScale.x * hDistance, Color.red);
        RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.right * transform.localScale.x, hDistance, layerMask);

        if (hit)
        {
            float distance = Vector3.Distance(hit.collider.transform.position, transform.position);

            if (cDistance > distance)
            {
                cDistanceBool = true;
            }
            else
            {
                cDistanceBool = false;
            }

            if (hit.collider.tag == "PFire")
            {
                isContact = true;
                _PlayerName = 1;
            }

            if (hit.collider.tag == "PWater")
            {
                isContact = true;
                _PlayerName = 2;
            }

        }
        else
        {
            isContact = false;
            cDistanceBool = false;
        }
    }

    /// <summary>
    /// Timeline: B_Attack turns on at 0, WaitSetActive shows the facing splash and _Attack at 0.3
    /// s, and this turns them off at 0.5 s.
    /// </summary>
    IEnumerator AttackRate()
    {
        myAnim.SetBool("B_Attack", true);

        StartCoroutine(WaitSetActive());

        yield return new WaitForSeconds(0.5f);
        myAnim.SetBool("B_Attack", false);

        if (gameObject.transform.localScale.x == 1)
        {
            _splash_R.SetActive(false);
        }
        else if (gameObject.transform.localScale.x == -1)
        {
            _splash_L.SetActive(false);
        }

        _Attack.SetActive(false);
    }

    IEnumerator WaitSetActive()
    {

        yield return new WaitForSeconds(0.3f);
        if (gameObject.transform.localScale.x == 1)
        {
            _splash_R.SetActive(true);
        }
        else if (gameObject.transform.localScale.x == -1)
        {
            _splash_L.SetActive(true);
        }
        _Attack.SetActive(true);

    }


    /// <summary>
    /// Only raises the flag; damage is applied by the next Update that is not frozen.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Bullet")
        {
            isPlayerAttack = true;
        }

    }

}
