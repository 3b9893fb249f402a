using Unity;

namespace Quantum.Framework.Core.StandardLib.UnityWorkContexts
{
    /// <summary>
    /// Legacy child container that owns its work context scope.
    /// </summary>
    public interface IUnityWorkContextScope : IUnityContainer, IWorkContextScope
    {
    }
}
