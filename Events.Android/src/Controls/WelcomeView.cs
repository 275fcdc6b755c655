/*
 * Custom frame layout that inflates a bound layout with an image, a message and a login button,
 * taking its starting image and text from XML attributes. Every constructor except the JNI one
 * ends in the three-argument constructor, which reads the attributes, inflates the layout through
 * an MvvmCross binding context and routes the button's clicks to OnClick. Later changes to
 * ImageResource and Text go straight into the child views, and a click runs ShowLoginCommand when
 * one is set.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using Events.Android.Utils;
using Java.Lang;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using System.Windows.Input;
using Java.Util;

namespace Events.Android.Controls
{
	[Register("controls.WelcomeView")]
	public class WelcomeView : FrameLayout, View.IOnClickListener
	{
		private readonly IMvxAndroidBindingContext _bindingContext;

		private ImageView _imageView;
		private TextView _messageTextView;

		private int _imageResource;
		private string _text;

		public WelcomeView (Context context) : this (context, null)
		{
		}

		public WelcomeView (Context context, IAttributeSet attrs) : this (context, attrs, 0)
		{
		}

		public WelcomeView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			// Binding inflation needs the hosting activity to supply a layout inflater, so a
			// Context without IMvxLayoutInflaterHolder fails here before anything is inflated.
			if (!(Context is IMvxLayoutInflaterHolder))
				throw Mvx.Exception("The owning Context for a WelcomeChatView must implement LayoutInflater");

			if (attrs != null)
			{
				// Attributes are read only for XML inflation; a missing image yields 0 and a
				// missing title yields null, and both mean leave the child view unchanged.
				var ta = context.ObtainStyledAttributes(attrs, Resource.Styleable.WelcomeView, defStyle, 0);
				_imageResource = ta.GetResourceId(Resource.Styleable.WelcomeView_image, 0);
				_text = ta.GetString(Resource.Styleable.WelcomeView_title);
				// The typed array is recycled as soon as both values are copied into fields.
				ta.Recycle();
			}

            // The layout is inflated with this view as its parent, so its children sit inside this
            // FrameLayout.
            _bindingContext = new MvxAndroidBindingContext(Context, (IMvxLayoutInflaterHolder)Context);
			var view = _bindingContext.BindingInflate(Resource.Layout.view_chat_welcome, this);

            var btn = view.FindViewById(Resource.Id.login_button);
            // Clicks go to OnClick on this object, which runs ShowLoginCommand.
            btn.SetOnClickListener (this);

			_imageView = view.FindViewById<ImageView>(Resource.Id.welcome_image);
			if (_imageResource != 0)
				_imageView.SetImageResource(_imageResource);

			_messageTextView = view.FindViewById<TextView>(Resource.Id.text_view);
			if (_text != null)
			{
				_messageTextView.Text = _text;
			}
		}

		/// <summary>
		/// JNI constructor used when the runtime wraps an existing Java object; it inflates
		/// nothing, so the child-view fields stay null and the setters only store values.
		/// </summary>
		protected WelcomeView (System.IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public ICommand ShowLoginCommand{ 
			get;
			set;
		}

		public int ImageResource
		{
			get { return _imageResource; }
			set
			{
				// Equal values return early, so the child view is not reset.
				if (_imageResource == value)
					return;
				_imageResource = value;

				if (_imageView != null)
				{
					// Resource id 0 means no image, so the drawable is cleared instead of being
					// loaded.
					if (value != 0)
					{
                        _imageView.SetImageResource(value);
					}
					else
					{
                        _imageView.SetImageDrawable (null);
					}
				}
			}
		}

		public string Text
		{
			get { return _text; }
			set
			{
				if (_text == value)
					return;
				_text = value;

				if (_messageTextView != null)
				{
					// A null Text shows an empty string in the child view while the field keeps
					// null.
					_messageTextView.Text = value ?? string.Empty;
				}
			}
		}

		public void OnClick (View v)
		{
			// With no command set a click does nothing; the command is run with a null parameter.
			ICommand cmd = ShowLoginCommand;
			if (cmd == null)
				return;

			cmd.Execute (null);
		}
	}
}
