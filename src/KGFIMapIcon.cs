using UnityEngine;

/**
 * @brief Provides a map icon interface to help with data confirmity for map icon
 * rendering.
 */
public interface KGFIMapIcon
{
	/// <summary>
	/// Every member is a getter, so the icon's data can be read without the interface changing it.
	/// </summary>
	string GetCategory();
	Color GetColor();
	Texture2D GetTextureArrow();
	bool GetRotate();
	
	bool GetIsVisible();
	bool GetIsArrowVisible();
	Transform GetTransform();
	string GetGameObjectName();

	GameObject GetRepresentation();
	
	string GetToolTipText();
	
	float GetIconScale();
}
