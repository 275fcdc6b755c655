// Stand-in for the Azure Mobile Services item serialization: table names, JSON names and the system property attributes.

using System;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Microsoft.WindowsAzure.MobileServices
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CreatedAtAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class UpdatedAtAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class VersionAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DeletedAttribute : Attribute
    {
    }

    /// <summary>
    /// Turns items into the JSON objects that the server and the local store keep, and back.
    /// </summary>
    internal static class MobileServiceSerializer
    {
        internal const string IdName = "id";
        internal const string CreatedAtName = "createdAt";
        internal const string UpdatedAtName = "updatedAt";
        internal const string VersionName = "version";
        internal const string DeletedName = "deleted";

        static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new SystemPropertyContractResolver(),
            NullValueHandling = NullValueHandling.Include
        });

        /// <summary>
        /// The DataContract Name of the type when it has one, else the type name.
        /// </summary>
        public static string GetTableName(Type type)
        {
            var contract = type.GetCustomAttribute<DataContractAttribute>(false);
            return contract != null && !string.IsNullOrEmpty(contract.Name) ? contract.Name : type.Name;
        }

        public static JObject Serialize(object item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            return JObject.FromObject(item, Serializer);
        }

        public static T Deserialize<T>(JObject item)
        {
            return item.ToObject<T>(Serializer);
        }

        /// <summary>
        /// Copies the values of a returned item onto the caller's object; a null or empty item changes nothing.
        /// </summary>
        public static void Populate(JObject source, object target)
        {
            if (source == null || !source.HasValues)
                return;
            using (var reader = source.CreateReader())
                Serializer.Populate(reader, target);
        }

        sealed class SystemPropertyContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                if (member.IsDefined(typeof(CreatedAtAttribute))) property.PropertyName = CreatedAtName;
                else if (member.IsDefined(typeof(UpdatedAtAttribute))) property.PropertyName = UpdatedAtName;
                else if (member.IsDefined(typeof(VersionAttribute))) property.PropertyName = VersionName;
                else if (member.IsDefined(typeof(DeletedAttribute))) property.PropertyName = DeletedName;
                else
                {
                    foreach (var name in new[] { IdName, CreatedAtName, UpdatedAtName, VersionName, DeletedName })
                        if (string.Equals(property.PropertyName, name, StringComparison.OrdinalIgnoreCase))
                            property.PropertyName = name;
                }
                return property;
            }
        }
    }
}
