/*
 * Shows a row of star icons: EnableStars switches on the first count filled stars and then the
 * row, and DisableStars hides the whole row.
 */
using UnityEngine;

public class LevelUIStarController : MonoBehaviour
{


    public GameObject[] filledStars;

    #region MonoBehaviourMethods
    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion

    #region UIMethods
	internal void DisableStars()
	{
		this.gameObject.SetActive(false);
	}

    /// <summary>
    /// Only activates stars, so stars above count stay as they were; a count larger than
    /// filledStars.Length throws.
    /// </summary>
    internal void EnableStars(int count)
    {
        for (int i = 0; i < count; i++)
        {
            filledStars[i].SetActive(true);
        }
        this.gameObject.SetActive(true);
    }
    #endregion
}
