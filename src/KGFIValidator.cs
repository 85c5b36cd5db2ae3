/**
 * @brief Provides an interface for validating an instance.
 */
public interface KGFIValidator
{
	/// <summary>
	/// The result type is KGFMessageList; this interface sets no rules on its content.
	/// </summary>
	KGFMessageList Validate();
}
