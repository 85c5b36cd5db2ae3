/**
 * @brief Provides options for horizontal alignment. 
 **/ 
public enum KGFAlignmentHorizontal
{
	/// <summary>
	/// Explicit values keep each member's int value fixed if members are reordered.
	/// </summary>
	Left		= 0,
	Middle		= 1,		
	Right		= 2,
}
