/*
 * Holds links to up to four adjacent points; Start and Update do nothing.
 */
using UnityEngine;

public class NeighbouringPoints : MonoBehaviour
{
    public GameObject Up;
    public GameObject Down;
    public GameObject Left;
    public GameObject Right;
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
