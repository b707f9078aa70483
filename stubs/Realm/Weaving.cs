// Stand-in for Realm 3 (Realm .NET), written from the app's callers, not the real library.
// The attributes, helper interface and schema registration that the Fody-woven entities
// (*Entity.cs) and RealmModuleInitializer use.

using System;
using System.Collections.Generic;
using System.Reflection;

namespace Realms
{
    /// <summary>Keeps members from the linker; has no effect here.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
    }

    /// <summary>Marks the primary-key property; <see cref="Realm.Add{T}"/> writes it into the row.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PrimaryKeyAttribute : Attribute
    {
    }

    /// <summary>Names the woven helper (an <see cref="Weaving.IRealmObjectHelper"/>) of an entity class.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WovenAttribute : Attribute
    {
        public WovenAttribute(Type helperType)
        {
            HelperType = helperType;
        }

        public Type HelperType { get; }
    }

    /// <summary>Marks a property rewritten by the weaver.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class WovenPropertyAttribute : Attribute
    {
    }

    public static class TypeInfoHelper
    {
        public static TypeInfo GetInfo<T>()
        {
            return typeof(T).GetTypeInfo();
        }
    }
}

namespace Realms.Weaving
{
    /// <summary>Implemented by the woven nested RealmHelper class of each entity.</summary>
    public interface IRealmObjectHelper
    {
        void CopyToRealm(RealmObject instance, bool update, bool skipDefaults);

        RealmObject CreateInstance();

        bool TryGetPrimaryKeyValue(RealmObject instance, out object value);
    }
}

namespace Realms.Schema
{
    public static class RealmSchema
    {
        private static readonly List<Type> DefaultTypes = new List<Type>();

        /// <summary>Registers the entity classes of the app (called by the woven module initializer).</summary>
        public static void AddDefaultTypes(params Type[] types)
        {
            foreach (var type in types ?? new Type[0])
            {
                if (type == null || !typeof(RealmObject).IsAssignableFrom(type))
                {
                    throw new ArgumentException($"{type} is not a RealmObject.", nameof(types));
                }

                lock (DefaultTypes)
                {
                    if (!DefaultTypes.Contains(type))
                    {
                        DefaultTypes.Add(type);
                    }
                }
            }
        }
    }
}
