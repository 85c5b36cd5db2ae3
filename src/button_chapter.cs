/*
 * Acts as a chapter-select button: an unavailable one has its UIButton disabled at Start, and
 * pressing an available one sends an Apsalar event and loads the scene "CHAPTER_" plus the chapter
 * number.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class button_chapter : MonoBehaviour {
    public int chapter;
    public bool available;

    // Use this for initialization
    private void Start() {
        if (!available) {
            gameObject.GetComponent<UIButton>().isEnabled = false;
        }
    }
    private void OnPress(bool isDown)
    { if (isDown && available) {
        Apsalar.SendEvent("Chapter_Look_" + chapter);
        Application.LoadLevel("CHAPTER_" + chapter);
    }
}
}
