/*
 * Checks the IUnityContainer the way Program gets it. Each test builds an Autofac-backed host with
 * both registers, one unnamed singleton Greeter, two keyed Greeters and a scoped Tracker, then
 * opens one scope whose container is under test. xUnit creates the class anew for each test and
 * calls Dispose afterwards, which ends the scope before the host. The tests cover per-scope
 * identity, named and unnamed lookups, the child container's lifetime, unsupported registration
 * calls, missing services, empty names and a provider built without Autofac.
 */
using System;
using System.Linq;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quantum.Framework.Core.StandardLib.UnityWorkContexts;
using Unity;
using Xunit;

namespace Quantum.Framework.Core.Tests
{
    /// <summary>
    /// The legacy container as a program gets it: a host with both registers, then a scope.
    /// </summary>
    public class UnityWorkContextTests : IDisposable
    {
        /// <summary>
        /// Nested here, so these tests use this Greeter and not the example's; Text shows which
        /// registration answered.
        /// </summary>
        public class Greeter
        {
            public Greeter(string text)
            {
                Text = text;
            }

            public string Text { get; }
        }

        /// <summary>
        /// Registered as scoped, so Disposed shows whether the scope that created it has ended.
        /// </summary>
        public class Tracker : IDisposable
        {
            public bool Disposed { get; private set; }

            public void Dispose()
            {
                Disposed = true;
            }
        }

        readonly IHost _host;
        readonly IServiceScope _scope;
        readonly IUnityContainer _container;

        public UnityWorkContextTests()
        {
            _host = new HostBuilder()
                .UseServiceProviderFactory(new AutofacServiceProviderFactory())
                .ConfigureServices((context, services) =>
                {
                    new WorkContextRegister().ConfigureServices(services, context.Configuration, context.HostingEnvironment);
                    new UnityContainerRegister().ConfigureServices(services, context.Configuration, context.HostingEnvironment);
                    services.AddSingleton(new Greeter("hello"));
                    services.AddScoped<Tracker>();
                })
                .ConfigureContainer<ContainerBuilder>(builder =>
                {
                    // Keyed only: these answer to "fr" and "de" but, as the ResolveAll assertion
                    // shows, not to unnamed lookups.
                    builder.RegisterInstance(new Greeter("bonjour")).Keyed<Greeter>("fr");
                    builder.RegisterInstance(new Greeter("hallo")).Keyed<Greeter>("de");
                })
                .Build();
            _scope = _host.Services.CreateScope();
            // Resolved inside _scope, so each test's container is bound to that scope.
            _container = _scope.ServiceProvider.GetRequiredService<IUnityContainer>();
        }

        public void Dispose()
        {
            // The scope goes first, since it was created from the host's services.
            _scope.Dispose();
            _host.Dispose();
        }

        [Fact]
        public void EachScopeGetsItsOwnAdapter()
        {
            using var other = _host.Services.CreateScope();
            Assert.IsType<UnityWorkContext>(_container);
            // The same scope gives the same instance and a second scope gives a different one, so
            // the container is scoped.
            Assert.Same(_container, _scope.ServiceProvider.GetRequiredService<IUnityContainer>());
            Assert.NotSame(_container, other.ServiceProvider.GetRequiredService<IUnityContainer>());
        }

        [Fact]
        public void ResolvesUnnamedNamedAndAll()
        {
            Assert.Equal("hello", _container.Resolve<Greeter>().Text);
            Assert.Equal("hello", ((Greeter)_container.Resolve(typeof(Greeter))).Text);
            Assert.Equal("bonjour", _container.Resolve<Greeter>("fr").Text);
            Assert.Equal("hallo", ((Greeter)_container.Resolve(typeof(Greeter), "de")).Text);
            // Only the unnamed registration appears here; the keyed "bonjour" and "hallo" are left
            // out.
            Assert.Equal(new[] { "hello" }, _container.ResolveAll<Greeter>().Select(g => g.Text));
        }

