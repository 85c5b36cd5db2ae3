/*
 * Spawns a single Boss instance once the hero comes near, for the level given in levelToSpawn.
 * Start caches the hero, calculatrice and target-area references and starts a once-per-second
 * distance check. It also removes this object if the saved value tied to that level is 1. When the
 * hero comes within range, CheckDistance removes the object if the current level differs from
 * levelToSpawn or the saved value is 1. Otherwise it instantiates Boss as a child and sets its
 * level, references, HP, XP and damage from calculatrice.
 */
using UnityEngine;

public class spawn_lefaric : MonoBehaviour {
    private calculatrice myCalc;
    private characterControl Hero;

    private Transform player;
    private Transform thisTransform;
    private targetArea autoTargeting;
    private bool spawned;
    private float distance;
    private GameObject Monster;
    private monster monsterStats;
    public GameObject Boss;
    public int levelToSpawn;

    // Use this for initialization
    private void Start() {
        Hero = GameObject.Find("Hero").GetComponent<characterControl>();
        myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
        autoTargeting = GameObject.Find("TargetArea").GetComponent<targetArea>();

        player = GameObject.Find("Hero").transform;
        thisTransform = transform;

        // The repeating check starts before the save checks. If Destroy runs below, the object and
        // its invoke go away at the end of the frame.
        InvokeRepeating("CheckDistance", 1.0f, 1.0f);

        // Levels 4, 8, 12 and 13 read save keys 37, 38, 39 and 40. Any other levelToSpawn is never
        // removed here.
        if (levelToSpawn == 4 && PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_37") == 1) {
            Destroy(gameObject);
        }

        if (levelToSpawn == 8 && PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_38") == 1) {
            Destroy(gameObject);
        }

        if (levelToSpawn == 12 && PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_39") == 1) {
            Destroy(gameObject);
        }

        if (levelToSpawn == 13 && PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_40") == 1) {
            Destroy(gameObject);
        }
    }

    private void CheckDistance() {
        if (spawned) {
            return;
        }

        // Squared distance avoids a square root, so the test against 100 means the hero is within
        // 10 units.
        distance = (thisTransform.position - player.position).sqrMagnitude;
        if (distance < 100f) {
            // A spawner placed for another level removes itself only when the hero first comes
            // near, not at Start.
            if (myCalc.CurrentLevel != levelToSpawn) {
                Destroy (gameObject);
                return;
            }

            // After the mismatch test, CurrentLevel equals levelToSpawn, so these checks repeat
            // the Start checks against values read now.
            if (myCalc.CurrentLevel == 4 && PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_37") == 1) {
                Destroy(gameObject);
                return;
            }

            if (myCalc.CurrentLevel == 8 && PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_38") == 1) {
                Destroy(gameObject);
                return;
            }

            if (myCalc.CurrentLevel == 12 && PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_39") == 1) {
                Destroy(gameObject);
                return;
            }

            if (myCalc.CurrentLevel == 13 && PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_40") == 1) {
                Destroy(gameObject);
                return;
            }

            // Setting spawned before instantiating makes every later invoke return at once, so at
            // most one Boss is created.
            spawned = true;
            // For example, CurrentLevel 4 in PlayerMode 1 gives 4 + 3 + 15 = 22. The stats use 22,
            // while Level receives 22 − 4 = 18.
            int monsterLevel = myCalc.CurrentLevel + 3 + myCalc.PlayerMode * 15;

            Monster = Instantiate(Boss) as GameObject;
            Monster.transform.parent = transform;
            Monster.transform.localPosition = new Vector3(0f, 0f, 0f);
            Monster.name = "monster";

            monsterStats = Monster.GetComponent <monster>();
            monsterStats.Level = monsterLevel - 4;
            monsterStats.player = player;
            monsterStats.myCalc = myCalc;
            monsterStats.Hero = Hero;
            monsterStats.autoTargeting = autoTargeting;
            // Quality 2 is passed to every lookup. HP is doubled, and damage is cut to 75% and
            // floored, so a max damage of 10 becomes 7.
            monsterStats.HP = myCalc.getMonsterHP(monsterLevel, 2) * 2;
            monsterStats.XP = myCalc.getMonsterXP(monsterLevel, 2);
            monsterStats.damageLow = (int)Mathf.Floor(myCalc.getMonsterMinDamage(monsterLevel, 2) * 0.75f);
            monsterStats.damageHi = (int)Mathf.Floor(myCalc.getMonsterMaxDamage(monsterLevel, 2) * 0.75f);
        }
    }
}
