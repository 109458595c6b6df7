// Replaces uFrame's part IOC: the [Inject] attribute and the container that holds and injects instances.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    /// <summary>Marks a public field or property to be set from the container, by type and optional name.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute() { }
        public InjectAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    public interface IUFrameContainer
    {
        void RegisterInstance(Type type, object instance, string name = null, bool injectNow = true);
        void RegisterInstance<T>(T instance, string name = null, bool injectNow = true) where T : class;
        /// <summary>Drops every registration of this instance.</summary>
        void RemoveInstance(object instance);
        void InjectAll();
        object Resolve(Type type, string name = null);
        T Resolve<T>(string name = null) where T : class;
        IEnumerable<T> ResolveAll<T>();
        object CreateInstance(Type type, object[] args = null);
    }

    /// <summary>Instances keyed by (type, name). Unnamed lookups without an exact key fall back to the first
    /// instance assignable to the type (so a service registered only as ISystemService still resolves by its class).</summary>
    public class UFrameContainer : IUFrameContainer
    {
        readonly Dictionary<(Type, string), object> instances = new Dictionary<(Type, string), object>();

        public void RegisterInstance(Type type, object instance, string name = null, bool injectNow = true)
        {
            instances[(type, name)] = instance;
            if (injectNow) Inject(instance);
        }

        public void RegisterInstance<T>(T instance, string name = null, bool injectNow = true) where T : class
        {
            RegisterInstance(typeof(T), instance, name, injectNow);
        }

        public void RemoveInstance(object instance)
        {
            foreach (var key in instances.Where(p => p.Value == instance).Select(p => p.Key).ToList()) instances.Remove(key);
        }

        /// <summary>Sets every public [Inject] member, to null when nothing resolves.</summary>
        public void Inject(object obj)
        {
            if (obj == null) return;
            foreach (var member in obj.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                var inject = member.GetCustomAttribute<InjectAttribute>();
                if (inject == null) continue;
                if (member is PropertyInfo p && p.CanWrite) p.SetValue(obj, Resolve(p.PropertyType, inject.Name));
                else if (member is FieldInfo f) f.SetValue(obj, Resolve(f.FieldType, inject.Name));
            }
        }

        public void InjectAll()
        {
            foreach (var obj in instances.Values.Distinct().ToList()) Inject(obj);
        }

        public object Resolve(Type type, string name = null)
        {
            if (instances.TryGetValue((type, name), out var found)) return found;
            return name == null ? instances.Values.FirstOrDefault(type.IsInstanceOfType) : null;
        }

        public T Resolve<T>(string name = null) where T : class
        {
            return (T)Resolve(typeof(T), name);
        }

        /// <summary>The named instances registered under exactly T, in registration order.</summary>
        public IEnumerable<T> ResolveAll<T>()
        {
            return instances.Where(p => p.Key.Item1 == typeof(T) && p.Key.Item2 != null).Select(p => (T)p.Value).ToList();
        }

        /// <summary>Calls the public constructor with the most parameters, taking each from args or the container, then injects.</summary>
        public object CreateInstance(Type type, object[] args = null)
        {
            var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var values = ctor.GetParameters()
                .Select(p => args?.FirstOrDefault(p.ParameterType.IsInstanceOfType) ?? Resolve(p.ParameterType))
                .ToArray();
            var obj = ctor.Invoke(values);
            Inject(obj);
            return obj;
        }
    }
}
