/*
 * Share panel: back hides it, and share calls SocialDemo.shareGameText.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareScreen : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    public void OnBackButtonPressed() {
        this.gameObject.SetActive(false);
    }

    public void BtnShareGame() {
        SocialDemo.shareGameText();
    }

}
