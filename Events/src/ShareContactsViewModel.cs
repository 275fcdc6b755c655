/*
 * Builds the contact-sharing screen for the logged-in user: profile name, company, position and
 * picture, plus a list of contact rows to pick from. Start fills the list with email and phone
 * rows from the profile, each merged with the saved record of that type, then appends the user's
 * saved extra entries. Every row is subscribed to OnItemPropertyChanged, which drops rows left
 * empty, refreshes the send command and saves all records whenever a row is not being edited.
 * SendContacts saves, runs PrepareToGoNext, then navigates with the checked rows and the trimmed
 * comment.
 */
using Events.DAL;
using Events.DataBindings;
using Events.Domain.Entities;
using Events.Services.Login;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Events
{
	public sealed class ShareContactsViewModel : LoginRequiredViewModel
	{
		private readonly IConferenceManager _conferenceManager;
		private readonly IUserContactInfoAccessor _userContactInfoAcessor;
		private MvxCommand _addContactCommand;
		private MvxCommand _sendContactsCommand;
		private string _comment;
		private string _fullName;
		private string _company;
		private string _position;
		private string _image;
		private readonly string _conferenceColorHex;

		public ShareContactsViewModel(
			IConferenceManager conferenceManager, 
			ILoginService loginService,
			IUserContactInfoAccessor userContactInfoAcessor
		) : base (loginService)
		{
			_conferenceManager = conferenceManager;
			// Read once here; every row this model creates gets this colour.
			_conferenceColorHex = _conferenceManager.CurrentConference.Settings.ConferenceColor;
			_userContactInfoAcessor = userContactInfoAcessor;
		}

		public bool ShouldHideKeyboardOnLeave;
		private readonly IObservableCollection<MyContactListItem> _myContacts = 
			new SimpleObservableCollection<MyContactListItem>();

		public override void Start()
		{
			base.Start();

			Title = Strings.ShareContacts_Title;
			if (IsLoggedIn)
			{
				var user = CurrentUserInfo;
				FullName = String.Format ("{0} {1}", user.FirstName, user.LastName);
				Company = user.Company;
				Position = user.Position;
				ImageUrl = user.ThumbnailUrl;

				var savedInfo = _userContactInfoAcessor.GetContactInfo (user.Id);
				if (!string.IsNullOrEmpty(user.Email))
				{
					// The email row goes in before the phone row, and the profile value replaces
					// whatever Info the saved record held.
					var item = CreateContactListItemForKnownRecordType (
						            savedInfo, (int)MyContactListItem.ContactKind.Email, user.Email);
					item.PropertyChanged += OnItemPropertyChanged;
					_myContacts.Add (item);
				}
				if (!string.IsNullOrEmpty(user.Phone))
				{
					var item = CreateContactListItemForKnownRecordType (
						            savedInfo, (int)MyContactListItem.ContactKind.Phone, user.Phone);
					item.PropertyChanged += OnItemPropertyChanged;
					_myContacts.Add (item);
				}

				// Type 2 is ContactKind.Unknown, so these are the user's own extra entries, added
				// after the profile rows.
				var xInfos = savedInfo.Where(r => r.Type == 2).ToList();
				foreach (var contactInfo in xInfos)
				{
					var item = new MyContactListItem(contactInfo, _conferenceColorHex);
					item.PropertyChanged += OnItemPropertyChanged;
					_myContacts.Add(item);
				}
			}
		}

		private MyContactListItem CreateContactListItemForKnownRecordType(IList<UserContactInfoRecord> infoRecords, int type, string info)
		{
			// Reusing the first saved record of this type carries its Checked choice over; if none
			// exists, a new record starts checked.
			var persistedRecord = infoRecords.Where (r => r.Type == type)
													.FirstOrDefault ();

			if (persistedRecord == null) 
				persistedRecord = new UserContactInfoRecord 
									{ 
										UserId = CurrentUserInfo.Id, 
										Type = type, 
										Checked = true 
									};
			
			persistedRecord.Info = info;
			var item = new MyContactListItem (persistedRecord, _conferenceColorHex);
			return item;
		}

		public string NextButtonText
		{
			get { return Strings.ShareContacts_NextButton; }
		}

		public string CommentHintText
		{
			get { return Strings.ShareContacts_CommentHint; }
		}

		public string HintText
		{
			get { return Strings.ShareContacts_Hint; }
		}

		public string AddContactButtonText
		{
			get { return Strings.ShareContacts_AddContactButton; }
		}

		protected override int ConferenceId
		{
			get { return _conferenceManager.CurrentConference.Id; }
		}

		public IObservableCollection<MyContactListItem> MyContacts
		{
			get { return _myContacts; }
		}

		public MvxCommand AddContactCommand
		{
			get 
			{
				return _addContactCommand ?? (_addContactCommand = new MvxCommand(() => 
				{
					AddContact();
				}));
			}
		}

		public MvxCommand SendContactsCommand
		{
			get 
			{
				// Enabled only while some row reports Checked; rows report unchecked while editing
				// or new, so OnItemPropertyChanged re-raises this on Checked and removal.
				return _sendContactsCommand ?? (_sendContactsCommand = new MvxCommand(
					() => {SendContacts();}, 
					() => _myContacts.Any(c => c.Checked)));
			}
		}

		public ICommand PrepareToGoNext { get; set; }

		void SaveContactsInfo()
		{
			// Every row's record is saved, checked or not, including rows still being edited.
			_userContactInfoAcessor.SaveContactInfo (CurrentUserInfo.Id, _myContacts.Select (i => i.ContactInfo).ToList ());
		}

		void SendContacts()
		{
			SaveContactsInfo ();

			var command = PrepareToGoNext;
			if (command != null) 
				command.Execute (null);

			ShouldHideKeyboardOnLeave = false;
			// Only rows reporting Checked are sent, so a row mid-edit is left out; the comment is
			// trimmed at both ends here, while its setter trims only the start.
			ShowViewModel<SendContactsViewModel>(new SendContactsViewModel.Arguments(
				_myContacts.Where(c => c.Checked).Select(i => new SendContactsViewModel.Contact(i.Text, i.Kind.ToString())).ToList(),
				Comment == null ? string.Empty : Comment.Trim()
			));
		}

		MyContactListItem EmptyItem()
		{
			// Empty Info with Unknown type makes the row count as new, so it requests editing once
			// a RequestEditCommand is assigned to it.
			var dbItem = new UserContactInfoRecord
			{
				UserId = CurrentUserInfo.Id,
				Type = (int)MyContactListItem.ContactKind.Unknown,
				Info = string.Empty,
				Checked = true
			};
			var item = new MyContactListItem(dbItem, _conferenceColorHex);
			item.PropertyChanged += OnItemPropertyChanged;
			return item;
		}

		public bool CanAddContacts
		{
			// Counts only Unknown rows, so profile email and phone rows never count toward the
			// limit of three.
			get { return _myContacts.Where (c => c.Kind == MyContactListItem.ContactKind.Unknown).Count() < 3; }
		}

		public string Comment
		{
			get {return _comment;}
			set 
			{
				// For example "  hi " is stored as "hi "; anything past 500 characters after the
				// leading trim is dropped.
				var trimmed = value == null ? null :value.TrimStart();
				_comment = trimmed != null && trimmed.Length > KMaxCommentSize ? trimmed.Substring(0, KMaxCommentSize) : trimmed;
				RaisePropertyChanged("Comment");
				RaisePropertyChanged("CommentIsEmpty");
			}
		}
		private const int KMaxCommentSize = 500;

		public bool CommentIsEmpty
		{
			get {return string.IsNullOrEmpty(Comment);}
		}

		void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var item = (MyContactListItem) sender;
			if ("Text".Equals (e.PropertyName))
			{
				// A row whose text is null or empty once editing ends is removed and unsubscribed
				// first, so it no longer triggers saves.
				if (!item.Editing && string.IsNullOrEmpty (item.Text))
				{
					item.PropertyChanged -= OnItemPropertyChanged;
					_myContacts.Remove (item);
					RaisePropertyChanged ("CanAddContacts");
					SendContactsCommand.RaiseCanExecuteChanged ();
				}
			}
			else if ("Checked".Equals(e.PropertyName))
			{
				SendContactsCommand.RaiseCanExecuteChanged ();
			}

			// Changes made during editing are saved when editing ends, because the Editing setter
			// then raises Checked and Text while Editing is already false.
			if (!item.Editing)
				SaveContactsInfo ();
		}

		void AddContact()
		{
			var editingCount = _myContacts.Where (arg => arg.Editing);
			// A row is added unless an editing row still has empty text; for example, with one row
			// being edited whose text is "", pressing add does nothing.
			if (editingCount.Count() == 0 || editingCount.Where (arg => string.IsNullOrEmpty (arg.Text)).Count() == 0)
			{
				_myContacts.Add (EmptyItem());
				RaisePropertyChanged ("CanAddContacts");
			}
		}

		public string FullName
		{
			get { return _fullName; }
			set 
			{
				if (_fullName != value)
				{
					_fullName = value;
					RaisePropertyChanged ("FullName");
				}
			}
		}

		public string Company
		{
			get { return _company; }
			set 
			{
				if (_company != value)
				{
					_company = value;
					RaisePropertyChanged ("Company");
				}
			}
		}

		public string Position
		{
			get { return _position; }
			set 
			{
				if (_position != value)
				{
					_position = value;
					RaisePropertyChanged ("Position");
				}
			}
		}

		public string ImageUrl
		{
			get { return _image; }
			set 
			{
				if (_image != value)
				{
					_image = value;
					RaisePropertyChanged ("ImageUrl");
				}
			}
		}
	}
}
