/*
 * Draws a unit wire sphere at the object in gizmoColor and a red five-unit line along its forward
 * axis in the Scene view.
 */
using UnityEngine;

public class GizmoScript : MonoBehaviour {
    public Color gizmoColor = Color.blue;

    // Use this for initialization
    void Start() {

    }

    private void OnDrawGizmos() {
        Gizmos.color = this.gizmoColor;
        Gizmos.DrawWireSphere(this.transform.position, 1f);
        Gizmos.color = Color.red;
        Debug.DrawLine(this.transform.position, this.transform.position + this.transform.forward * 5f, Color.red);
    }

}
