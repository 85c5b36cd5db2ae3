/*
 * Fills a rectangular area with one group of monsters once the hero comes close. Start finds the
 * two boundary children, takes their local X and Z spans as the spawn rectangle, draws a base
 * count from its perimeter and starts a once-per-second distance check. The first check within
 * range calls spawnMonsters once. It scales the count by PlayerMode and picks a single prefab
 * family with a roll weighted by player and current level. It then computes one shared monster
 * level and instantiates the monsters at random points in the rectangle, letting at most one of
 * them stay elite.
 */
using UnityEngine;
using KGFUtils.Settings;

public class spawner : MonoBehaviour {
    private calculatrice myCalc;
    private characterControl Hero;

    private Transform player;
    private Transform thisTransform;
    private targetArea autoTargeting;
    public GameObject[] family1;
    public GameObject[] family2;
    public GameObject[] family3;
    public GameObject[] family4;
    public GameObject[] family5;
    public GameObject[] elite1;
    public GameObject[] elite2;
    public GameObject[] elite3;
    public GameObject[] elite4;
    /// <summary>
    /// The family chosen in spawnMonsters; every monster in the group comes from this one array.
    /// </summary>
    private GameObject[] arrayToSpawn;
    private int monsterLevel = 1;
    private bool spawned;
    private float distance;
    private float distanceX;
    private float distanceZ;
    private float startX;
    private float startZ;
    private float perimetre;
    private float alea;
    /// <summary>
    /// Holds the base count from Start, which spawnMonsters overwrites with the final count.
    /// </summary>
    private int toSpawn;
    private GameObject Monster;
    private monster monsterStats;
    /// <summary>
    /// Set by the first elite-flagged prefab spawned; every later one is demoted.
    /// </summary>
    private bool spawnedElite;
    private int qualityMonster;
    private GameObject boundary1;
    private GameObject boundary2;
    /// <summary>
    /// True when the saved SOUNDMODE is above zero; it is copied onto each monster.
    /// </summary>
    private bool isQual;

    // Use this for initialization
    private void Start() {
        Hero = GameObject.Find("Hero").GetComponent<characterControl>();
        myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
        autoTargeting = GameObject.Find("TargetArea").GetComponent<targetArea>();

        player = GameObject.Find("Hero").transform;
        thisTransform = transform;

        if (PlayerPrefs.GetInt("SOUNDMODE") > 0) isQual = true;
        // The span calculation below needs both children named spawn_boundary_1 and
        // spawn_boundary_2.
        foreach (Transform child in transform) {
            if (child.gameObject.name == "spawn_boundary_1") {
                boundary1 = child.gameObject;
            }

            else if (child.gameObject.name == "spawn_boundary_2") {
                boundary2 = child.gameObject;
            }
        }

        // The first call comes one second later, after Start has computed the spans and the count.
        InvokeRepeating("CheckDistance", 1f, 1f);

        // Each axis takes the smaller coordinate as its start and the absolute difference as its
        // span, so the boundaries may mark either pair of corners.
        if (boundary1.transform.localPosition.x > boundary2.transform.localPosition.x) {
            distanceX = boundary1.transform.localPosition.x - boundary2.transform.localPosition.x;
            startX = boundary2.transform.localPosition.x;
        }

        else {
            distanceX = boundary2.transform.localPosition.x - boundary1.transform.localPosition.x;
            startX = boundary1.transform.localPosition.x;
        }

        if (boundary1.transform.localPosition.z > boundary2.transform.localPosition.z) {
            distanceZ = boundary1.transform.localPosition.z - boundary2.transform.localPosition.z;
            startZ = boundary2.transform.localPosition.z;
        }

        else {
            distanceZ = boundary2.transform.localPosition.z - boundary1.transform.localPosition.z;
            startZ = boundary1.transform.localPosition.z;
        }

        // For example, spans of 20 and 20 give a perimeter of 80, which scales to 80 / 40 * 3 = 6.
        perimetre = (distanceX * 2f) + (distanceZ * 2f);
        perimetre = perimetre / (40f) * 3f;
        // The float overload includes both ends, so with 6 the roll falls in 5.4–7 and Ceil gives
        // 6 or 7.
        toSpawn = (int)Mathf.Ceil(Random.Range(perimetre - (perimetre / 10f), perimetre + 1));
    }

    private void CheckDistance() {
        if (spawned) {
            return;
        }

        // A squared distance below 1,300,000 means the hero is within about 1140 units.
        distance = (thisTransform.position - player.position).sqrMagnitude;
        if (distance < 1300f * 1000f) {
            spawned = true;
            spawnMonsters();
        }
    }

