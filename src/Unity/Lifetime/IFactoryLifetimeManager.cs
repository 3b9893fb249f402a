/*
 * Declares an empty interface under Unity.Lifetime with no members.
 */
namespace Unity.Lifetime
{
    public interface IFactoryLifetimeManager
    {
    }
}
