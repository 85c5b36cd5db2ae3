/*
 * Empty marker component that only adds a menu entry and holds no behavior.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Drag & Drop Container")]
public class DragDropContainer : MonoBehaviour { }
