/*
 * Opens the inventory panel through the scene's ManageScene component when a collider whose root
 * object is tagged Player enters this trigger.
 */
using UnityEngine;

public class InventoryTrigger : MonoBehaviour {

    private ManageScene MS;

    // Use this for initialization
    void Start() {
        MS = GameObject.Find("UIElementsCanvas").transform.FindChild("GameManager").GetComponent<ManageScene>();
    }

    void OnTriggerEnter(Collider C) {
        Debug.Log("Triggering with " + C.transform.root.name);
        // Checks the root, so a child collider of the player also counts.
        if (C.transform.root.CompareTag("Player")) {
            MS.ShowInventoryPanel(true);
        }
    }
}
