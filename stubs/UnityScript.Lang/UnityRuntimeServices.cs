// Stand-in for the UnityScript runtime helpers (UnityScript.Lang) that the orchestrator calls: a late-bound
// call.
using System;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        /// <summary>Calls the method by name; scriptBaseType is the script's base class, kept for the call's form.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType) =>
            RuntimeServices.Invoke(target, name, args);
    }
}
