using System;
using Events.Data.Domain;
using MvvmCross.Platform;

namespace Events.Services.Update
{
    /// <summary>
    /// Update attribute is marker for Classes inherits IUpdate, adding abilities to be created using
    /// UpdateLoader (or childs, ex. GenericMvxJsonUpdateLoader).
    /// IUpdate classes, annotated with 'Update' attribute and implementing 'static TUpdate factoryMethod(string)'
    /// are creatable via UpdateLoader.
    /// </summary>
    [AttributeUsage (AttributeTargets.Class, Inherited=false, AllowMultiple=false)]
    internal sealed class UpdateAttribute : Attribute
    {
        private readonly string _remoteFileName;
        private readonly bool _networkingApi;

        /// <summary>
        /// remoteFileName is the file fetched relative to the base update URI; networkingApi picks
        /// the loader type.
        /// </summary>
        public UpdateAttribute (string remoteFileName, bool networkingApi = false)
        {
            _remoteFileName = remoteFileName;
            _networkingApi = networkingApi;
        }

        public string RemoteFileName 
        {
            get { return _remoteFileName; }
        }

        public bool NetworkingApi
        {
            get { return _networkingApi; }
        }
    }
}
