using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Quantum.Framework.Core
{
    /// <summary>
    /// Gives each scope one work context, resolvable as IWorkContext and IWorkContextCore.
    /// </summary>
    public class WorkContextRegister : IQuantumServiceRegister
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration, IHostEnvironment hostEnvironment)
        {
            services.AddScoped<IWorkContext, WorkContext>();
            services.AddScoped<IWorkContextCore>(provider => provider.GetRequiredService<IWorkContext>());
        }
    }
}
