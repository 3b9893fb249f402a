/*
 * Builds an Autofac-backed host with the work-context and Unity container registers, one unnamed
 * greeter and three keyed ones, then opens a scope and takes its IUnityContainer. Show runs once
 * on that container and once on a child container, going through the command-line names in order.
 * A registration call at the end is expected to fail, and its NotSupportedException message is
 * printed.
 */
using System;
using System.Linq;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quantum.Framework.Core;
using Quantum.Framework.Core.StandardLib.UnityWorkContexts;
using Unity;

namespace UnityContainerExample
{
    /// <summary>
    /// Does the host's part, then looks the names given up through IUnityContainer in a scope and
    /// in a child container.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            using var host = new HostBuilder()
                .UseServiceProviderFactory(new AutofacServiceProviderFactory())
                .ConfigureServices((context, services) =>
                {
                    new WorkContextRegister().ConfigureServices(services, context.Configuration, context.HostingEnvironment);
                    new UnityContainerRegister().ConfigureServices(services, context.Configuration, context.HostingEnvironment);
                    services.AddSingleton(new Greeter("Hi"));
                })
                .ConfigureContainer<ContainerBuilder>(builder =>
                {
                    // Keyed by name, so running with the arguments en fr prints Hello and Bonjour,
                    // while the unnamed lookup still gives Hi.
                    builder.RegisterInstance(new Greeter("Hello")).Keyed<Greeter>("en");
                    builder.RegisterInstance(new Greeter("Bonjour")).Keyed<Greeter>("fr");
                    builder.RegisterInstance(new Greeter("Hallo")).Keyed<Greeter>("de");
                })
                .Build();
            using var scope = host.Services.CreateScope();
            var container = scope.ServiceProvider.GetRequiredService<IUnityContainer>();
            Show("scope", container, args);
            // The child is disposed when this block ends, before the outer scope is.
            using (var child = container.CreateChildContainer())
            {
                Show("child", child, args);
            }
            // The container only looks services up, so registering through it is expected to
            // throw.
            try
            {
                container.RegisterType(typeof(Greeter), typeof(Greeter), null, null);
            }
            catch (NotSupportedException e)
            {
                Console.WriteLine($"RegisterType: {e.Message}");
            }
        }

        static void Show(string label, IUnityContainer container, string[] names)
        {
            foreach (var name in names)
            {
                // Checks first, so an unknown name prints "not registered" instead of being
                // resolved.
                Console.WriteLine(container.IsRegistered<Greeter>(name)
                    ? $"{label} {name}: registered, {container.Resolve<Greeter>(name).Greet()}"
                    : $"{label} {name}: not registered");
            }
            Console.WriteLine($"{label} unnamed: {container.Resolve<Greeter>().Greet()}");
            Console.WriteLine($"{label} all: {string.Join(", ", container.ResolveAll<Greeter>().Select(g => g.Greet()))}");
        }
    }
}
