/*
 * Counts down a 0.75 second lifetime. When it runs out, or the object touches a trigger tagged
 * Ground, SRed, SIce or Spawn, it spawns the destroy effect at its position and removes itself.
 */
using UnityEngine;

public class B_Bullet : MonoBehaviour
{
    float destroyTime = 0.75f;

    public GameObject _InstDestroyObject;

    void Update()
    {
        destroyTime -= Time.deltaTime;
        if (destroyTime < 0)
        {
            Instantiate(_InstDestroyObject, transform.position, Quaternion.identity);
            Object.Destroy(this.gameObject);

        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Ground" || other.tag == "SRed" || other.tag == "SIce" || other.tag == "Spawn")
        {
            Instantiate(_InstDestroyObject, transform.position, Quaternion.identity);
            Object.Destroy(this.gameObject);

        }
    }
}
