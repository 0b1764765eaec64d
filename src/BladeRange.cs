/*
 * Keeps the last object tagged Enemy that entered its trigger as closeEnemyGO.
 */
using UnityEngine;

public class BladeRange : MonoBehaviour
{
    public GameObject closeEnemyGO;

    void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.CompareTag("Enemy"))
        {
            closeEnemyGO = C.gameObject;
        }
    }
}
