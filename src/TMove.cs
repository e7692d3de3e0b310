using UnityEngine;

public class TMove : MonoBehaviour
{
    public Vector3 pos_1;
    public Vector3 pos_2;

    Vector3 currentPos;

    // Start is called before the first frame update
    void Start()
    {
        currentPos = pos_2;

    }

    // Update is called once per frame
    void Update()
    {
        // Moves at 1 unit per second. MoveTowards lands exactly on the target, so the equality
        // checks below can match.
        transform.position = Vector3.MoveTowards(transform.position, currentPos, Time.deltaTime);

        if (transform.position == pos_2)
        {
            currentPos = pos_1;
            // The x-scale sign mirrors the object to face its next target.
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if(transform.position == pos_1)
        {
            currentPos = pos_2;
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
       
    }
  
}
