/*
 * Stores the object's starting position as its respawn point and moves it back there when Death is
 * called.
 */
using UnityEngine;

public class OnDeath : MonoBehaviour
{
    public Vector3 RespawnPoint;

    void Start()
    {
        RespawnPoint = transform.position;
    }

    public void Death()
    {
        print("stuff that happens when dieing");
        gameObject.transform.position = RespawnPoint;
    }
}
