// Stand-in for MvvmCross 4's navigation serializer: the text serializer that navigation requests travel through.
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Json;

namespace MvvmCross.Core.ViewModels
{
	public interface IMvxNavigationSerializer
	{
		IMvxTextSerializer Serializer { get; }
	}

	/// <summary>
	/// JSON through the registered text serializer, else the Json plugin's converter.
	/// </summary>
	public class MvxNavigationSerializer : IMvxNavigationSerializer
	{
		private IMvxTextSerializer _serializer;

		public IMvxTextSerializer Serializer
		{
			get
			{
				if (_serializer == null && !Mvx.TryResolve(out _serializer))
					_serializer = new MvxJsonConverter();
				return _serializer;
			}
		}
	}
}
