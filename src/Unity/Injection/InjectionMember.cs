/*
 * Empty class whose only role is to type RegisterType's injectionMembers parameter.
 */
namespace Unity.Injection
{
    public class InjectionMember
    {
    }
}
