/*
 * Moves a ball between linked NeighbouringPoints. Update records the last arrow key, and
 * FixedUpdate glides the ball toward its target; once the ball arrives, it follows the link chosen
 * by that key. Each move adds to the score and pushes the camera offset out, while waiting at a
 * point pulls it back in. A missing link, or the offset reaching zero, shows the restart button
 * and freezes play until Restart puts every value back to its start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerRunGame1 : MonoBehaviour
{
    public GameObject InitialPoint;
    public NeighbouringPoints initialTarget;
    public cameraFollowFendavan cfn;
    public GameObject restartButton;
    public GameObject wrongKey;
    public Rigidbody rb;
    public float speed = 10f;
    public bool positiveZ;
    public bool stopPlayer;
    public NeighbouringPoints target;
    public NeighbouringPoints prevPoint;
    public Text scoreText;
    public float score;
    /// <summary>
    /// -1 means no key is pending.
    /// </summary>
    public int inputGiven = -1;
    // 0 -> Up  1-> Down  2->Left   3->Right
    
    void Start()
    {
        this.transform.position = InitialPoint.transform.position;
    }

    void Update()
    {
        if(Input.GetKeyDown("up"))
        {
            inputGiven = 0;
        }
        else if(Input.GetKeyDown("down"))
        {
            inputGiven = 1;
        }
        else if(Input.GetKeyDown("left"))
        {
            inputGiven = 2;
        }
        else if(Input.GetKeyDown("right"))
        {
            inputGiven = 3;
        }
        scoreText.text = score.ToString();
    }

    void FixedUpdate()
    {
        // Once the restart button shows, the ball stays put until Restart.
        if(stopPlayer)
        {
            return;
        }
        // Speed grows by 0.005 per physics step, so the glide gets faster the longer a run lasts;
        // Restart sets it back to 10.
        speed+=0.005f;
        if((this.transform.position-target.transform.position).magnitude>=0.1f)
        {
            // The Lerp factor is speed times the frame time, so each step covers that fraction of
            // the remaining gap and the ball slows as it nears the target. The 0.1 threshold ends
            // the approach with a snap.
            this.transform.position = Vector3.Lerp(this.transform.position, target.transform.position, (speed * Time.deltaTime));
            // Keys pressed while the ball is still travelling are cleared, so only a press made
            // while the ball is at a point counts.
            inputGiven = -1;
        }
        else
        {
            this.transform.position = target.transform.position;
            // Each key follows the opposite link: code 0 takes Down, 1 takes Up, 2 takes Right and
            // 3 takes Left.
            if(inputGiven == 0)
            {
                if(target.Down!=null)
                {
                    prevPoint = target;
                    target = target.Down.GetComponent<NeighbouringPoints>();
                    cfn.offset.z+=0.2f;
                    score++;
                }
                else
                {
                    restartButton.SetActive(true);
                    wrongKey.SetActive(true);
                    stopPlayer = true;
                }
            }
            else if(inputGiven == 1)
            {
                if(target.Up!=null)
                {
                    prevPoint = target;
                    target = target.Up.GetComponent<NeighbouringPoints>();
                    cfn.offset.z+=0.2f;
                    score++;
                }
                else
                {
                    restartButton.SetActive(true);
                    wrongKey.SetActive(true);
                    stopPlayer = true;
                }
            }
            else if(inputGiven == 2)
            {
                if(target.Right!=null)
                {
                    prevPoint = target;
                    target = target.Right.GetComponent<NeighbouringPoints>();
                    cfn.offset.z+=0.2f;
                    score++;
                }
                else
                {
                    restartButton.SetActive(true);
                    wrongKey.SetActive(true);
                    stopPlayer = true;
                }
            }
            else if(inputGiven == 3)
            {
                if(target.Left!=null)
                {
                    prevPoint = target;
                    target = target.Left.GetComponent<NeighbouringPoints>();
                    cfn.offset.z+=0.2f;
                    score++;
                }
                else
                {
                    restartButton.SetActive(true);
                    wrongKey.SetActive(true);
                    stopPlayer = true;
                }
            }
            else
            {
                // While idle at a point, the offset shrinks by 0.05 per step, and each move adds
                // 0.2. From the reset value of 10, about 200 idle steps with no move bring it to
                // zero.
                cfn.offset.z -= 0.05f;
            }
            // A zero offset ends the run without showing the wrong-key message.
            if(cfn.offset.z <=0f)
            {
                cfn.offset.z = 0f;
                restartButton.SetActive(true);
                stopPlayer = true;
            }
        }
    }
    
    private void OnCollisionEnter(Collision other)
    {
    }

    public void Restart()
    {
        stopPlayer = false;
        restartButton.SetActive(false);
        wrongKey.SetActive(false);
        inputGiven = -1;
        this.transform.position = InitialPoint.transform.position;
        target = initialTarget;
        cfn.offset.z = 10f;
        speed = 10f;
        score = 0f;
    }
}
