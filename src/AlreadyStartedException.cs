/*
 * Thrown by BaseEngineModule.ServiceStarted when it is called again before ServiceStopped, with
 * the module's type name in ModuleName.
 */
using System;

namespace Pegasus.Common.MessagingInterfaces
{
    public class AlreadyStartedException : Exception
    {
        public string ModuleName { get; }

        public AlreadyStartedException(string moduleName) : base("Service has already been started for module")
        {
            ModuleName = moduleName;
        }
    }
}
