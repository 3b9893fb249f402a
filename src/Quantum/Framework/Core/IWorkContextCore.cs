using System;

namespace Quantum.Framework.Core
{
    /// <summary>
    /// Lookups against one scope's services. A null or empty name means an unnamed lookup.
    /// </summary>
    public interface IWorkContextCore
    {
        IServiceProvider ServiceProvider { get; }
        object Resolve(Type serviceType);
        object ResolveByName(Type serviceType, string name);
        bool IsRegistered(Type serviceType, string name = null);
        /// <summary>
        /// Opens a new scope with its own work context; the caller disposes it.
        /// </summary>
        IWorkContextScope CreateScopeWithWorkContext();
    }
}
