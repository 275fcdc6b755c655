// Stand-in for Mono.Android's Android.Util.IAttributeSet: the attributes of one XML element of a layout.
using Android.Runtime;

namespace Android.Util
{
	public interface IAttributeSet : IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeName (int index);
		string GetAttributeValue (int index);
		string GetAttributeValue (string @namespace, string name);
		int GetAttributeResourceValue (int index, int defaultValue);
		int GetAttributeResourceValue (string @namespace, string attribute, int defaultValue);
		int GetAttributeIntValue (string @namespace, string attribute, int defaultValue);
		bool GetAttributeBooleanValue (string @namespace, string attribute, bool defaultValue);
	}
}
