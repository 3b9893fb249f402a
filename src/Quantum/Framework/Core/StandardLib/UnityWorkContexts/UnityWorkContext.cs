/*
 * Adapts an IWorkContextCore to the IUnityContainer contract so callers written against that
 * interface can resolve services through the work context. Resolution and registration checks go
 * to the work context or its service provider, and Autofac's component registry is consulted only
 * for named generic checks. Registration, BuildUp, Registrations and Parent throw
 * NotSupportedException, which makes the adapter resolve-only. A child container is a new
 * work-context scope wrapped in UnityWorkContextScope.
 */
using System;
using System.Collections.Generic;
using Autofac.Core;
using Autofac.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Unity.Resolution;

namespace Quantum.Framework.Core.StandardLib.UnityWorkContexts
{
    [Obsolete("请使用IWorkContextCore替换")]
    public class UnityWorkContext : IUnityWorkContext
    {
        readonly IWorkContextCore _workContext;

        public UnityWorkContext(IWorkContextCore workContext)
        {
            _workContext = workContext;
        }

        /// <summary>
        /// Any read of these properties throws, as do the registration and BuildUp methods below.
        /// </summary>
        public IEnumerable<IContainerRegistration> Registrations => throw new NotSupportedException();

        public IUnityContainer Parent => throw new NotSupportedException();

        public object BuildUp(Type type, object existing, string name, params ResolverOverride[] overrides)
        {
            throw new NotSupportedException("V4 Preview版本不再支持Unity注册");
        }

        public IUnityContainer CreateChildContainer()
        {
            // Each call opens a new scope; the returned wrapper disposes that scope in its own
            // Dispose, so the caller must dispose the child.
            return new UnityWorkContextScope(_workContext.CreateScopeWithWorkContext());
        }

        /// <summary>
        /// Does nothing, so the injected work context stays usable after this adapter is disposed.
        /// </summary>
        public void Dispose()
        {

        }

        public virtual bool IsRegistered(Type serviceType, string name = null)
        {
            return _workContext.IsRegistered(serviceType, name);
        }

        public IUnityContainer RegisterFactory(Type type, string name, Func<IUnityContainer, Type, string, object> factory, IFactoryLifetimeManager lifetimeManager)
        {
            throw new NotSupportedException("V4 Preview版本不再支持Unity注册");
        }

        public IUnityContainer RegisterInstance(Type type, string name, object instance, IInstanceLifetimeManager lifetimeManager)
        {
            throw new NotSupportedException("V4 Preview版本不再支持Unity注册");
        }

        public IUnityContainer RegisterType(Type registeredType, Type mappedToType, string name, ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            throw new NotSupportedException("V4 Preview版本不再支持Unity注册");
        }

        public object Resolve(Type type, string name, params ResolverOverride[] overrides)
        {
            // A null or empty name resolves the default registration, and any other name resolves
            // the registration keyed by that name.
            if (name.IsNullOrEmpty())
                return _workContext.Resolve(type);
            return _workContext.ResolveByName(type, name);
        }

        public TService Resolve<TService>() where TService : class
        {
            // GetService returns null instead of throwing when TService is not registered, and the
            // same holds for the Type overload below.
            return _workContext.ServiceProvider.GetService<TService>();
        }

        public TService Resolve<TService>(string name) where TService : class
        {
            // Named and collection lookups use the IWorkContext taken from the provider, and
            // GetRequiredService throws if none is registered.
            return _workContext.ServiceProvider.GetRequiredService<IWorkContext>().ResolveByName<TService>(name);
        }

        public IEnumerable<TService> ResolveAll<TService>() where TService : class
        {
            return _workContext.ServiceProvider.GetRequiredService<IWorkContext>().ResolveAll<TService>();
        }

        public object Resolve(Type serviceType)
        {
            return _workContext.ServiceProvider.GetService(serviceType);
        }
        public virtual bool IsRegistered<TService>(string name = null) where TService : class
        {
            // Without a name, the check works by resolving an instance, so the service may be
            // constructed just to answer it.
            if (string.IsNullOrEmpty(name))
                return _workContext.ServiceProvider.GetService<TService>() != null;
            // Named checks need the Autofac-backed provider, and the answer is false when it or
            // its registry is missing. For example, IsRegistered<IFoo>("a") is true only if the
            // lifetime scope's registry holds a component keyed "a" as IFoo.
            var serviceProvider = _workContext.ServiceProvider.GetAdvancedServiceProvider();
            var registry = serviceProvider?.LifetimeScope.ComponentRegistry;
            if (registry == null) return false;
            return registry.IsRegistered(new KeyedService(name, typeof(TService)));
        }
    }
}
