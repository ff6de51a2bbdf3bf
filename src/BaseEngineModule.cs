/*
 * Base class for engine modules that enforces a lifecycle: Initialize once, then ServiceStarted,
 * then ServiceStopped. Each public method checks two private flags before calling its abstract
 * Derived hook. A call out of order throws an exception that names the concrete subclass through
 * GetType().Name.
 */
using System;
using System.Threading.Tasks;
using Unity;

namespace Pegasus.Common.MessagingInterfaces
{
    public abstract class BaseEngineModule : IEngineModule
    {
        public abstract string QueueName { get; }
        protected readonly IUnityContainer Container;
        private               bool         _initialized;
        private               bool         _serviceStarted;

        protected BaseEngineModule(IUnityContainer container)
        {
            // A null container is rejected here, so subclasses and their Derived hooks can use
            // Container without checking it.
            Container = container ?? throw new ArgumentNullException(nameof(container));

            // if it's a UnityContainer (not a test mock), add the Diagnostic extension so we can see what's registered
            // ReSharper disable once ConvertIfStatementToSwitchStatement
            if (container is UnityContainer)
            {
                Container.AddExtension(new Diagnostic());
            }
        }

        public void Initialize()
        {
            if (_initialized)
            {
                throw new AlreadyInitializedException(GetType().Name);
            }

            // The flag is set before the hook runs, so if DerivedInitialize throws, a retry still
            // raises AlreadyInitializedException rather than running the hook twice.
            _initialized = true;
            DerivedInitialize();
        }

        public Task ServiceStarted()
        {
            if (!_initialized)
            {
                throw new NotInitializedException(GetType().Name);
            }

            if (_serviceStarted)
            {
                throw new AlreadyStartedException(GetType().Name);
            }

            // The flag is set before the hook's task is returned, so a start whose task faults
            // still counts as started until ServiceStopped is called.
            _serviceStarted = true;
            return DerivedServiceStarted();
        }

        public void ServiceStopped()
        {
            if (!_initialized)
            {
                throw new NotInitializedException(GetType().Name);
            }

            // The start flag is cleared without checking it, so stopping a module that was never
            // started is allowed, and ServiceStarted can run again afterwards.
            _serviceStarted = false;
            DerivedServiceStopped();
        }

        protected abstract void DerivedServiceStopped();
        protected abstract void DerivedInitialize();
        protected abstract Task DerivedServiceStarted();
    }
}
