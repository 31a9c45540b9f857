/*
 * Drives a rigidbody back and forth along the z axis. Input and obstacle hits set stopPlayer,
 * FixedUpdate turns that flag into a velocity, and direction markers set the heading while
 * shortening the shared movingObject.maxWaitTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerRun : MonoBehaviour
{
    public GameObject restartButton;
    public Rigidbody rb;
    public float speed = 20f;
    public bool positiveZ;
    public bool stopPlayer;
    
    void Start()
    {
    }

    /// <summary>
    /// Pressing the button stops the player and releasing it resumes the run, unless an obstacle
    /// stopped it; FixedUpdate applies the change.
    /// </summary>
    void Update()
    {
        if(InputController.UserButtonPressedDown)
        {
            stopPlayer = true;
        }
        else if(InputController.UserButtonPressedUp && !restartButton.activeSelf)
        {
            stopPlayer = false;
        }
    }

    void FixedUpdate()
    {
        if(!stopPlayer)
        {
            // Velocity is replaced on every physics step, so x and y motion never builds up;
            // positiveZ picks +speed or -speed.
            rb.velocity = new Vector3(0,0, speed * (positiveZ?1:-1));
        }
        else
        {
            rb.velocity = Vector3.zero;
        }
    }
    
    private void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag("velocityDirection"))
        {
            this.positiveZ =  other.gameObject.GetComponent<colliderReverseVelocity>().positiveZ;
            // Each marker hit takes 5 off the wait time, with a floor of 40. Starting from the
            // reset value of 90, the tenth hit reaches that floor.
            movingObject.maxWaitTime -= 5;
            if(movingObject.maxWaitTime<40)
            {
                movingObject.maxWaitTime = 40;
            }
        }
        else if(other.gameObject.CompareTag("Obstacle"))
        {
            restartButton.SetActive(true);
            stopPlayer = true;
        }
    }

    public void Restart()
    {
        // Only z goes back to 0; the current x and y are kept.
        rb.transform.position = new Vector3(rb.transform.position.x, rb.transform.position.y, 0);
        stopPlayer = false;
        restartButton.SetActive(false);
        movingObject.maxWaitTime = 90;
    }
}
