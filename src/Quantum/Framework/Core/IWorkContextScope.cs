using System;

namespace Quantum.Framework.Core
{
    /// <summary>
    /// Owns a scope and its work context; disposing it releases the scope.
    /// </summary>
    public interface IWorkContextScope : IDisposable
    {
        IWorkContextCore WorkContext { get; }
        TWorkContext GetWorkContext<TWorkContext>();
    }
}
