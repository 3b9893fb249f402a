/*
 * Attribute with no members and default usage, so only its presence matters.
 */
using System;

namespace Unity
{
    public class InjectionConstructorAttribute : Attribute { }
}
