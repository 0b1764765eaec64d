using UnityEngine;

/// <summary>
/// Has no behaviour yet; the empty Start does nothing.
/// </summary>
public class LevelText : MonoBehaviour {


    // Use this for initialization
    void Start() {

    }

}
