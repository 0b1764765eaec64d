/*
 * Shows this object's tip text in the scene manager's tips panel when a collider whose root object
 * is tagged Player enters its trigger.
 */
using UnityEngine;

public class HintsTrigger : MonoBehaviour
{
    ManageScene MS;
    // Use this for initialization
    void Start ()
    {
        MS = GameObject.Find("UIElementsCanvas").transform.FindChild("GameManager").GetComponent<ManageScene>();
    }

    public string TipsInstructions;
    void OnTriggerEnter(Collider C)
    {
        Debug.Log("Triggering with " + C.transform.root.name);
        if (C.transform.root.CompareTag("Player"))
        {
            MS.ShowTipsPanel(true, TipsInstructions);
        }
        
    }

}
