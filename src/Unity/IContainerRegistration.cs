/*
 * Declares an empty interface under Unity that requires no members.
 */
namespace Unity
{
    public interface IContainerRegistration
    {
    }
}
