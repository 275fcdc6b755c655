/*
 * Wraps one stored contact record as a bindable list row, reading and writing the record's Info,
 * Type and Checked fields directly, so the caller can persist the same record objects. A row built
 * with empty text and Unknown kind counts as new: it reports unchecked and runs its edit request
 * as soon as one is assigned. Clicking an Unknown row asks for editing, while clicking any other
 * kind toggles Checked. Leaving edit mode trims the text and raises Text, so a listener can react
 * to a row left empty.
 */
using Events.Domain.Entities;
using MvvmCross.Core.ViewModels;
using System;

namespace Events
{
	public class MyContactListItem : MvxNotifyPropertyChanged
	{
		private bool _newUserItem;
		private UserContactInfoRecord _contactInfo;
		private MvxCommand _clickCommand;
		private MvxCommand _requestEditCommand;
		private bool _editing;

		public MyContactListItem (UserContactInfoRecord contactInfo, string primaryColorHex)
		{
			_contactInfo = contactInfo;
			// Decided once here; only assigning RequestEditCommand clears it.
			_newUserItem = string.IsNullOrEmpty (Text) && Kind == ContactKind.Unknown;
			PrimaryColorHex = primaryColorHex;
		}

		public string PrimaryColorHex { get; private set; }

		public UserContactInfoRecord ContactInfo
		{
			get { return _contactInfo; }
		}

		public string Text
		{
			get {return _contactInfo.Info;}
			set
			{
				if (_contactInfo.Info != value)
				{
					// Longer input is cut to the first 60 characters, so a 75-character paste
					// stores 60; null passes through unchanged.
					_contactInfo.Info = value != null && value.Length > KMaxInfoLength ? value.Substring(0, KMaxInfoLength) : value;
					RaisePropertyChanged("Text");
				}
			}
		}
		private const int KMaxInfoLength = 60;

		public ContactKind Kind
		{
			get {return (ContactKind)_contactInfo.Type;}
		}

		public bool Checked
		{
			// Reports false while editing or still new, whatever the stored flag holds; the setter
			// still writes the stored flag.
			get {return _contactInfo.Checked && !Editing && !_newUserItem;}
			set
			{
				_contactInfo.Checked = value;
				RaisePropertyChanged ("Checked");
			}
		}

		public MvxCommand ClickCommand
		{
			get 
			{
				return _clickCommand ?? (_clickCommand = new MvxCommand(() => 
				{
					OnClick();
				}));
			}
		}

		void OnClick()
		{
			if (Kind == ContactKind.Unknown)
			{
				var c = RequestEditCommand; 
				if (c != null) c.Execute();
			}
			else
			{
				Checked = !Checked;
			}
		}

		public MvxCommand RequestEditCommand
		{
			get {return _requestEditCommand;}
			set
			{
				_requestEditCommand = value;
				// A new row runs the command right away, then stops being new and raises Checked
				// so its stored flag shows again.
				if (_newUserItem)
				{
					var c = RequestEditCommand; 
					if (c != null) c.Execute();
					_newUserItem = false;
					RaisePropertyChanged ("Checked");
				}
			}
		}

		public bool Editing
		{
			get {return _editing;}
			set 
			{
				if (_editing != value)
				{
					_editing = value;
					RaisePropertyChanged("Checked");
					if (!Editing)
					{
						// The Text setter raises only on a real change, so the explicit raise
						// below lets listeners see the final text even when trimming changed
						// nothing.
						Text = Text == null ? null : Text.Trim();
						RaisePropertyChanged("Text");
					}
					RaisePropertyChanged("Editing");
				}
			}
		}

		public enum ContactKind
		{
			Phone = 0, Email = 1, Unknown = 2,
			/// <summary>
			/// The Android screen's name for Unknown, an entry the user adds.
			/// </summary>
			UserSelection = Unknown
		}
	}
}
