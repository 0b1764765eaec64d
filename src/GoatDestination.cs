using UnityEngine;

/// <summary>
/// Empty component; its presence only marks a waypoint object.
/// </summary>
public class GoatDestination : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
