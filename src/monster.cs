// A monster: the fields the spawners set.
using UnityEngine;

/// <summary>
/// With no Awake, Start or Update, each field keeps whatever value it is given until other code
/// changes it.
/// </summary>
public class monster : MonoBehaviour {
	
	public bool isElite ;
	public bool isQual ;
	public int Level ;
	public Transform player ;
	public calculatrice myCalc ;
	public characterControl Hero ;
	public targetArea autoTargeting ;
	public float agrooRange ;
	
	public int HP ;
	public int XP ;
	public int damageLow ;
	public int damageHi ;
}
