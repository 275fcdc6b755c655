/*
 * Lazily created singleton that wraps the platform bundle provider and hands out read-only
 * resources named by a path inside the app bundle. Each BundleResource forwards Uri, Open and
 * Exists to the provider by name, while Delete always throws. The provider is resolved from the
 * Mvx container once, on first access to Instance, so it must be registered before then.
 */
using System;
using System.IO;
using Events.PlatformBridge;
using MvvmCross.Platform;

namespace Events.EVResource
{
    public sealed class EVBundle
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode is thread-safe, so concurrent first calls still
        /// construct a single instance.
        /// </summary>
        private static readonly Lazy<EVBundle> _instanceHolder = new Lazy<EVBundle>(() => new EVBundle());
        private readonly IBundleProvider _bundleProvider;

        private EVBundle()
        {
            _bundleProvider = Mvx.Resolve<IBundleProvider>();
        }

        public static EVBundle Instance
        {
            get { return _instanceHolder.Value; }
        }

        public IResource GetBundleResource(string name)
        {
            // A new wrapper is made on every call; it does not check that the item exists.
            return new BundleResource(name, _bundleProvider);
        }

        private class BundleResource : IResource
        {
            private readonly string _name;
            private readonly IBundleProvider _bundleProvider;

            public BundleResource(string name, IBundleProvider bundleProvider)
            {
                _name = name;
                _bundleProvider = bundleProvider;
            }

            string IResource.Name
            {
                get { return _name; }
            }

            Uri IResource.Uri
            {
                get { return _bundleProvider.BundleItemUrl(_name); }
            }

            Stream IResource.Open()
            {
                return _bundleProvider.OpenBundleItem(_name);
            }

            bool IResource.Exists
            {
                get { return _bundleProvider.CheckExists(_name); }
            }

            void IResource.Delete()
            {
                // Bundle items cannot be removed, so deletion is refused with
                // NotSupportedException.
                throw new NotSupportedException("Items of the app bundle are read-only.");
            }

            public override string ToString()
            {
                return string.Format("[BundleResource: Path={0}]", _name);
            }
        }
    }
}
