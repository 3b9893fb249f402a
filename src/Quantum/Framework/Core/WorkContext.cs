/*
 * Answers lookups for one scope. Unnamed lookups and ResolveAll go through the plain
 * IServiceProvider. Named lookups and IsRegistered go through the scope's Autofac ILifetimeScope,
 * with the name as the key. CreateScopeWithWorkContext hands a fresh scope to WorkContextScope.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Microsoft.Extensions.DependencyInjection;

namespace Quantum.Framework.Core
{
    /// <summary>
    /// Work context over one scope's service provider. Named lookups use Autofac keyed services,
    /// with the name as the key.
    /// </summary>
    public class WorkContext : IWorkContext
    {
        public WorkContext(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }

        public IServiceProvider ServiceProvider { get; }

        /// <summary>
        /// Fetched from the provider on every access rather than cached; named lookups and
        /// IsRegistered both use it.
        /// </summary>
        ILifetimeScope LifetimeScope => ServiceProvider.GetRequiredService<ILifetimeScope>();

        public object Resolve(Type serviceType)
        {
            return ServiceProvider.GetService(serviceType);
        }

        public object ResolveByName(Type serviceType, string name)
        {
            return LifetimeScope.ResolveKeyed(name, serviceType);
        }

        public TService ResolveByName<TService>(string name)
        {
            return (TService)ResolveByName(typeof(TService), name);
        }

        public IEnumerable<TService> ResolveAll<TService>()
        {
            return ServiceProvider.GetServices<TService>();
        }

        public bool IsRegistered(Type serviceType, string name = null)
        {
            // A null or empty name means an unnamed check; for example, "" tests serviceType
            // alone, while "fr" tests the key "fr".
            if (name.IsNullOrEmpty())
                return LifetimeScope.IsRegistered(serviceType);
            return LifetimeScope.IsRegisteredWithKey(name, serviceType);
        }

        public IWorkContextScope CreateScopeWithWorkContext()
        {
            return new WorkContextScope(ServiceProvider.CreateScope());
        }
    }
}
