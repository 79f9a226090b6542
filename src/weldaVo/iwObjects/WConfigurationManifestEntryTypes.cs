/*
 * Manifest entry kinds; the single member Delete is 0, so the default value is Delete.
 */
namespace weldaVo.iwObjects
{
	public enum WConfigurationManifestEntryTypes
	{
		Delete
	}
}
