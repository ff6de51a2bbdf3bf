using System.Collections.Generic;
using System.Reflection;

namespace Pegasus.Common.MessagingInterfaces
{
    /// <summary>
    /// Specifies an assembly that has type mappings included in it.
    /// </summary>
    public interface IHasDatabaseMapping
    {
        /// <summary>
        /// Assemblies that a host scans for database type mappings.
        /// </summary>
        IEnumerable<Assembly> DatabaseMappingAssemblies { get; }
    }
}
