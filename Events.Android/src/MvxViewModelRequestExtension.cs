/*
 * Converts an MvvmCross view-model request to one string and back, so a request can travel as
 * text. Serialize puts five keys into an outer string dictionary: the view-model type's full name,
 * the requester type as an integer, the requester's extra info, and the parameter and presentation
 * dictionaries. Each nested dictionary is first written to its own string.
 * DeserializeViewModelRequest reads the same keys back and parses the nested strings again.
 * SafeGetValue makes any missing key an error.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MvvmCross.Core.Parse.StringDictionary;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Core.ViewModels;
using Events.ViewModels;

namespace Events.Android
{
	public static class MvxViewModelRequestExtension
	{
		public static string Serialize(this MvxViewModelRequest toSerialise)
		{
			// don't use the MvxViewModelRequest to determine datatypes
			// because MvxViewModelRequest doesn't serialise them
			var dictDictWriter = new MvxStringDictionaryWriter();

			var outerDictionary = new Dictionary<string, string>();
			outerDictionary["Type"] = toSerialise.ViewModelType.FullName;
			// A request with no requester is written as a default MvxRequestedBy, so the "By" and
			// "Info" keys are present for deserialization.
			var requestedBy = toSerialise.RequestedBy ?? new MvxRequestedBy();
			// The enum is stored as its integer value; deserialization casts the parsed integer
			// back to MvxRequestedByType.
			outerDictionary["By"] = ((int)requestedBy.Type).ToString();
			outerDictionary["Info"] = requestedBy.AdditionalInfo;
			// Nested dictionaries are flattened to strings, so the outer dictionary holds only
			// strings and one writer handles all levels.
			outerDictionary["Params"] = dictDictWriter.Write(toSerialise.ParameterValues);
			outerDictionary["Pres"] = dictDictWriter.Write(toSerialise.PresentationValues);

			return dictDictWriter.Write(outerDictionary);
		}

		public static MvxViewModelRequest DeserializeViewModelRequest(string inputText)
		{
			var dictDictParser = new MvxStringDictionaryParser();
			var outerDictionary = dictDictParser.Parse(inputText);

			var toReturn = new MvxViewModelRequest();
			var viewModelTypeName = SafeGetValue(outerDictionary, "Type");


			// The type name is looked up only in the assembly that holds MainMenuViewModel; a name
			// not found there yields a null ViewModelType rather than an exception.
			toReturn.ViewModelType = Assembly.GetAssembly(typeof(MainMenuViewModel)).GetType(viewModelTypeName);
			// int.Parse throws on a "By" value that is not an integer.
			toReturn.RequestedBy = new MvxRequestedBy()
			{
				Type = (MvxRequestedByType)int.Parse(SafeGetValue(outerDictionary, "By")),
				AdditionalInfo = SafeGetValue(outerDictionary, "Info")
			};

			toReturn.ParameterValues = dictDictParser.Parse(SafeGetValue(outerDictionary, "Params"));
			toReturn.PresentationValues = dictDictParser.Parse(SafeGetValue(outerDictionary, "Pres"));

			return toReturn;
		}

		/// <summary>
		/// Turns a missing key into an MvxException that names the key, instead of a
		/// KeyNotFoundException.
		/// </summary>
		private static string SafeGetValue(IDictionary<string, string> dictionary, string key)
		{
			string value;
			if (!dictionary.TryGetValue(key, out value))
			{
				throw new MvxException("Dictionary missing required keyvalue pair for key {0}", key);
			}
			return value;
		}
	}
}
