/*
 * Minimal module contract with a single Initialize call, which BaseEngineModule allows only once.
 */
namespace Pegasus.Common.MessagingInterfaces
{
    public interface IModule
    {
        void Initialize();
    }
}
