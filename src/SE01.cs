/*
 * Fades its sprite from opaque to clear over 1.3 seconds: maximum is never assigned, so SmoothStep
 * runs from 1 to 0 with t clamped. The object is removed after 2 seconds, or at once when "PFire"
 * or "PWater" enters it.
 */
using UnityEngine;

public class SE01 : MonoBehaviour
{
    private float minimum = 1f;
    private float maximum;
    private float startTime;
    private float duration = 1.3f;
    void Start()
    {
        startTime = Time.time;
    }
    void Update()
    {
        float t = (Time.time - startTime) / duration;
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, Mathf.SmoothStep(minimum, maximum, t));
        Destroy(gameObject, 2);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PFire" || other.tag == "PWater")
        {
            Destroy(gameObject);
        }
    }
}
