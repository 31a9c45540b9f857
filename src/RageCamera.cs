/*
 * Sets the attached camera to sort transparent objects orthographically, once per instance, in
 * edit mode as well as in play mode.
 */
using System;
using UnityEngine;

[Serializable, ExecuteInEditMode]
public class RageCamera : MonoBehaviour
{
    [SerializeField] private Camera _camera;
    
    private bool _started;

    public void OnEnable()
    {
        if (_started)
        {
            return;
        }
        
        _camera = GetComponent<Camera>();

        _camera.transparencySortMode = TransparencySortMode.Orthographic;
        
        _started = true;
    }
}
