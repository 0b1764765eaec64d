/*
 * On spawn, turns this object to face the close enemy found through the scene object named
 * "BladeRange", if both exist, then destroys it after delay seconds.
 */
using UnityEngine;
using System.Collections;

public class vDestroyGameObject : MonoBehaviour
{
    public float delay;
    public Vector3 Position;
    IEnumerator Start()
    {
        if (GameObject.Find("BladeRange")  && GameObject.Find("BladeRange").GetComponent<BladeRange>().closeEnemyGO != null)
        {
            Position = GameObject.Find("BladeRange").GetComponent<BladeRange>().closeEnemyGO.transform.position;
            // Using this object's own y keeps the turn horizontal, so it never tilts up or down
            // toward the target.
            transform.LookAt(new Vector3(Position.x, transform.position.y, Position.z));
        }
        yield return new WaitForSeconds(delay);
        Destroy(gameObject);
    }
}
