using System;
using Autofac.Extensions.DependencyInjection;

namespace Quantum.Framework.Core
{
    /// <summary>
    /// Service provider helpers.
    /// </summary>
    public static class ServiceProviderExtensions
    {
        /// <summary>
        /// The provider as Autofac's, or null when it is not Autofac-backed.
        /// </summary>
        public static AutofacServiceProvider GetAdvancedServiceProvider(this IServiceProvider serviceProvider)
        {
            return serviceProvider as AutofacServiceProvider;
        }
    }
}
