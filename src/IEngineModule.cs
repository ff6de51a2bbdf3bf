/*
 * Engine module contract that adds a queue name and asynchronous start and synchronous stop
 * callbacks to IModule.
 */
using System.Threading.Tasks;

namespace Pegasus.Common.MessagingInterfaces
{
    public interface IEngineModule : IModule
    {
        string QueueName { get; }

        Task ServiceStarted();
        void ServiceStopped();
    }
}
