/*
 * Publishing contract with three overloads: a typed message, an object paired with a type argument
 * T, or an untyped object. Each takes an optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Pegasus.Common.MessagingInterfaces
{
    public interface IPublishEndpoint
    {
        Task Publish<T>(T values, CancellationToken cancellationToken = default)
            where T : class;

        Task Publish<T>(object values, CancellationToken cancellationToken = default)
            where T : class;

        Task Publish(object values, CancellationToken cancellationToken = default);
    }
}
