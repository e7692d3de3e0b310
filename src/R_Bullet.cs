/*
 * Ends a projectile's life, either after 0.75 seconds or on entering a "Ground", "SRed", "SIce" or
 * "Spawn" collider. In each case it spawns _InstDestroyObject and destroys itself.
 */
using UnityEngine;

public class R_Bullet : MonoBehaviour
{
    public GameObject _InstDestroyObject;

    private GameObject _player;

    private float destroyTime = 0.75f;
    void Update()
    {
        #region 削除
        // Counts down from 0.75; in the frame the timer drops below zero, the end effect is
        // spawned and the projectile removed.
        destroyTime -= Time.deltaTime;
        if (destroyTime < 0)
        {
            Instantiate(_InstDestroyObject, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        #endregion

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.tag == "Ground" || other.tag == "SRed" || other.tag == "SIce")
        {
            Instantiate(_InstDestroyObject, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if (other.tag == "Spawn")
        {
            Vector3 spawnPosition = other.bounds.center;
            // For a spawn collider, the effect goes 0.35 units right of that collider's bounds
            // center, not at the projectile.
            Instantiate(_InstDestroyObject, new Vector3(spawnPosition.x + 0.35f, spawnPosition.y, spawnPosition.z), Quaternion.identity);
            Destroy(gameObject);
        }

    }
}
