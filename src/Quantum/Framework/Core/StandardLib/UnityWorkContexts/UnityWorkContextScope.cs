/*
 * Wraps an IWorkContextScope and presents it as both an IUnityContainer and an IWorkContextScope.
 * Every container member forwards to an inner UnityWorkContext built over the scope's own work
 * context, so services resolve from this scope and not from its parent. Registration, BuildUp,
 * Registrations and Parent throw NotSupportedException, just as they do in the inner adapter. The
 * wrapper owns the scope and ends it in Dispose.
 */
using System;
using System.Collections.Generic;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Unity.Resolution;

namespace Quantum.Framework.Core.StandardLib.UnityWorkContexts
{
    [Obsolete("请使用IWorkContextScope替换")]
    public class UnityWorkContextScope: IUnityWorkContextScope
    {
        readonly IWorkContextScope _workContextScope;
        readonly IUnityWorkContext _unityWorkContext;

        public UnityWorkContextScope(IWorkContextScope workContextScope)
        {
            _workContextScope = workContextScope;
            // The inner adapter resolves through the scope's work context. Because
            // UnityWorkContext.Dispose is empty, this adapter never disposes that context itself.
            _unityWorkContext = new UnityWorkContext(workContextScope.WorkContext as IWorkContext);
        }

        public IEnumerable<IContainerRegistration> Registrations => _unityWorkContext.Registrations;

        public IUnityContainer Parent => _unityWorkContext.Parent;

        public IWorkContextCore WorkContext => this._workContextScope.WorkContext;

        public object BuildUp(Type type, object existing, string name, params ResolverOverride[] overrides)
        {
            return _unityWorkContext.BuildUp(type, existing, name,overrides);
        }

        public IUnityContainer CreateChildContainer()
        {
            // This opens a further scope from this scope's work context, nested one level deeper,
            // and the caller must dispose it separately.
            return _unityWorkContext.CreateChildContainer();
        }

        public void Dispose()
        {
            // The inner adapter's Dispose does nothing, so the real work is disposing the scope,
            // which ends the services resolved through this wrapper.
            _unityWorkContext?.Dispose();
            _workContextScope?.Dispose();
        }

        public bool IsRegistered(Type type, string name)
        {
            return _unityWorkContext.IsRegistered(type,name);
        }

        public bool IsRegistered<TService>(string name = null) where TService : class
        {
            // This forwards to the Type overload and not to the inner generic one. A named check
            // therefore goes through the work context's IsRegistered instead of the Autofac
            // keyed-registry lookup.
            return _unityWorkContext.IsRegistered(typeof(TService),name);
        }

        public IUnityContainer RegisterFactory(Type type, string name, Func<IUnityContainer, Type, string, object> factory, IFactoryLifetimeManager lifetimeManager)
        {
            // The inner adapter throws NotSupportedException for every registration call.
            return _unityWorkContext.RegisterFactory(type,name,factory,lifetimeManager);
        }

        public IUnityContainer RegisterInstance(Type type, string name, object instance, IInstanceLifetimeManager lifetimeManager)
        {
            return _unityWorkContext.RegisterInstance(type,name,instance,lifetimeManager);
        }

        public IUnityContainer RegisterType(Type registeredType, Type mappedToType, string name, ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            return _unityWorkContext.RegisterType(registeredType,mappedToType,name,lifetimeManager,injectionMembers);
        }

        public object Resolve(Type type, string name, params ResolverOverride[] overrides)
        {
            return _unityWorkContext.Resolve(type,name,overrides);
        }

        public TService Resolve<TService>() where TService : class
        {
            return _unityWorkContext.Resolve<TService>();
        }

        public TService Resolve<TService>(string name) where TService : class
        {
            return _unityWorkContext.Resolve<TService>(name);
        }

        public object Resolve(Type serviceType)
        {
            return _unityWorkContext.Resolve(serviceType);
        }

        public IEnumerable<TService> ResolveAll<TService>() where TService : class
        {
            return _unityWorkContext.ResolveAll<TService>();
        }

        /// <summary>
        /// This explicit implementation is reachable only through an IWorkContextScope reference
        /// and hands the call straight to the wrapped scope.
        /// </summary>
        TWorkContext IWorkContextScope.GetWorkContext<TWorkContext>()
        {
            return _workContextScope.GetWorkContext<TWorkContext>();
        }
    }
}
