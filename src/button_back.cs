/*
 * Sets the localization language from the saved "Langue" preference on load; pressing the object
 * returns to the "title" scene.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class button_back : MonoBehaviour {
    // Use this for initialization
    private void Start() {
        Localization.instance.currentLanguage = PlayerPrefs.GetString("Langue");
    }

    private void OnPress(bool isDown)
    { if (isDown) {
        Application.LoadLevel("title");
    }
}
}
