using System;
using System.Collections.Generic;

namespace DownloadCfdi.Utils.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// The storage's names for the members that the rows name otherwise.
        /// </summary>
        private static readonly Dictionary<string, string> StorageNames = new Dictionary<string, string>
        {
            { "_id", "Id" },
            { "DownloadId", "DownloadGUID" }
        };

        /// <summary>
        /// Copies the properties of an object (such as a row that the storage returns) into a new
        /// object of the given type, member by member of the same name.
        /// </summary>
        public static object ToType<T>(this object value, Type type)
        {
            var result = Activator.CreateInstance(type);
            foreach (var property in value.GetType().GetProperties())
            {
                var target = type.GetProperty(StorageNames.TryGetValue(property.Name, out var name) ? name : property.Name);
                if (target != null && target.CanWrite)
                    target.SetValue(result, property.GetValue(value));
            }
            return result;
        }
    }
}
