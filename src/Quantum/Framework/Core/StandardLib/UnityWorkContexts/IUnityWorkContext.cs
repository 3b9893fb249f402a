using Unity;

namespace Quantum.Framework.Core.StandardLib.UnityWorkContexts
{
    /// <summary>
    /// Legacy container over a work context.
    /// </summary>
    public interface IUnityWorkContext : IUnityContainer
    {
    }
}
