using UnityEngine;

/// <summary>
/// Player controller of the Game scene: drives both robots from the keys, and ends the level when
/// both stand in their doors or loses it when one dies.
/// </summary>
public class PMove : MonoBehaviour {

    public static PMove instance;

    public GameObject pFire;
    public GameObject pWater;
    public GameObject rBullet;
    public GameObject bBullet;
    public GameObject diePanel;
    public GameObject finishPanel;

    public float moveSpeed = 3f;
    public float jumpSpeed = 7f;
    public float bulletSpeed = 8f;

    public bool pFireDoorBool;
    public bool pWaterDoorBool;
    public bool stepsBool;
    public Collider2D stepsBoolCollision;
    public bool pDieStatusFire;
    public bool pDieStatusWater;
    public bool finishStatus;
    public bool youFinishedStopPlayer;

    bool dieStatus;

    void Awake()
    {
        // Each Game scene has its own PMove, so the newest one always becomes the instance.
        instance = this;
    }

    void Update()
    {
        if (finishStatus || dieStatus)
        {
            return;
        }

        Control(pFire, KeyCode.A, KeyCode.D, KeyCode.W, KeyCode.S, rBullet);
        Control(pWater, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.DownArrow, bBullet);

        if (pDieStatusFire || pDieStatusWater)
        {
            dieStatus = true;
            StopPlayers();
            diePanel.SetActive(true);
            BBanner.instance.ShowAds();
        }
        else if (pFireDoorBool && pWaterDoorBool)
        {
            finishStatus = true;
            youFinishedStopPlayer = true;
            StopPlayers();
            FinishLevel();
            finishPanel.SetActive(true);
            BBanner.instance.ShowAds();
        }
    }

    void Control(GameObject player, KeyCode left, KeyCode right, KeyCode jump, KeyCode shoot, GameObject bullet)
    {
        // A destroyed robot is skipped.
        if (!player)
        {
            return;
        }

        Rigidbody2D myRB = player.GetComponent<Rigidbody2D>();
        Vector2 velocity = myRB.velocity;
        velocity.x = 0;
        if (Input.GetKey(left))
        {
            velocity.x = -moveSpeed;
            player.transform.localScale = new Vector3(-1, player.transform.localScale.y, player.transform.localScale.z);
        }
        if (Input.GetKey(right))
        {
            velocity.x = moveSpeed;
            player.transform.localScale = new Vector3(1, player.transform.localScale.y, player.transform.localScale.z);
        }
        // A jump starts only from a step.
        if (Input.GetKeyDown(jump) && stepsBool)
        {
            velocity.y = jumpSpeed;
        }
        myRB.velocity = velocity;

        if (Input.GetKeyDown(shoot))
        {
            GameObject newBullet = Instantiate(bullet, player.transform.position, Quaternion.identity);
            newBullet.GetComponent<Rigidbody2D>().velocity = new Vector2(bulletSpeed * player.transform.localScale.x, 0);
        }
    }

    void StopPlayers()
    {
        if (pFire)
        {
            pFire.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
        if (pWater)
        {
            pWater.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }

    void FinishLevel()
    {
        // 3 stars with no death, 2 with one, 1 with more; a better count already stored stays.
        int stars = Base.instance.dieCount == 0 ? 3 : Base.instance.dieCount == 1 ? 2 : 1;
        int level = Base.instance.currentLevel;
        if (stars > Base.instance.gstar[level])
        {
            Base.instance.gstar[level] = stars;
        }

        // levels[i] unlocks level index i; the last level has no next one.
        if (level + 1 < Base.instance.levels.Length)
        {
            Base.instance.levels[level + 1] = true;
            Base.instance.currentLevel = level + 1;
            Base.instance.finishLvl = false;
        }
        else
        {
            Base.instance.finishLvl = true;
        }
        Base.instance.Save();
    }
}
