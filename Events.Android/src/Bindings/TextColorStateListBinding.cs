/*
 * Sets a TextView's text color from a color state list. The bound value is the name of a color
 * resource in the app's package, not a color. The name is resolved to a resource id, the list is
 * loaded and applied, and its wrapper is then disposed.
 */
using Android.Content.Res;
using Android.Widget;

using MvvmCross.Binding.Droid.Target;

namespace Events.Android.Bindings
{
	internal sealed class TextColorStateListBinding : MvxAndroidTargetBinding
	{
		public TextColorStateListBinding (TextView view) : base (view) {}

		private TextView TargetView { get { return (TextView)Target; } }

		public override System.Type TargetType { get { return typeof(string); } }

		private Resources Resources { get { return TargetView.Context.Resources; } }

		protected override void SetValueImpl (object target, object value)
		{	
			// A non-string value makes this cast throw.
			var resourceName = (string)value;
			var textColorResourceId = Resources.GetIdentifier (resourceName, "color", TargetView.Context.PackageName);
			using (var colorStateList = Resources.GetColorStateList (textColorResourceId)) {
				TargetView.SetTextColor (colorStateList);
			}
		}
	}
}
