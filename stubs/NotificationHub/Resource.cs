// Stand-in for ByteSmith.WindowsAzure.Messaging's R class: the id the app's Resource.UpdateIdValues() copies in.

namespace ByteSmith.WindowsAzure.Messaging
{
    public partial class Resource
    {
        public partial class String
        {
            public static int library_name;
        }
    }
}
