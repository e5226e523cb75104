/*
 * Internal enumeration of log channels: None plus four severity levels.
 */
namespace com.ixveLor.CodeBase.TraceLog
{
	internal enum LogChannels
	{
		None,
		Debug,
		Information,
		Warning,
		Error
	}
}
