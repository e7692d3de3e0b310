/*
 * Spawns the level prefab at index Base.instance.currentLevel when the scene starts; that index
 * must lie within SLevel.
 */
using UnityEngine;

public class LInstance : MonoBehaviour {

    public GameObject[] SLevel;
    

    void Start()
    {
        InitializeSpawn();
    }


    void InitializeSpawn()
    {
        Instantiate(SLevel[Base.instance.currentLevel]);
        
    }

}
