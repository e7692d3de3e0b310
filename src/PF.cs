/*
 * Puts the player at a fixed start point for the current level when the scene starts, then reacts
 * to trigger overlaps by tag. Entering or leaving fire-door and steps triggers sets or clears
 * flags on the shared PMove instance. Touching a diamond pickup may play a sound, spawns a
 * particle effect and destroys the pickup. While the player overlaps a lift it is parented to it,
 * and leaving any trigger unparents it. Start reads Base.instance, so that instance must already
 * exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class PF : MonoBehaviour {
    Rigidbody2D myRB;
    BoxCollider2D myCOL;

    public GameObject diaParticle;
    /// <summary>
    /// Keeps the last value PlayerPosition set, so a level index with no case returns the previous
    /// spawn point, or Vector3.zero on the first call.
    /// </summary>
    Vector3 position;

    AudioSource AudioSource;
    public AudioClip diaClip;

    // Start is called before the first frame update
    void Start () {
        // Depends only on Base's level index, so it does not need the component references fetched
        // below.
        transform.position = PlayerPosition (Base.instance.currentLevel);
        myRB = GetComponent<Rigidbody2D> ();
        myCOL = GetComponent<BoxCollider2D> ();
        AudioSource = GetComponent<AudioSource> ();
    }

    private void OnTriggerEnter2D (Collider2D other) {
        if (other.gameObject.tag == "FDoor") {
            PMove.instance.pFireDoorBool = true;
        }

        if (other.gameObject.tag == "RDia") {
            // The clip plays only when Base's sound value is exactly 1, at 0.7 volume scale.
            if (Base.instance.sound == 1) {
                AudioSource.PlayOneShot (diaClip, 0.7F);
            }

            // The effect is spawned at the pickup's own position before the pickup is removed.
            Instantiate (diaParticle, other.transform.position, Quaternion.identity);
            Destroy (other.gameObject);
        }

        if (other.gameObject.tag == "Steps") {
            PMove.instance.stepsBool = true;
            // Only stepsBool is reset on exit, so this reference keeps the last steps collider
            // touched.
            PMove.instance.stepsBoolCollision = other;
        }
    }

    private void OnTriggerExit2D (Collider2D other) {

        // Runs on leaving any trigger, not only a lift; OnTriggerStay2D parents the player again
        // on the next physics step if it is still on a lift.
        gameObject.transform.parent = null;

        if (other.gameObject.tag == "FDoor") {
            PMove.instance.pFireDoorBool = false;
        }

        if (other.gameObject.tag == "Steps") {
            PMove.instance.stepsBool = false;
        }
    }

    private void OnTriggerStay2D (Collider2D other) {
        if (other.gameObject.tag == "Lift") {
            // As a child of the lift, the player moves along with the lift's transform.
            gameObject.transform.parent = other.transform;
        }
    }

    /// <summary>
    /// Maps a level index from 0 to 23 to a hard-coded spawn point with z always 0; for example,
    /// currLvl 4 gives (11.52, 5.85, 0).
    /// </summary>
    public Vector3 PlayerPosition (int currLvl) {
        switch (currLvl) {
            case 0:
                position = new Vector3 (-5.71f, -6.25f, 0);
                break;
            case 1:
                position = new Vector3 (-6f, -6.2f, 0);
                break;
            case 2:
                position = new Vector3 (-6.97f, -6.25f, 0);
                break;
            case 3:
                position = new Vector3 (-5.31f, -6.253f, 0);
                break;
            case 4:
                position = new Vector3 (11.52f, 5.85f, 0);
                break;
            case 5:
                position = new Vector3 (-9.17f, -6.24f, 0);
                break;
            case 6:
                position = new Vector3 (8f, -6.25f, 0);
                break;
            case 7:
                position = new Vector3 (1.83f, -4.74f, 0);
                break;
            case 8:
                position = new Vector3 (3.339f, 5.626f, 0);
                break;
            case 9:
                position = new Vector3 (-4.69f, -6.26f, 0);
                break;
            case 10:
                position = new Vector3 (-5.68f, -6.26f, 0);
                break;
            case 11:
                position = new Vector3 (-4.27f, 6.23f, 0);
                break;
            case 12:
                position = new Vector3 (-5.67f, -6.25f, 0);
                break;
            case 13:
                position = new Vector3 (-1.52f, -6.24f, 0);
                break;
            case 14:
                position = new Vector3 (-3.32f, -6.24f, 0);
                break;
            case 15:
                position = new Vector3 (-4.88f, -6.24f, 0);
                break;
            case 16:
                position = new Vector3 (7.91f, -6.24f, 0);
                break;
            case 17:
                position = new Vector3 (2.13f, -6.24f, 0);
                break;
            case 18:
                position = new Vector3 (-9.8f, -6.17f, 0);
                break;
            case 19:
                position = new Vector3 (-10.94f, -6.75f, 0);
                break;
            case 20:
                position = new Vector3 (-11.64f, -6.25f, 0);
                break;
            case 21:
                position = new Vector3 (0.57f, -6.25f, 0);
                break;
            case 22:
                position = new Vector3 (-11.82f, -6.25f, 0);
                break;
            case 23:
                position = new Vector3 (2.68f, -6.25f, 0);
                break;
        }
        return position;
    }

}
