// Stand-in for the Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices) that the orchestrator's
// late-bound step calls use: the call itself, its arguments' coercion, and the truth of its result.
using System;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Calls the public method with that name whose parameters take the arguments.</summary>
        public static object Invoke(object target, string name, object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(x => x.Name == name && Fits(x.GetParameters(), args))
                .OrderBy(x => x.GetParameters().Count(p => p.ParameterType == typeof(object)))
                .FirstOrDefault();
            if (m == null) throw new MissingMethodException(target.GetType().Name, name);
            var ps = m.GetParameters();
            return m.Invoke(target, args.Select((a, i) => Coerce(a, ps[i].ParameterType)).ToArray());
        }

        static bool Fits(ParameterInfo[] ps, object[] args) =>
            ps.Length == args.Length && ps.Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType
                : p.ParameterType.IsInstanceOfType(a) || (a is IConvertible && p.ParameterType.IsPrimitive)).All(x => x);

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

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType)) return Convert.ChangeType(value, toType);
            throw new InvalidCastException("Cannot coerce " + value.GetType().Name + " to " + toType.Name);
        }
    }
}
