// Stand-in for MvvmCross 4's Json plugin (MvvmCross.Plugins.Json): IMvxJsonConverter on Newtonsoft.Json.
using System;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;
using Newtonsoft.Json;

namespace MvvmCross.Plugins.Json
{
	/// <summary>
	/// Calls Json.NET with its default settings, unlike MvvmCross, whose converter passes its own
	/// settings: replace on object creation, ISO dates and an enum converter.
	/// </summary>
	public class MvxJsonConverter : IMvxJsonConverter
	{
		public T DeserializeObject<T>(string inputText)
		{
			return JsonConvert.DeserializeObject<T>(inputText);
		}

		public object DeserializeObject(Type type, string inputText)
		{
			return JsonConvert.DeserializeObject(inputText, type);
		}

		public string SerializeObject(object toSerialise)
		{
			return JsonConvert.SerializeObject(toSerialise);
		}
	}

	public class MvxJsonConfiguration : IMvxPluginConfiguration
	{
		/// <summary>
		/// Also register the converter as the app's IMvxTextSerializer.
		/// </summary>
		public bool RegisterAsTextSerializer { get; set; }
	}

	public class PluginLoader : IMvxConfigurablePluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		private MvxJsonConfiguration _configuration;

		public void Configure(IMvxPluginConfiguration configuration)
		{
			_configuration = (MvxJsonConfiguration)configuration;
		}

		public void EnsureLoaded()
		{
			var converter = new MvxJsonConverter();
			Mvx.RegisterSingleton<IMvxJsonConverter>(converter);
			if (_configuration != null && _configuration.RegisterAsTextSerializer)
				Mvx.RegisterSingleton<IMvxTextSerializer>(converter);
		}
	}
}