        [Fact]
        public void IsRegisteredByTypeAndGenericWithAndWithoutName()
        {
            Assert.True(_container.IsRegistered(typeof(Greeter)));
            Assert.True(_container.IsRegistered(typeof(Greeter), "fr"));
            // An unknown key gives false rather than an exception.
            Assert.False(_container.IsRegistered(typeof(Greeter), "xx"));
            Assert.True(_container.IsRegistered<Greeter>());
            Assert.True(_container.IsRegistered<Greeter>("de"));
            Assert.False(_container.IsRegistered<Greeter>("xx"));
        }

        [Fact]
        public void ChildContainerHasItsOwnScopeAndReleasesItOnDispose()
        {
            var child = Assert.IsType<UnityWorkContextScope>(_container.CreateChildContainer());
            var tracker = child.Resolve<Tracker>();
            // The child's work context is a new one, not the parent scope's.
            Assert.NotSame(_scope.ServiceProvider.GetRequiredService<IWorkContextCore>(), child.WorkContext);
            // Tracker is scoped, so the child and the parent each get their own instance.
            Assert.NotSame(_container.Resolve<Tracker>(), tracker);
            Assert.Equal("bonjour", child.Resolve<Greeter>("fr").Text);
            // Disposing the child ends only its own scope: its Tracker is disposed, while the
            // parent's Tracker is not.
            child.Dispose();
            Assert.True(tracker.Disposed);
            Assert.False(_container.Resolve<Tracker>().Disposed);
        }

        [Fact]
        public void RegistrationCallsAreNotSupported()
        {
            using var child = _container.CreateChildContainer();
            // The scope's container and a child both have to reject these registration calls,
            // BuildUp, Registrations and Parent.
            foreach (var c in new[] { _container, child })
            {
                Assert.Throws<NotSupportedException>(() => c.RegisterType(typeof(Greeter), typeof(Greeter), null, null));
                Assert.Throws<NotSupportedException>(() => c.RegisterInstance(typeof(Greeter), null, new Greeter("x"), null));
                Assert.Throws<NotSupportedException>(() => c.RegisterFactory(typeof(Greeter), null, (u, t, n) => null, null));
                Assert.Throws<NotSupportedException>(() => c.BuildUp(typeof(Greeter), new Greeter("x"), null));
                Assert.Throws<NotSupportedException>(() => c.Registrations);
                Assert.Throws<NotSupportedException>(() => c.Parent);
            }
        }

        [Fact]
        public void MissingServiceResolvesToNullAndIsNotRegistered()
        {
            // An unregistered type resolves to null instead of throwing, both through the generic
            // call and through the typed call with a null name.
            Assert.Null(_container.Resolve<IHostedService>());
            Assert.Null(_container.Resolve(typeof(IHostedService), null));
            Assert.False(_container.IsRegistered(typeof(IHostedService)));
            Assert.False(_container.IsRegistered<IHostedService>());
        }

        [Fact]
        public void EmptyNameIsTakenAsUnnamed()
        {
            // An empty name behaves like no name and reaches the unnamed "hello".
            Assert.Equal("hello", ((Greeter)_container.Resolve(typeof(Greeter), "")).Text);
            Assert.True(_container.IsRegistered(typeof(Greeter), ""));
            Assert.True(_container.IsRegistered<Greeter>(""));
        }

        [Fact]
        public void NamedIsRegisteredIsFalseWithoutAutofac()
        {
            // A plain provider built without Autofac, wrapped by hand instead of being taken from
            // a host.
            var services = new ServiceCollection();
            services.AddSingleton(new Greeter("hello"));
            var container = new UnityWorkContext(new WorkContext(services.BuildServiceProvider()));
            Assert.True(container.IsRegistered<Greeter>());
            // Here a named check reports false instead of failing.
            Assert.False(container.IsRegistered<Greeter>("fr"));
        }
    }
}
