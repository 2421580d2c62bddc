// Stand-in for the UnityScript runtime helpers (UnityScript.Lang) that decompiled scripts call: late-bound
// calls and property reads, and the length of arrays.
using System;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        /// <summary>Calls the method by name; scriptBaseType is the script's base class, kept for the call's form.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType) =>
            RuntimeServices.Invoke(target, name, args);

        /// <summary>Reads a public property or field by name.</summary>
        public static object GetProperty(object target, string name)
        {
            Type t = target.GetType();
            PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (p != null) return p.GetValue(target, null);
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public);
            if (f != null) return f.GetValue(target);
            throw new MissingMemberException(t.Name, name);
        }
    }

    public static class Extensions
    {
        public static int get_length(this Array array) => array.Length;
    }
}
