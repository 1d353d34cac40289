/*
 * Shows the messages of one chat room channel and lets a user with a stored social login post to
 * it. While the screen is in the foreground a Java timer polls the server every 15 seconds;
 * LoadData replaces the shared listItems, which the list adapter reads directly, and redraws the
 * list. UploadChatItem builds a message from the stored social profile, shows it at once as a
 * local echo and sends it asynchronously. The echo is kept across reloads until a matching server
 * item arrives or a 10-second timeout passes; either one re-enables the send button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.Core.Droid;
using Velrivel.Core.PCL;
using Java.Util;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using System.Threading;
using CMSApp;
using PCL = Velrivel.Core.PCL;
using MobileCMSWebservice = Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
    /// <summary>
    /// Displays the content of a chat room channel
    /// </summary>
    [ Activity(Label = "ChatBoxActivity") ] 
    public class ChatBoxActivity : BaseVelrivelActivity
    {
        public ChatBoxActivity()
        {
        }

		/// <summary>
		/// Resolved from the "SectionId" extra; its Id is stamped on every uploaded message.
		/// </summary>
		AppSection section;

		/// <summary>
		/// Both timer and refreshTask are null whenever polling is stopped, and StartUpdateTimer
		/// and StopUpdateTimer test only timer for that.
		/// </summary>
		Java.Util.Timer timer;
		RefreshTask refreshTask;
		/// <summary>
		/// Set when a load starts and cleared at the end of its UI-thread callback, so timer ticks
		/// skip while a load is in flight.
		/// </summary>
		bool busyLoadingData = false;

		/// <summary>
		/// Runs on the timer's background thread, and each tick passes forceUpdate true, so the
		/// 60-second throttle in LoadData never applies to it.
		/// </summary>
		class RefreshTask : TimerTask {
			public ChatBoxActivity source;
			
			public RefreshTask(ChatBoxActivity source) {
				this.source = source;
			}

			public override void Run() {
				if (!source.busyLoadingData) {
					source.LoadData (true, true, false);
                }
			}
		}

        /// <summary>
        /// CategoryId of channel
        /// </summary>
		int CategoryContribId = -1;

        /// <summary>
        /// Name of channel
        /// </summary>
		string CategoryName = string.Empty;

        /// <summary>
        /// Items of current list. All listview updates should be made on these items.
        /// </summary>
		List<ContentObject> listItems = new List<ContentObject>();

		/// <summary>
		/// MinValue makes the first non-forced load pass the throttle.
		/// </summary>
		DateTime lastUpdate = DateTime.MinValue;

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(savedInstanceState: bundle);

			Window.SetSoftInputMode (Android.Views.SoftInput.StateAlwaysHidden);
            

			SetView (Resource.Layout.activity_chat_box);

			section = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));
			// Defaults to -1 when the extra is missing; it becomes the contrib connection of sent
			// messages.
			CategoryContribId = Intent.GetIntExtra ("CategoryContribId", -1);
			CategoryName = Intent.GetStringExtra ("CategoryName");

			// An empty name is passed to the webservice call as null rather than "".
			if (string.IsNullOrEmpty (CategoryName)) {
				CategoryName = null;
			}


			// The adapter is created in LoadControls before the timer starts, so the cast in
			// RefreshItems on the first tick finds an adapter.
			LoadControls ();
			StartUpdateTimer ();
        }

		public override void OnPause ()
		{
			base.OnPause ();
			// Polling stops in the background. Because OnResume also runs after OnCreate, the null
			// guard in StartUpdateTimer keeps a second timer from being created.
			StopUpdateTimer ();
		}

		public override void OnResume ()
		{
			base.OnResume ();
			StartUpdateTimer ();
		}

        void StartUpdateTimer()
        {
			if (timer != null) {
				return;
			}

			timer = new Java.Util.Timer ();
			refreshTask = new RefreshTask (this);

			// Used as both the first delay and the period, so the first tick comes 15 s after
			// start.
			int interval = 15000;

			timer.Schedule (refreshTask, interval, interval);
        }

        void StopUpdateTimer()
        {
			if (timer == null) {
				return;
			}

			// A cancelled java.util.Timer cannot be scheduled again, so both fields are nulled and
			// the next start builds new ones.
			timer.Cancel ();
			refreshTask.Cancel ();

			timer = null;
			refreshTask = null;
        }

        /// <summary>
        /// Loads the UI
        /// </summary>
		public void LoadControls ()
        {
			// Chat not available if user is not registered
            View MessagePanel = FindViewById<View>(Resource.Id.ChatMessagePost_LinearLayout);

            // Without a stored login the panel's visibility is left as the layout sets it, and it
            // is shown when the OnSocialLoginAuthencated event fires.
            if (Account.HasSocialLoginStored(Base))
            {
                MessagePanel.Visibility = ViewStates.Visible;
            }
            else
            {
                Account.OnSocialLoginAuthencated += delegate
                {
                    MessagePanel.Visibility = ViewStates.Visible;
                };
            }
			// Set adapter
			ListView listView = FindViewById<ListView> (Resource.Id.listView);

			// The adapter receives listItems itself, so later changes to that list appear after
			// NotifyDataSetChanged.
			if (listView.Adapter == null) {
				listView.Adapter = new ChatBoxListAdapter (BaseAsActivity, listItems);
			}

			// Reload list
			LoadData (forceUpdate: true, autoLoad: true, clearData: false);

			// Setup field
			EditText editTextField = FindViewById<EditText> (Resource.Id.editTextField);
			EditTextStyles.StyleEditText (editTextField, EditTextStyles.EditTextParams.None);

			// Watch for send click
			Button sendButton = FindViewById<Button> (Resource.Id.buttonSend);
			sendButton.Click += delegate {
				// Replacing spaces with dots does not shorten the text, so only an empty field
				// returns here; "  " becomes ".." and is sent.
				if (editTextField.Text.Replace(' ', '.') == String.Empty) {
					return;
				}

				// Copies the text before the field is cleared below; the worker thread uses this
				// copy.
				string textToUpload = editTextField.Text.Substring(0);
				// The upload runs on the thread pool. The text is URI-escaped first, so "hi there"
				// is sent as "hi%20there".
				ThreadPool.QueueUserWorkItem (new WaitCallback (delegate(object state) {
                    DisableSendButton();
					UploadChatItem (System.Uri.EscapeDataString(textToUpload));
				}));

				// Clear text field to give user a feed back
				editTextField.Text = string.Empty;

				// Collapse keyboard
				(Base.GetSystemService (Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager).HideSoftInputFromWindow (editTextField.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
			};
		}

        /// <summary>
        /// Returns the index of the lowest changed item.
        /// </summary>
        /// <returns>The last changed index.</returns>
        int GetLastChangedIndex()
        {
            // Returns the index of the first listItems entry whose ContentId is not found in
            // adapter.items, or -1 if every one is found. For listItems ids 4, 5, 9 and adapter
            // ids 4, 5, the result is 2.
            ListView listView = FindViewById<ListView>(Resource.Id.listView);
            ChatBoxListAdapter adapter = (ChatBoxListAdapter) listView.Adapter;

            int lastChangedIndex = -1;
            for (int i = 0; i < listItems.Count; i++)
            {
                bool found = false;
                 for (int j = 0; j < adapter.items.Count; j++)
                 {
                     if (listItems[i].ContentId == adapter.items[j].ContentId)
                     {
                         found = true;
                         break;
                     }

                 }

                 if (!found)
                 {
                     lastChangedIndex = i;
                     break;
                 }

            }


            return lastChangedIndex;
        }

        /// <summary>
        /// Loads the data and updates UI.
        /// </summary>
		public void LoadData (bool forceUpdate, bool autoLoad, bool clearData) {
			// Only a non-forced call made within 60 s of the last load start is skipped.
			if ((DateTime.UtcNow - lastUpdate).TotalSeconds < 60 && !forceUpdate) {
				return;
			}

			busyLoadingData = true;
			lastUpdate = DateTime.UtcNow;

			System.Console.WriteLine ("Chatbox: Loading data...");

			// The result is handled on the UI thread because listItems is shared with the adapter.
			PCL.WS.Call (delegate(System.Collections.IList obj) {
				RunOnUiThread( delegate {
					List<ContentObject> nextPage = (List<ContentObject>)obj;
					// The list is cleared and refilled with the server page; a local echo that has
					// not been confirmed yet is added back below.
					nextPage = nextPage.OrderBy(it => it.PublishDate).ToList();
					// The server page is ordered by PublishDate, oldest first, so the newest
					// message is last.
					listItems.Clear();
					listItems.AddRange(nextPage.OrderBy(it => it.PublishDate).ToList());

                    if (UnconfirmedSendItem == null)
                    {
                        RefreshItems();
                    }
                    else
                    {
                        // While a sent message is still unconfirmed, the local echo is kept in the
                        // list until the server copy shows up, so it stays on screen.
                        if (ContainsItem(UnconfirmedSendItem))
                        {
                            // The server copy has arrived, so the echo is dropped and sending is
                            // allowed again.
                            RefreshItems();
                            UnconfirmedSendItem = null;
                            EnableSendButton();
                        }
                        else
                        {
                            // The echo is appended after the server items, at the bottom of the
                            // list.
                            listItems.Add(UnconfirmedSendItem);
                            RefreshItems();
                        }
                    }
					

					System.Console.WriteLine ("Chatbox: Data loaded");
					busyLoadingData = false;
				});
			}, PCL.WebserviceMethod.GetContentItems, Section, CategoryName, MobileCMS_DTO.ContentType.ChatMessage );
		}

        void DisableSendButton()
        {
            Button SendButton = FindViewById<Button>(Resource.Id.buttonSend);
            // The button is looked up on the calling thread, which may be a pool thread; only the
            // Enabled change is posted to the UI thread.
            RunOnUiThread(delegate {
                SendButton.Enabled = false;
            });
        }

        void EnableSendButton()
        {
            Button SendButton = FindViewById<Button>(Resource.Id.buttonSend);
            RunOnUiThread(delegate {
                SendButton.Enabled = true;
            });
        }

		/// <summary>
		/// Matches on sender fields Val1 to Val4 and Title rather than ContentId. It searches from
		/// the end, where the newest items are.
		/// </summary>
		bool ContainsItem(ContentObject obj) {
			for (int i = listItems.Count-1; i >= 0; i--) {
				ContentObject newItem = listItems[i];
				if (newItem.Val1 == obj.Val1
					&& newItem.Val2 == obj.Val2
					&& newItem.Val3 == obj.Val3
					&& newItem.Val4 == obj.Val4
					&& newItem.Title == obj.Title) {
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// Refreshs the items of list.
        /// </summary>
		void RefreshItems() {
			ListView listView = FindViewById<ListView> (Resource.Id.listView);
			RunOnUiThread (delegate {
				((ChatBoxListAdapter) listView.Adapter).NotifyDataSetChanged ();

                // Scrolls only when the user is near the bottom but not at it. With 20 items, a
                // last visible position of 17 or 18 scrolls, 16 does not, and 19 is already at the
                // end.
                if (listView.LastVisiblePosition != listView.Adapter.Count - 1)
                {
                    if (listView.LastVisiblePosition >= listView.Adapter.Count - 3)
                    {
                        // A distance of int.MaxValue scrolls to the bottom over 500 ms.
                        listView.SmoothScrollBy(int.MaxValue, 500);
                    }
                }
			});
		}

        ContentObject UnconfirmedSendItem = null;

		/// <summary>
		/// Milliseconds the send button stays disabled while waiting for the server copy.
		/// </summary>
		int sendTimeout = 10000;

        /// <summary>
        /// Sends a chat object to the webservice
        /// </summary>
        /// <param name="text">Message to upload</param>
		public void UploadChatItem (string text) {
			// Profile values come from preferences under the current_social_* keys; a missing
			// string defaults to empty and a missing type to -1.
			string name =  UserDataHelper.Prefs_GetString("current_social_name", string.Empty);
			string username = UserDataHelper.Prefs_GetString("current_social_user", string.Empty);

			string memberUrl =  UserDataHelper.Prefs_GetString("current_social_link", string.Empty);
			MobileCMSWebservice.AccountType memberAccountType = ( MobileCMSWebservice.AccountType) UserDataHelper.Prefs_GetInt("current_social_type", -1);
			string memberIdentifier =  UserDataHelper.Prefs_GetString("current_social_id", string.Empty);
			string memberLocation = UserDataHelper.Prefs_GetString("current_social_location", string.Empty);
			string profileImageUrl = UserDataHelper.Prefs_GetString("current_social_picture", string.Empty);

			// If using facebook, use the graph api picture url as the user image
			if (memberAccountType == MobileCMSWebservice.AccountType.Facebook) {
				if (string.IsNullOrEmpty(memberIdentifier)) {
					profileImageUrl = string.Empty;
					
				} else {
					// For Facebook the picture URL is built from the member identifier and
					// replaces the stored picture.
					profileImageUrl = "http://graph.facebook.com/" + memberIdentifier + "/picture?type=large";
				}
			}
            
			ContentObject message = new ContentObject (text, string.Empty, string.Empty);
			message.Val1 = name;
			message.Val2 = username;
			message.Val3 = memberIdentifier;
			message.Val4 = memberAccountType.ToString ();
			message.Val5 = memberUrl;
			message.Val6 = memberLocation;
			message.Val7 = profileImageUrl;
			message.PublishDate = System.DateTime.Now;

            // Set before the list update and the send, so any reload that runs before confirmation
            // re-adds the echo.
            UnconfirmedSendItem = message;

			// Update list with new data before sending it to webserivce

			#region updatelistview
			ListView listView = FindViewById<ListView> (Resource.Id.listView);
			RunOnUiThread (delegate {
				if (!listItems.Contains (message)) {
					listItems.Add (message);
				}
				((ChatBoxListAdapter) listView.Adapter).NotifyDataSetChanged ();

				// Selects the second-to-last row, then smooth-scrolls to the end so the new
				// message is visible.
				listView.SetSelection (listItems.Count - 2);
				listView.SmoothScrollBy(int.MaxValue, 500);
			});
			#endregion

			message.SectionId = section.Id;
            // Links the message to this channel through CategoryContribId.
            message.ContribConnections.Add(new ContribConnection((int)CategoryContribId, MobileCMS_DTO.ContentType.ChatMessage));

            var contentItem = new Velrivel.CMSApi.MobileCMSWebservice.Content();
            contentItem.ContentType = 220;
			contentItem.ContentStatus = 100;
            contentItem.SectionId = section.Id;
            contentItem.ContentObject = MobileCMS_DTO.Helpers.ObjectSerializer.SerializeObject<ContentObject>(message);

			MobileCMSWebservice.MobileCMSWebservice webservice = Helper.GetWebService ();
			// A fresh webservice instance gets its own handler. On success it forces a reload, and
			// that reload is where the echo is confirmed.
			webservice.AddContentItemCompleted += delegate(object sender, MobileCMSWebservice.AddContentItemCompletedEventArgs args) {
				if (args != null && args.Error != null) {
					Toast.MakeText (Base, GetString (Resource.String.ErrorA_SendingMessage), ToastLength.Short).Show ();
				} else {
                    LoadData(forceUpdate: true, autoLoad: false, clearData: false);
				}
			};

			// The hash input is name, escaped text and AppId joined: name "Ann", text "hi%20there"
			// and AppId 7 give "Annhi%20there7".
			string pass = Helper.PasswordHash (name + text + Configuration.I.AppConfig.AppId.ToString());
			webservice.AddContentItemAsync (pass, Configuration.I.AppConfig.AppId, name, contentItem);

			// Timeout thread
			ThreadPool.QueueUserWorkItem (new WaitCallback (delegate(object state) {
				// If the same message is still unconfirmed after the timeout, it is dropped and
				// sending is re-enabled; the next reload then leaves the echo out.
				Thread.Sleep (sendTimeout);
				if (UnconfirmedSendItem == message) {
                    UnconfirmedSendItem = null;
                    EnableSendButton();
				}
			}));
		}

        /// <summary>
        /// Clear ImageObject pool on destory.
        /// </summary>
		public override void OnDestroy ()
		{
			base.OnDestroy ();

            ListView listView = FindViewById<ListView>(Resource.Id.listView);
            // Image objects are released only when an adapter was set.
            if (listView.Adapter != null)
            {
                ImageObjects.I.DestroyAllItems((Android.Widget.BaseAdapter)listView.Adapter);
            }
		}
    }
}
