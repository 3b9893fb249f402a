using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Quantum.Framework.Core
{
    /// <summary>
    /// A part of the framework that adds its services to the host's service collection.
    /// </summary>
    public interface IQuantumServiceRegister
    {
        void ConfigureServices(IServiceCollection services, IConfiguration configuration, IHostEnvironment hostEnvironment);
    }
}
