// Stand-in for the Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices) that the orchestrator's
// late-bound step calls use: the call itself and the truth of its result.
using System;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Calls the public method with that name that takes as many arguments as are given.</summary>
        public static object Invoke(object target, string name, object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            if (m == null) throw new MissingMethodException(target.GetType().Name, name);
            return m.Invoke(target, args);
        }

        /// <summary>null, false, zero, an empty string and a destroyed engine object are false.</summary>
        public static bool ToBool(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case string s: return s.Length > 0;
                case UnityEngine.Object o: return o;
                case IConvertible c when !(value is char): return c.ToDouble(null) != 0;
                default: return true;
            }
        }
    }
}
