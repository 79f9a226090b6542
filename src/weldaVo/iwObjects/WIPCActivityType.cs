/*
 * Activity kinds; Unknown is 0 and the default, and values rise in declared order up to
 * InstallingUpdate at 17.
 */
namespace weldaVo.iwObjects
{
	public enum WIPCActivityType
	{
		Unknown,
		Checkin,
		Checkout,
		Download,
		Print,
		UpdateAvailable,
		UpdateDownloaded,
		UpdateInstalled,
		Unlock,
		OfflineListing,
		UpdateChecked,
		Prompt,
		Restart,
		Webdownload,
		ResumeMonitor,
		Sync,
		UnattendedUpdateInstalled,
		InstallingUpdate
	}
}
