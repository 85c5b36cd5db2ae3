// Stand-in for NGUI 2's UICamera: the host's drag sets lastHit to what lies under the finger when it is released.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static RaycastHit lastHit;
}
