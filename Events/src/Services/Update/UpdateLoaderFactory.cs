/*
 * Builds update loaders for one update type from that type's own metadata. The private constructor
 * reads the type's UpdateAttribute and finds a public static method marked with
 * UpdateFromTxtFactoryMethodAttribute, throwing if either is absent. CreateLoader then passes the
 * remote file name and a delegate over that method to one of two loader types.
 */
using System;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform;

namespace Events.Services.Update
{
    /// <summary>
    /// This class is UpdateLoader fabric. Can troubles when using Boolean property: Case sensitive! 
    /// </summary>
    internal sealed class UpdateLoaderFactory<TUpdate> where TUpdate : class, IUpdate
    {
        private readonly Func<string, TUpdate> _factoryMethod;
        private readonly string _remoteFile;
        private readonly bool _networkingApi;

        private UpdateLoaderFactory (Type updateType)
        {
            //first, we must get all needed information about TUpdate class and avoid any reflection operations in Load
            UpdateAttribute  updateAttr = (UpdateAttribute)updateType.GetTypeInfo().GetCustomAttributes(typeof(UpdateAttribute), false).FirstOrDefault();
            if (updateAttr == null)
            {
                throw new Exception("Update type must have UpdateAttribute metadata!");
            }

            // FlattenHierarchy also counts a public static factory inherited from a base class;
            // the first marked method found is the one used.
            MethodInfo factoryMethod = updateType.GetMethods(MvvmCross.Platform.BindingFlags.Static | MvvmCross.Platform.BindingFlags.Public | MvvmCross.Platform.BindingFlags.FlattenHierarchy).FirstOrDefault(m => m.GetCustomAttributes(typeof(UpdateFromTxtFactoryMethodAttribute), false).Any());

            if (factoryMethod == null)
            {
                throw new Exception("Update type must have factory method with UpdateFromJsonFactoryMethod or UpdateFromXmlFactoryMethod or UpdateFromTxtFactoryMethod Attribute");
            }

            _remoteFile = updateAttr.RemoteFileName;
            _networkingApi = updateAttr.NetworkingApi;
            // The delegate calls the static method by reflection with the downloaded text as its
            // only argument and casts the result, so the method must accept one string and return
            // a TUpdate.
            _factoryMethod = (jsonOrXml) => (TUpdate)factoryMethod.Invoke(null, new object[]{jsonOrXml});

        }

        /// <summary>
        /// Every call builds a new factory and repeats the attribute and method lookup.
        /// </summary>
        public static UpdateLoaderFactory<TUpdate> GetForType ()
        {
            Type updateType = typeof(TUpdate); 

            return new UpdateLoaderFactory<TUpdate>(updateType);
        }

        public UpdateLoader<TUpdate> CreateLoader (Uri baseUpdateUri)
        {
            // Example: a type declared with [Update("x.json", true)] gets a
            // NetworkingUpdateLoader; without the second argument, the default false selects
            // GenericUpdateLoader.
            if (_networkingApi)
            {
                return new NetworkingUpdateLoader<TUpdate>(baseUpdateUri, _remoteFile, _factoryMethod);
            }
            else
            {
                return new GenericUpdateLoader<TUpdate>(baseUpdateUri, _remoteFile, _factoryMethod);
            }
        }
    }
}
