/*
 * Agent service interval kinds valued 0 to 12 in declared order; inserting a member shifts every
 * later number.
 */
namespace weldaVo.iwObjects
{
	public enum WAgentServiceIntervalType
	{
		PurgeRecentFolder,
		ScanOfflineFiles,
		ScanOfflineFilesQuick,
		MonitorNonIntegrated,
		MonitorNonIntegratedQuick,
		MonitorNonIntegratedLockedFile,
		DownloadConfigs,
		CheckUpdates,
		CheckUpdatesOnStart,
		LibBuilderOnStart,
		LibBuilderUpdate,
		LibBuilderPause,
		AgentSelfDiag
	}
}
