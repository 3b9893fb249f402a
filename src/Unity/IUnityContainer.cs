/*
 * Declares the container contract that the work-context adapters implement. It covers generic and
 * Type-based resolution, named lookups, registration checks, child containers, registration
 * enumeration, the parent container, and registration and BuildUp methods that return
 * IUnityContainer. The interface extends IDisposable so that child containers from
 * CreateChildContainer can be released once they are no longer needed.
 */
using System.Collections.Generic;
using Unity.Injection;
using Unity.Lifetime;
using Unity.Resolution;
namespace Unity
{
    public interface IUnityContainer: System.IDisposable
    {
        TService Resolve<TService>() where TService : class;
        IEnumerable<TService> ResolveAll<TService>() where TService : class;
        TService Resolve<TService>(string name) where TService : class;
        object Resolve(System.Type serviceType);
        /// <summary>
        /// A null name, the default, means the unnamed registration.
        /// </summary>
        bool IsRegistered(System.Type serviceType, string name = null);
        bool IsRegistered<TService>(string name = null) where TService : class;
        IUnityContainer CreateChildContainer();
        IEnumerable<IContainerRegistration> Registrations { get; }
        IUnityContainer Parent { get; }
        IUnityContainer RegisterType(System.Type registeredType, System.Type mappedToType, string name, ITypeLifetimeManager lifetimeManager,
            params InjectionMember[] injectionMembers);
        IUnityContainer RegisterInstance(System.Type type, string name, object instance, IInstanceLifetimeManager lifetimeManager);
        IUnityContainer RegisterFactory(System.Type type, string name, System.Func<IUnityContainer, System.Type, string, object> factory, IFactoryLifetimeManager lifetimeManager);
        object Resolve(System.Type type, string name, params ResolverOverride[] overrides);
        object BuildUp(System.Type type, object existing, string name, params ResolverOverride[] overrides);
    }
}
