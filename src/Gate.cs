/*
 * Tells the game manager whether the weapon handle entering this trigger is holding something; a
 * child under the handle counts as carrying the sword, which opens the exit.
 */
using UnityEngine;

public class Gate : MonoBehaviour
{

    void OnTriggerEnter(Collider C)
    {

        if (C.gameObject.name == "handler@weaponName")
        {
            //Level 8 - Transform placed

            if (C.transform.childCount > 0)
            {
                GameObject.Find("GameManager").GetComponent<GameManager>().GateCollider(true);
            }
            else
            {
                GameObject.Find("GameManager").GetComponent<GameManager>().GateCollider(false);
            }
        }
    }
}
