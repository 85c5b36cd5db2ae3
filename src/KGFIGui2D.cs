/**
 * @brief GUI based interface used for anything that renders a Graphic User Interface 
 */
public interface KGFIGui2D
{
	/// <summary>
	/// The layer value is defined by each implementer; this interface sets no range.
	/// </summary>
	int GetLayer(); 
	void RenderGUI();
}
