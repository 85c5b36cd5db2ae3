/**
 * @brief Provides options for vertical alignment. 
 **/ 
public enum KGFAlignmentVertical
{
	/// <summary>
	/// Explicit values keep each member's int value fixed if members are reordered.
	/// </summary>
	Top			= 0,
	Middle		= 1,
	Bottom		= 2,
}
