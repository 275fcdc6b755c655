using System;
using System.IO;

namespace Events.Android.PlatformBridge
{
    /// <summary>
    /// Обертка, позволяющая определит, откуда подгружать ресурс, их устройства или assets
    /// </summary>
    [Obsolete("Use Events.Android.Utils.Images.ResourceFactory", true)]
    public sealed class TypedResourceHolder
    {
        /// <summary>
        /// With error set to true, any use of this type fails to compile.
        /// </summary>
        public enum ResourceType
        {
            Local, // resource from device
            Res, // direct resource Id  
            Asset       // resource from assets
        }

        public TypedResourceHolder(ResourceType type, string path)
        {
            Type = type;
            Path = path;
        }

        public ResourceType Type { get; private set; }

        /// <summary>
        /// Для Local содержит полный путь к файлу или null,
        /// для Asset содержит путь внутри директории assets
        /// </summary>
        public string Path { get; private set; }

        public override string ToString()
        {
            // A null Path is printed as "<null>" so it is not confused with an empty path.
            return string.Format("[TypedResourceHolder Type={0}, Path={1}]", Type, Path ?? "<null>");
        }
    }

}
