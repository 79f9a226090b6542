/*
 * Two event kinds: WorkAgentRestart is 0 and ApplicationShutdown is 1.
 */
namespace weldaVo.iwObjects
{
	public enum EventType
	{
		WorkAgentRestart,
		ApplicationShutdown
	}
}
