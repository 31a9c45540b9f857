using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component with empty lifecycle methods.
/// </summary>
public class StoreButtonProperty : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
