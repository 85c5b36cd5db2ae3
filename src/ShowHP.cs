// Stands in for the game's missing ShowHP component: the class only, no member of it is used.
using UnityEngine;

public class ShowHP : MonoBehaviour {
}
