using UnityEngine;

/**
 * @brief Use to declare that a particular inspector has an alternative 
 * method of displaying itself 
 */

public interface KGFICustomInspectorGUI
{
	/// <summary>
	/// theIsPrefab tells the implementer whether theObject is being drawn as a prefab.
	/// </summary>
	void DrawInspectorGUI(object theObject, bool theIsPrefab); 
}
