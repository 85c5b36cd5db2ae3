/**
 * @brief Provides an interface for getting the tags of an object.
 */
public interface KGFITaggable
{
	/// <summary>
	/// The interface sets no rule on the order or uniqueness of the returned tags.
	/// </summary>
	string[] GetTags();
}
