/*
 * Thrown by BaseEngineModule's ServiceStarted and ServiceStopped when Initialize has not yet run,
 * carrying the module's type name.
 */
namespace Pegasus.Common.MessagingInterfaces
{
    using System;

    public class NotInitializedException : Exception
    {
        public string ModuleName { get; }

        public NotInitializedException(string moduleName) : base("Module has not been initialized")
        {
            ModuleName = moduleName;
        }
    }
}
