// Stand-in for Visual Studio's isolation runtime (Microsoft.QualityTools.Testing.Fakes.Shims),
// which is not served and cannot run here: there is no profiler, so a shim setter only records
// the detour and the shimmed code keeps running as written.
using System;
using System.Collections.Generic;

namespace Microsoft.QualityTools.Testing.Fakes.Shims
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ShimClassAttribute : Attribute
    {
        public ShimClassAttribute(Type shimmedType)
        {
            ShimmedType = shimmedType;
        }

        public Type ShimmedType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ShimMethodAttribute : Attribute
    {
        public ShimMethodAttribute(string name, int flags)
        {
            Name = name;
            Flags = flags;
        }

        public string Name { get; private set; }
        public int Flags { get; private set; }
    }

    public interface IShimBehavior
    {
    }

    public abstract class ShimBase<T>
    {
        protected ShimBase()
        {
        }

        protected ShimBase(T instance)
        {
            Instance = instance;
        }

        public T Instance { get; private set; }
    }

    public static class ShimBehaviors
    {
        sealed class Behavior : IShimBehavior
        {
        }

        static readonly Dictionary<Type, IShimBehavior> attached = new Dictionary<Type, IShimBehavior>();

        /// <summary>
        /// CurrentProxy and NotImplemented are two instances of the same empty class, and
        /// AttachToType only stores them. Attaching NotImplemented therefore never makes a call
        /// throw, as it does in the Fakes runtime.
        /// </summary>
        public static readonly IShimBehavior CurrentProxy = new Behavior();
        public static readonly IShimBehavior NotImplemented = new Behavior();

        public static void AttachToType(Type type, IShimBehavior behavior)
        {
            attached[type] = behavior;
        }
    }

    // Detours are kept by method (type, instance, name and parameter types); nothing calls them.
    public static class ShimRuntime
    {
        static readonly Dictionary<string, Delegate> detours = new Dictionary<string, Delegate>();
        static readonly Dictionary<object, List<object>> bindings = new Dictionary<object, List<object>>();

        public static void SetShimPublicInstance(Delegate shim, Type type, object instance, string name, Type returnType, Type[] parameterTypes)
        {
            SetShim(shim, type, instance, name, returnType, parameterTypes);
        }

        public static void SetShimNonPublicInstance(Delegate shim, Type type, object instance, string name, Type returnType, Type[] parameterTypes)
        {
            SetShim(shim, type, instance, name, returnType, parameterTypes);
        }

        static void SetShim(Delegate shim, Type type, object instance, string name, Type returnType, Type[] parameterTypes)
        {
            string key = type.FullName + "|" + (instance == null ? "*" : instance.GetHashCode().ToString()) + "|" + name + "(" + string.Join(",", Array.ConvertAll(parameterTypes, t => t.FullName)) + ")";
            if (shim == null)
                detours.Remove(key);
            else
                detours[key] = shim;
        }

        public static void Bind<TShimmed, TShim, TInterface>(TShim shim, TInterface target)
        {
            List<object> targets;
            if (!bindings.TryGetValue(shim, out targets))
                bindings[shim] = targets = new List<object>();
            targets.Add(target);
        }
    }
}
