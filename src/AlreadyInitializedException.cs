/*
 * Exception that BaseEngineModule.Initialize throws on a repeated call, carrying the concrete
 * module's type name.
 */
namespace Pegasus.Common.MessagingInterfaces
{
    public class AlreadyInitializedException : System.Exception
    {
        public string ModuleName { get; }

        public AlreadyInitializedException(string moduleName) : base("Module has already been initialized")
        {
            ModuleName = moduleName;
        }
    }
}
