/*
 * Loads the scene that matches the loaded character's saved progress value. A value of 0 goes to
 * chapter 0 and 13 goes to chapter 4 type 1. Other values below 13 go to chapters 1–3 in bands of
 * four, using the level type saved for that index. Values above 13 load nothing.
 */
using UnityEngine;

public class preloader : MonoBehaviour {
    // Use this for initialization
    private void Start() {
        int currentLevel = PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_" + 25);

        if (currentLevel == 0) {
            Application.LoadLevel("CHAPTER_0_TYPE_0");
        }
        else if (currentLevel < 5) {
            Application.LoadLevel("CHAPTER_1_TYPE_" + PlayerPrefs.GetInt("LEVELS_1_" + currentLevel));
        }
        else if (currentLevel < 9) {
            // The index is rebased to 1..4 within its chapter, e.g. currentLevel 6 reads LEVELS_2_2.
            Application.LoadLevel("CHAPTER_2_TYPE_" + PlayerPrefs.GetInt("LEVELS_2_" + (currentLevel - 4)));
        }
        else if (currentLevel < 13) {
            // The index rebases the same way: currentLevel 9 reads LEVELS_3_1.
            Application.LoadLevel("CHAPTER_3_TYPE_" + PlayerPrefs.GetInt("LEVELS_3_" + (currentLevel - 8)));
        }
        else if (currentLevel == 13) {
            Application.LoadLevel("CHAPTER_4_TYPE_" + 1);
        }

    }
}
