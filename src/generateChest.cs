/*
 * Spawns at most one chest at its own position and rotation, then destroys itself. randomIt is 0
 * to 100 plus the save's _25 value, so that value raises both the spawn chance and the tier.
 */
using UnityEngine;

public class generateChest : MonoBehaviour {

	public GameObject[] Chests;
	public bool isBibliotheque;

	private calculatrice myCalc;
	// Use this for initialization
	private void Start () {
		
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		float randomIt = Random.value*100 + PlayerPrefs.GetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_25");

		int chestIndex;
		GameObject objetInstancie;
		// Library spots only ever use Chests[0].
		if(isBibliotheque){
			chestIndex = 0;
			if(randomIt > 50){
				objetInstancie = Instantiate(Chests[chestIndex]) as GameObject;
				objetInstancie.transform.localRotation = transform.localRotation;
				objetInstancie.transform.position = transform.position;
				objetInstancie.name = Chests[chestIndex].name;
				// chestLoot reads myCalc to set loot levels and gold amounts.
				objetInstancie.GetComponent<chestLoot>().myCalc = myCalc;
			}
		}else{
			// With a _25 value of 0, nothing spawns at 50 or below, so index 1 covers only rolls
			// just above 50 up to 85.
			if(randomIt > 99){
				chestIndex = 4;
			}else if(randomIt > 95){
				chestIndex = 3;
			}else if(randomIt > 85){
				chestIndex = 2;
			}else{
				chestIndex = 1;
			}

			if(randomIt > 50){
				objetInstancie = Instantiate(Chests[chestIndex]) as GameObject;
				objetInstancie.transform.localRotation = transform.localRotation;
				objetInstancie.transform.position = transform.position;
				objetInstancie.name = Chests[chestIndex].name;
				objetInstancie.GetComponent<chestLoot>().myCalc = myCalc;
			}
		}

		Destroy(this.gameObject);
	}

}
