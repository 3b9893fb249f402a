/*
 * Empty class whose only role is to type the overrides parameter of Resolve and BuildUp.
 */
namespace Unity.Resolution
{
    public class ResolverOverride
    {
    }
}
