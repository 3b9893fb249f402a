/*
 * Owns one service scope and, when constructed, resolves that scope's own IWorkContext.
 * GetWorkContext casts it to the requested type, and Dispose ends the scope together with its
 * scoped services.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Quantum.Framework.Core
{
    /// <summary>
    /// Owns a service scope and exposes that scope's own work context.
    /// </summary>
    public class WorkContextScope : IWorkContextScope
    {
        readonly IServiceScope _serviceScope;

        public WorkContextScope(IServiceScope serviceScope)
        {
            _serviceScope = serviceScope;
            WorkContext = serviceScope.ServiceProvider.GetRequiredService<IWorkContext>();
        }

        public IWorkContextCore WorkContext { get; }

        public TWorkContext GetWorkContext<TWorkContext>()
        {
            return (TWorkContext)WorkContext;
        }

        public void Dispose()
        {
            _serviceScope.Dispose();
        }
    }
}
