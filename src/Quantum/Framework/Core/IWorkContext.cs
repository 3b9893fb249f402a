using System.Collections.Generic;

namespace Quantum.Framework.Core
{
    /// <summary>
    /// The work context with its generic lookups.
    /// </summary>
    public interface IWorkContext : IWorkContextCore
    {
        TService ResolveByName<TService>(string name);
        IEnumerable<TService> ResolveAll<TService>();
    }
}
