/*
 * Exposes a single ShowHP field and has no behaviour of its own.
 */
using UnityEngine;

public class refBar : MonoBehaviour {
    public ShowHP HPSrite;
}
