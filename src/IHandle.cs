/*
 * Asynchronous handler for one reference-type message, contravariant so a handler of a base type
 * accepts derived messages.
 */
using System.Threading.Tasks;

namespace Pegasus.Common.MessagingInterfaces
{
    public interface IHandle<in TMessage> where TMessage : class
    {
        Task Handle(TMessage message);
    }
}
