/*
 * Registers and resolves services by type, optionally keyed by context, with teardown.
 */
namespace DorraBex.Utilities.ServiceLocation
{
    public interface IServiceLocator
    {
        void Register<T>(T serviceProvider);
        void Register<T>(string context, T serviceProvider);
        T Resolve<T>();
        T Resolve<T>(string context);
        void TearDown();
    }
}
