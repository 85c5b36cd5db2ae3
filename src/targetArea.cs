// Stands in for the game's missing targetArea component: the class only, no member of it is used.
using UnityEngine;

public class targetArea : MonoBehaviour {
}
