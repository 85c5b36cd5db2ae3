// A monster's HP display: no member of it is used by this code.
using UnityEngine;

public class ShowHP : MonoBehaviour {
}
