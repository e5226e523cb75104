/*
 * Hooks that prepare a call context and then report whether the call failed or completed.
 */
namespace com.ixveLor.ServiceModel.Protocols
{
	public interface IClientProtocolHandler
	{
		void Initialize(CallContext callContext);

		void Failed(CallContext callContext);

		void Completed(CallContext callContext);
	}
}
