/*
 * Log text whose {0} placeholder string.Format fills with the configuration file.
 */
namespace weldaVo.iwObjects
{
	public static class LogMessages
	{
		public const string CONFIG_NOT_UNSTAGED = "The configuration file {0} could not be properly unstaged from the download directory and/or prepared for use.";
	}
}
