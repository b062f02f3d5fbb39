/*
 * Declares the CallerMemberName, CallerFilePath and CallerLineNumber attribute classes in
 * System.Runtime.CompilerServices; each may be used once per parameter, is not inherited, and has
 * no members.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public class CallerMemberNameAttribute : Attribute
    {
        //Empty class code
    }

    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public class CallerFilePathAttribute : Attribute
    {
        //Empty class code
    }

    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public class CallerLineNumberAttribute : Attribute
    {
        //Empty class code
    }
}
