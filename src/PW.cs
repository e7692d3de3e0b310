/*
 * Places its object at the start point of the current level and turns its trigger contacts into
 * shared state. Start reads Base.instance.currentLevel and looks it up in PlayerPosition. The
 * trigger callbacks then set and clear flags on PMove.instance for "WDoor" and "Steps" colliders,
 * and collect "BDia" pickups. While the object stays inside a "Lift" it is made that lift's child,
 * so it rides along.
 */
using UnityEngine;

public class PW : MonoBehaviour
{
    Vector3 position;
    Rigidbody2D myRB;
    BoxCollider2D myCOL;

    AudioSource AudioSource;
    public AudioClip diaClip;

    public GameObject diaParticle;

    void Start()
    {
        // Runs before any other setup, so the object starts at its level's point; see
        // PlayerPosition for the table.
        transform.position = PlayerPosition(Base.instance.currentLevel);

        myRB = GetComponent<Rigidbody2D>();
        myCOL = GetComponent<BoxCollider2D>();

        AudioSource = GetComponent<AudioSource>();

    }
    /// <summary>
    /// The tag checks are independent, so one collider is tested against every tag.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "WDoor")
        {
            PMove.instance.pWaterDoorBool = true;
        }

        // For a pickup, the sound plays only when Base.instance.sound equals 1. The particle is
        // left at the pickup's position and the pickup object is then removed.
        if (other.gameObject.tag == "BDia")
        {
            if (Base.instance.sound == 1)
            {
                AudioSource.PlayOneShot(diaClip, 0.7f);
            }
            Instantiate(diaParticle, other.transform.position, Quaternion.identity);
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Steps")
        {
            PMove.instance.stepsBool = true;
            // The entered steps collider is stored on PMove.instance next to the flag. Each new
            // steps entry overwrites it, and exit clears only the flag, not the stored collider.
            PMove.instance.stepsBoolCollision = other;
        }

    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "WDoor")
        {
            PMove.instance.pWaterDoorBool = false;
        }

        // Leaving any trigger, not only a lift, detaches the object. OnTriggerStay2D re-parents it
        // while it still overlaps a lift.
        gameObject.transform.parent = null;
        if (other.gameObject.tag == "Steps")
        {
            PMove.instance.stepsBool = false;
        }        
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Lift")
        {
            // This is re-applied on every stay step, so the object keeps following the lift as its
            // child.
            gameObject.transform.parent = other.transform;
        }
    }

    /// <summary>
    /// Maps a level index to a start position; indices 0 to 23 each have a fixed point, e.g. 4
    /// gives (-11.78, 5.93, 0). Any other index returns whatever the position field last held,
    /// which is the zero vector if no earlier call set it.
    /// </summary>
    public Vector3 PlayerPosition(int currLvl)
    {
        switch (currLvl)
        {
            case 0:
                position = new Vector3(-4.53f, -6.20f, 0);
                break;
            case 1:
                position = new Vector3(-5f, -6.2f, 0);
                break;
            case 2:
                position = new Vector3(-5.8f, -6.2f, 0);
                break;
            case 3:
                position = new Vector3(-6.06f, -6.18f, 0);
                break;
            case 4:
                position = new Vector3(-11.78f, 5.93f, 0);
                break;
            case 5:
                position = new Vector3(-10.08f, -6.16f, 0);
                break;
            case 6:
                position = new Vector3(-8f, -6.25f, 0);
                break;
            case 7:
                position = new Vector3(1.04f, -4.69f, 0);
                break;
            case 8:
                position = new Vector3(2.549f, 5.695f, 0);
                break;
            case 9:
                position = new Vector3(-5.48f, -6.19f, 0f);
                break;
            case 10:
                position = new Vector3(-6.47f, -6.19f, 0f);
                break;
            case 11:
                position = new Vector3(-5.06f, 6.30f, 0);
                break;
            case 12:
                position = new Vector3(-6.56f, -6.2f, 0);
                break;
            case 13:
                position = new Vector3(-2.54f, -6.17f, 0);
                break;
            case 14:
                position = new Vector3(-4.34f, -6.17f, 0);
                break;
            case 15:
                position = new Vector3(-5.9f, -6.17f, 0);
                break;
            case 16:
                position = new Vector3(6.89f, -6.17f, 0);
                break;
            case 17:
                position = new Vector3(1.11f, -6.17f, 0);
                break;
            case 18:
                position = new Vector3(-10.65f, -6.17f, 0);
                break;
            case 19:
                position = new Vector3(-12.08f, -6.68f, 0);
                break;
            case 20:
                position = new Vector3(-12.78f, -6.18f, 0);
                break;
            case 21:
                position = new Vector3(-0.57f, -6.18f, 0);
                break;
            case 22:
                position = new Vector3(-12.96f, -6.18f, 0);
                break;
            case 23:
                position = new Vector3(1.53f, -6.18f, 0);
                break;
        }

        return position;
    }
}
