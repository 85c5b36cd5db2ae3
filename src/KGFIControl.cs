/**
 * @brief Provides control based interface to help with data abstraction of controls.
 */
public interface KGFIControl
{
	/// <summary>
	/// Contract only. Each implementer decides what Render draws and what counts as visible.
	/// </summary>
	void Render(); 
	string GetName();
	bool IsVisible();
}
