/*
 * Declares three identical assembly-level attributes, in namespaces c, j and m, and each may
 * appear more than once on one assembly. Every constructor takes a name and discards it, so
 * applying the attribute only marks the assembly.
 */
using System;
namespace vc.cppcli.attributes.c
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name) { }
    }
}
namespace vc.cppcli.attributes.j
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name) { }
    }
}
namespace vc.cppcli.attributes.m
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name) { }
    }
}
