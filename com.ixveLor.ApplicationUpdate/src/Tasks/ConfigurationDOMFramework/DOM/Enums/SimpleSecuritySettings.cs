/*
 * Enumeration of two time-setting names in seconds plus a none value.
 */
namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM.Enums
{
	public enum SimpleSecuritySettings
	{
		defaultTtlInSeconds,
		timeToleranceInSeconds,
		none
	}
}
