/*
 * Puts one potion loot under this object. Start caches the calculatrice and hero references and
 * calls Loot once. Each Loot call clears the existing children and instantiates either the HP or
 * the mana potion prefab from Resources. It then gives the new loot both references, parents it
 * here and calls its Init.
 */
using UnityEngine;

public class potiongenerator : MonoBehaviour {
    private calculatrice myCalc;
    private characterControl Hero;

    public void Start() {
        myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
        Hero = GameObject.Find("Hero").GetComponent<characterControl>();
        Loot();
    }

    public void Loot() {
        // The int overload excludes 101, so alea runs from 0 to 100. Values 0–49 (50 of 101) give
        // an HP potion and 50–100 give a mana potion.
        int alea = Random.Range(0, 101);

        // Destroying during this enumeration works because Destroy is deferred to the end of the
        // frame.
        foreach (Transform child in transform) {
            Object.Destroy(child.gameObject);
        }

        if (alea < 50) {
            GameObject instance = Instantiate(Resources.Load("Loots/lootPotionHP")) as GameObject;
            instance.name = "lootPotionHP";
            instance.transform.position = transform.position;
            lootDrop instanceLoot = instance.GetComponent <lootDrop>();
            instanceLoot.myCalc = myCalc;
            instanceLoot.Hero = Hero;
            instanceLoot.transform.parent = transform;
            // Init is called last, after the references and the parent have been assigned.
            instanceLoot.Init();
        }
        else {
            GameObject instance = Instantiate(Resources.Load("Loots/lootPotionMana")) as GameObject;
            instance.name = "lootPotionMana";
            instance.transform.position = transform.position;
            lootDrop instanceLoot = instance.GetComponent <lootDrop>();
            instanceLoot.myCalc = myCalc;
            instanceLoot.Hero = Hero;
            instanceLoot.transform.parent = transform;
            instanceLoot.Init();
        }
    }
}
