// The monsters' targeting area: no member of it is used by this code.
using UnityEngine;

public class targetArea : MonoBehaviour {
}
