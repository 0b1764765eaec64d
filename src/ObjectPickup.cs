using UnityEngine;

public class ObjectPickup : MonoBehaviour
{
    void OnTriggerEnter(Collider C)
    {
        // The pick-up button then collects the object handed on here
        if (C.transform.root.CompareTag("Player"))
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().SetCollectableItem(gameObject);
        }
    }
}