    private void spawnMonsters() {
        // Each PlayerMode step adds 30%, then everything is scaled by 0.85, e.g. 7 in mode 1 gives
        // ceil(7.735) = 8. The mode is the loaded save's, read when the group spawns.
        toSpawn = (int)Mathf.Ceil(toSpawn * (myCalc.PlayerMode * 0.3f + 1f) * 0.85f);

        // Random.value includes 1, so alea runs from 0 up to 95 + PlayerLevel. Higher player
        // levels push more rolls into the elite bands, for example every roll of 99 or more at
        // PlayerLevel 10 gives elite4.
        alea = Mathf.Floor(Random.value * (95 + myCalc.PlayerLevel));

        // Below player level 3, only family1 (rolls under 50) or family4 is used, and the count
        // drops to 75%, floored.
        if (myCalc.PlayerLevel < 3) {
            if (alea < 50f) {
                arrayToSpawn = family1;
            }

            else {
                arrayToSpawn = family4;
            }

            toSpawn = (int)Mathf.Floor(toSpawn * 0.75f);
        }

        else if (myCalc.CurrentLevel < 5) {
            if (alea < 20f) {
                arrayToSpawn = family1;
            }

            else if (alea < 39f) {
                arrayToSpawn = family2;
            }

            else if (alea < 58f) {
                arrayToSpawn = family3;
            }

            else if (alea < 77f) {
                arrayToSpawn = family4;
            }

            else if (alea < 96f) {
                arrayToSpawn = family5;
            }

            else if (alea < 97f) {
                arrayToSpawn = elite1;
            }

            else if (alea < 98f) {
                arrayToSpawn = elite2;
            }

            else if (alea < 99f) {
                arrayToSpawn = elite3;
            }

            else {
                arrayToSpawn = elite4;
            }
        }

        else if (myCalc.CurrentLevel < 9) {
            if (alea < 25f) {
                arrayToSpawn = family1;
            }

            else if (alea < 49f) {
                arrayToSpawn = family2;
            }

            else if (alea < 73f) {
                arrayToSpawn = family3;
            }

            else if (alea < 96f) {
                arrayToSpawn = family4;
            }

            else if (alea < 97f) {
                arrayToSpawn = elite1;
            }

            else if (alea < 98f) {
                arrayToSpawn = elite2;
            }

            else if (alea < 99f) {
                arrayToSpawn = elite3;
            }

            else {
                arrayToSpawn = elite4;
            }
        }

        else {
            if (alea < 17f) {
                arrayToSpawn = family1;
            }

            else if (alea < 38f) {
                arrayToSpawn = family2;
            }

            else if (alea < 59f) {
                arrayToSpawn = family3;
            }

            else if (alea < 80f) {
                arrayToSpawn = family4;
            }

            else if (alea < 96f) {
                arrayToSpawn = family5;
            }

            else if (alea < 97f) {
                arrayToSpawn = elite1;
            }

            else if (alea < 98f) {
                arrayToSpawn = elite2;
            }

            else if (alea < 99f) {
                arrayToSpawn = elite3;
            }

            else {
                arrayToSpawn = elite4;
            }
        }

        // For example, CurrentLevel 30 gives ceil(39.9) = 40, and the int Range(38, 40) then gives
        // 38 or 39. Below 20 the integer division yields 0, and Range(n, n) returns n.
        monsterLevel = (int)Mathf.Ceil(myCalc.CurrentLevel * 1.33f);
        monsterLevel = (int)Mathf.Ceil(Random.Range(monsterLevel - monsterLevel / 20, monsterLevel));
        // The clamp to 1 runs before the mode bonuses. Mode 1 adds 16, and mode 2 adds 32 and
        // lifts the level to PlayerLevel + 2 if it is still below the player.
        if (monsterLevel < 1) monsterLevel = 1;
        if (myCalc.PlayerMode == 1) monsterLevel += 16;
        if (myCalc.PlayerMode == 2) {
            monsterLevel += 32;
            if (monsterLevel < myCalc.PlayerLevel) {
                monsterLevel = myCalc.PlayerLevel + 2;
            }
        }

        for (int i = 0; i < toSpawn; i++) {
            // Each monster picks its prefab independently within the one chosen family.
            int prefabIndex = Random.Range(0, arrayToSpawn.Length);

            Monster = Instantiate(arrayToSpawn[prefabIndex]) as GameObject;
            Monster.transform.parent = transform;
            // Places the monster at a random point inside the boundary rectangle, at local height
            // 0.
            Monster.transform.localPosition = new Vector3(Random.Range(0f, distanceX) + startX, 0f, Random.Range(0f, distanceZ) + startZ);

            Monster.name = "monster";

            monsterStats = Monster.GetComponent <monster>();
            qualityMonster = 0;

            int monsterQualLevel = monsterLevel;

            // Only the first elite-flagged prefab becomes quality 1 and gains one level. Later
            // elite-flagged ones lose the flag and their groundGlow child, and are built as
            // quality 0.
            if (!spawnedElite && monsterStats.isElite) {
                qualityMonster = 1;
                spawnedElite = true;
                monsterStats.isElite = true;
                monsterQualLevel++;
            }

            else if (spawnedElite && monsterStats.isElite) {
                monsterStats.isElite = false;
                foreach (Transform child in Monster.transform) {
                    if (child.gameObject.name == "groundGlow") {
                        Destroy(child.gameObject);
                        break;
                    }
                }
            }

            monsterStats.isQual = isQual;
            monsterStats.Level = monsterQualLevel;
            monsterStats.player = player;
            monsterStats.myCalc = myCalc;
            monsterStats.Hero = Hero;
            monsterStats.autoTargeting = autoTargeting;
            monsterStats.HP = myCalc.getMonsterHP(monsterQualLevel, qualityMonster);

            // Below player level 4, HP is divided by 6 − PlayerLevel, so level 1 divides by 5 and
            // level 3 by 3.
            if (myCalc.PlayerLevel < 4) {
                monsterStats.HP = (int)Mathf.Ceil(monsterStats.HP / (6 - myCalc.PlayerLevel));
            }

            monsterStats.XP = myCalc.getMonsterXP(monsterQualLevel, qualityMonster);
            // Damage is cut to 80% and rounded up, so 10 becomes 8.
            monsterStats.damageLow = (int)Mathf.Ceil(myCalc.getMonsterMinDamage(monsterQualLevel, qualityMonster) * 0.80f);
            monsterStats.damageHi = (int)Mathf.Ceil(myCalc.getMonsterMaxDamage(monsterQualLevel, qualityMonster) * 0.80f);
        }
    }
}
