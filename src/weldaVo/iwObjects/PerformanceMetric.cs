/*
 * Names of timed operations, valued 0 to 4 in declared order.
 */
namespace weldaVo.iwObjects
{
	public enum PerformanceMetric
	{
		ApplicationStartupTime,
		FileOpenTime,
		FileSaveTime,
		PluginLoadTime,
		WorkPaneLoadTime
	}
}
