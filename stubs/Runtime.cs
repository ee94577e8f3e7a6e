// Stand-in for the two script runtime helpers that the scripts in src/ call, not the runtimes
// themselves: each member does what its name says, by reflection where it must.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool ToBool(object value) => value is UnityEngine.Object obj ? (bool)obj : value is bool flag ? flag : value != null;

        public static void SetProperty(object target, string name, object value)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            if (property != null)
            {
                property.SetValue(target, value);
            }
            else
            {
                target.GetType().GetField(name).SetValue(target, value);
            }
        }

        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);

        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        // Calls the public method of that name and arity; a returned IEnumerator runs as a coroutine.
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            MethodInfo method = target.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length == args.Length);
            object result = method.Invoke(target, args);
            return target is MonoBehaviour behaviour ? behaviour.Begin(result) : result;
        }
    }
}
