/*
 * Fades an Image back and forth between two colors: Start sets it to baseColor and aims at
 * toColor, then Update eases toward the current target and swaps to the other color each time it
 * gets there.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPingPong : MonoBehaviour {
    public Image _image;
    public float speed = 3f;
    public Color baseColor;
    public Color toColor;

    private bool interpolateStraight;
    private Color targetColor;

    void Start()
    {
        _image = gameObject.GetComponent<Image>();
        interpolateStraight = true;
        _image.color = baseColor;
        targetColor = toColor;
    }

    void Update()
    {
       // Each frame closes a fixed share of the remaining gap, so the fade slows as it nears the
       // target; at 60 fps with speed 3, t is 0.05.
       _image.color = Color.LerpUnclamped(_image.color, targetColor, Time.deltaTime*speed);
        if(_image.color == targetColor)
        {
            interpolateStraight = !interpolateStraight;
            if(interpolateStraight)
            {
                targetColor = toColor;
            }
            else
            {
                targetColor = baseColor;
            }
        }

    }
}
