using UnityEngine;


/**
 * @brief Implement this to provide a custom gui with a name, header name and icon.
 **/ 
public interface KGFICustomGUI
{
	/// <summary>
	/// Name, header name, icon and Render must be supplied by every implementer.
	/// </summary>
	string GetName(); 
	string GetHeaderName(); 
	Texture2D GetIcon();
	void Render(); 
}
