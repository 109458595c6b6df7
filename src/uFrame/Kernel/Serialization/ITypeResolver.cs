/*
 * Maps types to and from name strings and creates instances by name.
 */
using System;

namespace uFrame.Kernel.Serialization
{
    public interface ITypeResolver
    {
        System.Type GetType(string name);
        string SetType(System.Type type);
        object CreateInstance(string name, string identifier);
    }
}
