/*
 * A hazard trigger: a "PFire" or "PWater" object entering it sets the matching death flag on
 * PMove.instance, leaves a death effect at its position and is destroyed. The first SA01 to start
 * becomes the static instance; later ones still act but never replace it.
 */
using UnityEngine;

public class SA01 : MonoBehaviour
{
    public static SA01 instance;

    public GameObject _InstRDieExpObject;
    public GameObject _InstWDieExpObject;


    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "PFire")
        {
            PMove.instance.pDieStatusFire = true;
            Instantiate(_InstRDieExpObject, other.transform.position, Quaternion.identity);
            Destroy(other.gameObject);

        }

        if (other.tag == "PWater")
        {
            PMove.instance.pDieStatusWater = true;
            Instantiate(_InstWDieExpObject, other.transform.position, Quaternion.identity);
            Destroy(other.gameObject);
        }
    }

}
