/**
 * @brief Short-hand for vertical and horizontal 
 */
public enum KGFOrientation
{
	/// <summary>
	/// Explicit values keep each member's int value fixed if members are reordered.
	/// </summary>
	Horizontal 	= 0,
	Vertical	= 1,
}
