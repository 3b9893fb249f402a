/*
 * Registers UnityWorkContext as the scoped implementation of IUnityContainer, so each
 * dependency-injection scope that asks for the container gets its own adapter instance.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Unity;

namespace Quantum.Framework.Core.StandardLib.UnityWorkContexts
{
    public class UnityContainerRegister : IQuantumServiceRegister
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration, IHostEnvironment hostEnvironment)
        {
            services.AddScoped<IUnityContainer, UnityWorkContext>();
        }
    }
}
