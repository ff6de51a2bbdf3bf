/*
 * A console host that builds a GreetingModule on a real Unity container and walks it through
 * initialize, start, stop, a second start and a rejected second initialize. It prints a line
 * before each step. The initialize hook stores a named string in the shared container, and the
 * start hook reads that string back, so starting depends on initialize having run first.
 */
using System;
using System.Threading.Tasks;
using Unity;

namespace Pegasus.Common.MessagingInterfaces.Example
{
    /// <summary>
    /// A module that registers a greeting when initialized and prints it when started.
    /// </summary>
    public class GreetingModule : BaseEngineModule
    {
        public GreetingModule(IUnityContainer container) : base(container)
        {
        }

        public override string QueueName => "greetings";

        protected override void DerivedInitialize()
        {
            // Registered under the name "greeting". The resolve in DerivedServiceStarted must use
            // the same name and the type string to find it.
            Container.RegisterInstance("greeting", "Hello from the container");
        }

        protected override Task DerivedServiceStarted()
        {
            Console.WriteLine($"  module resolved: {Container.Resolve<string>("greeting")}");
            return Task.CompletedTask;
        }

        protected override void DerivedServiceStopped()
        {
            Console.WriteLine("  module stopped");
        }
    }

    /// <summary>
    /// Does a host's part: creates the container and the module and drives its lifecycle.
    /// </summary>
    public static class Program
    {
        public static async Task Main()
        {
            using (var container = new UnityContainer())
            {
                var module = new GreetingModule(container);
                Console.WriteLine($"Initialize ({module.QueueName})");
                module.Initialize();
                Console.WriteLine("ServiceStarted");
                await module.ServiceStarted();
                Console.WriteLine("ServiceStopped");
                module.ServiceStopped();
                Console.WriteLine("ServiceStarted again");
                // The module tests expect a start after ServiceStopped to succeed. Without the
                // stop above, this call would raise AlreadyStartedException.
                await module.ServiceStarted();

                Console.WriteLine("Initialize again");
                try
                {
                    module.Initialize();
                }
                catch (AlreadyInitializedException exception)
                {
                    Console.WriteLine($"  {exception.GetType().Name}: {exception.Message} ({exception.ModuleName})");
                }
            }
        }
    }
}
