/*
 * Shows the lessons that can be booked for the current content object and lets the user book one
 * through a web service. OnCreate reads the party type and section from the intent and takes the
 * content object from Configuration. If no third-party client id is stored, it starts a login
 * screen and resumes in OnActivityResult. LoadData fetches the lessons, fills in missing times of
 * day, sorts them and binds them to the list, with UpdateCellTextview filling each cell. Tapping a
 * row books through one of two service calls chosen by PartyType, and an already-reserved answer
 * offers removal through RemoveReservation.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;
using Android.Util;
using System.Collections.Generic;
using System.Linq;

namespace CMSApp
{
    [Activity(Label = "")]
    public class GymLessonSignupActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Read from the intent extra "GymThirdPartyType", which defaults to 0 when absent. It
        /// picks the booking path in listView_ItemClick and is passed to every service call.
        /// </summary>
        GymThirdPartyType PartyType;
        /// <summary>
        /// Taken from Configuration.I.CurrentContentObject when the activity is created. Its
        /// ContentId is the fallback lesson id and is the content id sent with booking and removal
        /// calls.
        /// </summary>
        MobileCMS_DTO.ContentObject ContentObject { get; set; }
        /// <summary>
        /// Resolved from the intent's "SectionId" extra and used only to build the login intent.
        /// </summary>
        MobileCMS_DTO.Objects.AppSection AppSection { get; set; }

        /// <summary>
        /// After the base handling, records a usage-stats message for entering this subsection
        /// under the current SectionId.
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
            Velrivel.Core.PCL.UsageStats.I.AddAppLogMessage(Velrivel.Core.PCL.UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, Velrivel.Core.PCL.UsageStats.SUBSECTION_RESERVATIONCHOOSEDATE);
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must be set before LoadControls and LoadData, because both look up
            // ListView1 and the progress layout in it.
            SetView(Resource.Layout.view_simple_list_view);
            PartyType = (GymThirdPartyType)this.Intent.GetIntExtra("GymThirdPartyType", 0);
            ContentObject = Configuration.I.CurrentContentObject;
            AppSection = Configuration.I.GetAppSection(this.Intent.GetStringExtra("SectionId"));
            // On the login path, LoadControls and LoadData wait until OnActivityResult, so no list
            // is filled before a client id exists.
            if(ShouldLogin())
            {
                Login();
            }
            else
            {
                LoadControls();
                LoadData();
            }
        }

        /// <summary>
        /// Returns true only when the stored int "thirdparty_clientid" is 0 or absent, since 0 is
        /// the default. The result depends on nothing else.
        /// </summary>
        private bool ShouldLogin()
        {
            var thirdPartyType = Configuration.I.GetValue("ThirdPartyLoginType");
            var clientId = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
            return clientId == 0;
        }

        /// <summary>
        /// Builds the lesson login intent for this section and starts it with request code 1
        /// through StartActivityForResult_InOwnView. Its outcome is handled in OnActivityResult.
        /// </summary>
        private void Login()
        {
            Intent intent = AccountIntegrationHelper.GetLoginIntent_ForLesson(Base, AppSection, true);
            ViewGroup viewgroup = new LinearLayout(this.Base);
            viewgroup.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            this.StartActivityForResult_InOwnView(intent, 1);
        }

        /// <summary>
        /// Ignores the request and result codes and checks the stored client id again. If it is
        /// still 0, the login gave no client and the activity closes. Otherwise the list is set up
        /// just as in OnCreate's non-login path.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if(ShouldLogin())
            {
                this.Finish();
            }
            else
            {
                // Sets the list layout again before LoadControls looks up ListView1.
                this.SetView(Resource.Layout.view_simple_list_view);
                LoadControls();
                LoadData();
            }
        }

        /// <summary>
        /// Passed to GenericListAdapter as the cell callback, with the row's model and one of its
        /// text views. It only changes the detail view (CellDetail2 or CellImageOverlayTextView2)
        /// and the arrow view (CellArrow). Other views keep their text.
        /// </summary>
        private void UpdateCellTextview(GymBookLessonInfo obj, int textViewIndex, TextView textView)
        {
            GymBookLessonInfo model = obj;
            // Activity lessons and FysiogeconnectCrebas show the day name, day, month name and
            // 24-hour time, in the current culture. For example, "dddd d MMMM HH:mm" gives "Monday
            // 3 March 18:30" under English. All other cases use the long date pattern, which has
            // no time.
            if (textView.Id == Resource.Id.CellDetail2 || textView.Id == Resource.Id.CellImageOverlayTextView2)
            {
                if(AccountIntegrationHelper.LessonIsActivity())
                {
                    textView.Text = model.LessonDate.ToString("dddd d MMMM HH:mm");
                }
                else if(PartyType == GymThirdPartyType.FysiogeconnectCrebas)
                {
                    textView.Text = model.LessonDate.ToString("dddd d MMMM HH:mm");
                }
                else
                {
                    textView.Text = model.LessonDate.ToLongDateString();
                }
                // A ClubPlanner login appends the lesson description after " - ".
                if (AccountIntegrationHelper.GetLoginType() == LoginType.ClubPlanner)
                {
                    textView.Text += " - " + obj.Description;
                }
                // The status is appended in parentheses only when available positions may be
                // viewed and LesStatus is not null. The enum name is used, except that
                // ClubPlanner_Cancelled is shown with a fixed text.
                if (AccountIntegrationHelper.CanViewLessonAvailablePositions())
                {
                    if (model.LesStatus != null)
                    {
                        string tostring = model.LesStatus.ToString();
                        if (model.LesStatus == GymLesStatus.ClubPlanner_Cancelled)
                        {
                            tostring = "Geannuleerd";
                        }
                        textView.Text += " (" + tostring + ")";
                    }
                }
            }
            // A passed reservation shows the cannot-sign-up text. Otherwise the cell shows the
            // free slot count if there is one (FreeSlots 4 gives "4"), else the status name, else
            // "-".
            if (textView.Id == Resource.Id.CellArrow)
            {
                if (model.LesStatus == GymLesStatus.Reservation_Passed)
                {
                    textView.Text = GetString(Resource.String.lesson_places_info_cannotsignup);
                }
                else
                {
                    if (model.FreeSlots != null)
                    {
                        textView.Text = string.Empty + model.FreeSlots;
                    }
                    else if (model.LesStatus != null)
                    {
                        textView.Text = model.LesStatus.Value.ToString();
                    }
                    else
                    {
                        textView.Text = "-";
                    }
                }
            }
        }

        /// <summary>
        /// Each call adds one more ItemClick subscription to the list in the current layout.
        /// OnCreate and OnActivityResult each call it right after setting the layout.
        /// </summary>
        public void LoadControls()
        {
            var list = FindViewById<ListView>(Resource.Id.ListView1);
            list.ItemClick += listView_ItemClick;
        }

        /// <summary>
        /// Returns the content object's own ContentId when lessons are activities or when no
        /// contrib connection exists for it. Otherwise it returns the connection's ContribId.
        /// LoadData and the non-PXL removal both use this id.
        /// </summary>
        public int GetLessonID()
        {
            var contribConnection = AccountIntegrationHelper.GetContribConnectionForLesson(ContentObject);
            if(AccountIntegrationHelper.LessonIsActivity() ||  contribConnection == null)
            {
                return ContentObject.ContentId;
            }
            else
            {
                return contribConnection.ContribId;
            }
        }

        public void LoadData()
        {
            var webservice = Helper.GetWebService();
            var lessonId = this.GetLessonID();
            // The password is a hash of the AppId followed by the lesson id, so AppId 12 and
            // lesson 345 hash "12345". The booking calls use the reverse order, client id first.
            var Password = Helper.PasswordHash(Configuration.I.AppConfig.AppId.ToString() + lessonId.ToString());
            int contribId = 0;
            // Without a selected branch, the contrib id sent is 0.
            if (Configuration.I.SelectedBranch != null)
            {
                contribId = Configuration.I.SelectedBranch.ContribId;
            }
            // The handler is attached before the async call starts, so the completion cannot be
            // missed. It first drops the result when ShouldContinue says the screen should no
            // longer react.
            webservice.GetBookableLessonsCompleted += (sender, args) =>
            {
                if (!ShouldContinue())
                {
                    return;
                }
                // On a service error, a not-found/try-later toast is shown and the progress layout
                // is hidden. The list is left without an adapter.
                if(args.Error != null)
                {
                    Toast.MakeText(Base, GetString(Resource.String.lesson_places_info_notfound) + ": " + GetString(Resource.String.lesson_places_info_trylater), ToastLength.Short).Show();
                    RunOnUiThread(() => {
                        FindViewById(Resource.Id.progress_layout).Visibility = ViewStates.Gone;
                    });
                    return;
                }
                ListView list1 = this.FindViewById<ListView>(Resource.Id.ListView1);
                List<GymBookLessonInfo> Results = new List<GymBookLessonInfo>(args.Result);
                // When a lesson's LessonDate is exactly midnight, its time is taken from
                // Utils.DetermineDateTime on LessonDateString and the date part is kept. For
                // example, midnight plus a derived 19:15 gives the same day at 19:15:00. Lessons
                // that already have a time of day keep it.
                foreach(var res in Results)
                {
                    var tempTime = Utils.DetermineDateTime(res.LessonDateString, res.LessonDate);
                    if(res.LessonDate.TimeOfDay == default(TimeSpan))
                    {
                        res.LessonDate = new DateTime(res.LessonDate.Year, res.LessonDate.Month, res.LessonDate.Day, tempTime.Hour, tempTime.Minute, tempTime.Second);
                    }
                }
                // Sorts in ascending order after the times are filled in, so lessons on the same
                // day are ordered by their completed time.
                Results = Results.OrderBy(v => v.LessonDate).ToList();
                this.RunOnUiThread(() => {
                    // Both layouts use the same cell callback. The detail layout is used only when
                    // available positions may be viewed.
                    if (AccountIntegrationHelper.CanViewLessonAvailablePositions())
                    {
                        list1.Adapter = new GenericListAdapter<GymBookLessonInfo>(BaseAsActivity, Results, UpdateCellTextview, Resource.Layout.view_celldetailview2);
                    }
                    else
                    {
                        list1.Adapter = new GenericListAdapter<GymBookLessonInfo>(BaseAsActivity, Results, UpdateCellTextview, Resource.Layout.view_celldarkaligned);
                    }
                    // An empty result still binds an empty adapter and also shows a no-planning
                    // toast. The progress layout is hidden in both cases.
                    if(Results.Count == 0)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.lessondialog_none_planning), ToastLength.Short).Show();
                    }
                    this.FindViewById(Resource.Id.progress_layout).Visibility = ViewStates.Gone;
                });
            };
            // The same stored client id is sent as the participation id. The trailing null is the
            // call's user state.
            int participationid = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
            webservice.GetBookableLessonsAsync(Password, Configuration.I.AppConfig.AppId, contribId, lessonId, PartyType, participationid, null);
        }

        /// <summary>
        /// Takes the tapped lesson from the adapter at the clicked position. Ingenium,
        /// FysiogeconnectCrebas, ClubPlaner and ClubPlanerPXL book with the lesson date, and every
        /// other party type books without it.
        /// </summary>
        private void listView_ItemClick(object s, AdapterView.ItemClickEventArgs e)
        {
            ListView list = this.FindViewById<ListView>(Resource.Id.ListView1);
            GymBookLessonInfo Lesson = (list.Adapter as GenericListAdapter<GymBookLessonInfo>).GetItemAtPosition(e.Position);

            if (PartyType == GymThirdPartyType.Ingenium || PartyType == GymThirdPartyType.FysiogeconnectCrebas || PartyType == GymThirdPartyType.ClubPlaner || PartyType == GymThirdPartyType.ClubPlanerPXL)
            {
                SignupForLessonWithDate(Lesson);
            }
            else
            {
                SignupForLesson(Lesson);
            }
        }

        /// <summary>
        /// Closes the activity after a booking, or after a removal that the user confirmed.
        /// </summary>
        private void AtDoneRegistring(GymBookLessonInfo Lesson)
        {
            Finish();
        }

        /// <summary>
        /// Books the lesson by its Id together with its LessonDate, then maps the reservation
        /// status to a toast. The activity closes afterwards unless the status was AlreadyReserved.
        /// </summary>
        public void SignupForLessonWithDate(GymBookLessonInfo Lesson)
        {
            int Id = Lesson.Id;
            var thirdPartyType = Configuration.I.GetValue("ThirdPartyLoginType");
            var clientId = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
            MobileCMSWebservice webservice = Helper.GetWebService();
            webservice.MakeBookingThirdPartyWithDateCompleted += (sender, args) =>
            {
                if (!ShouldContinue())
                {
                    return;
                }
                // Cleared only for AlreadyReserved, so the screen stays open while the removal
                // question is shown.
                bool doneRegistring = true;
                if (args.Error != null)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_error), ToastLength.Short).Show();
                    // A service error shows a toast and returns before closing, so the list stays
                    // open for another try.
                    return;
                }
                RunOnUiThread(() =>
                {
                    if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_Ok)
                    {
                        string dateString = string.Empty;
                        // A default ReservationDate means the service sent no date, so the
                        // lesson's own date is derived and shown instead. "ddd dd-MM-yyyy" gives
                        // an abbreviated day name followed by a day-month-year date.
                        if (args.Result.ReservationDate == default(DateTime))
                        {
                            dateString = Utils.DetermineDateTime(Lesson.LessonDateString, Lesson.LessonDate).ToString("ddd dd-MM-yyyy");
                        }
                        else
                        {
                            dateString = args.Result.ReservationDate.ToString("ddd dd-MM-yyyy");
                        }
                        Toast.MakeText(Base, GetString(Resource.String.lesson_done_registring) + " " + dateString, ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_AlreadyReserved)
                    {
                        doneRegistring = false;
                        // Choosing yes removes the existing reservation and closes the activity.
                        // Choosing no only closes the dialog, and the list stays open.
                        AlertDialog.Builder alert = new AlertDialog.Builder(Base);
                        alert.SetMessage(GetString(Resource.String.lesson_question_delete_reservation));
                        alert.SetTitle(GetString(Resource.String.lesson_confirm));
                        alert.SetIcon(global::Android.Resource.Drawable.IcDialogInfo);
                        alert.SetPositiveButton(GetString(Resource.String.yes), delegate (object snd, DialogClickEventArgs eve)
                        {
                            RemoveReservation(Lesson);
                            AtDoneRegistring(Lesson);

                        });
                        alert.SetNegativeButton(GetString(Resource.String.no), delegate (object snd, DialogClickEventArgs eve)
                        {
                        });
                        Android.App.AlertDialog dialog = alert.Create();
                        DialogHelper.StyleAndShowDialog(dialog);
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_AlreadyRegistred)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_already), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_LessonIsDone)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_lessondone), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_NotPossibleToday)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_nottoday), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_Full)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_lessonfull), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_NotPossible)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_notpossible), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_NotMember)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_notmember), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_MedicalCheckRequired)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_medicalcheckrequired), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_ObsoleteClub)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_obsoleteclub), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_UnknownError)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_unknown), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_LimitReached)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_limitreached), ToastLength.Short).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_OnWaitinglist)
                    {
                        string dateString = string.Empty;
                        if (args.Result.ReservationDate == default(DateTime))
                        {
                            dateString = Utils.DetermineDateTime(Lesson.LessonDateString, Lesson.LessonDate).ToString("ddd dd-MM-yyyy");
                        }
                        else
                        {
                            dateString = args.Result.ReservationDate.ToString("ddd dd-MM-yyyy");
                        }
                        // When the service gives no waiting-list position, -1 is shown. The date
                        // fills the first placeholder of the resource string and the position
                        // fills the second.
                        var position = -1;
                        if (args.Result.WaitinglistPosition != null)
                        {
                            position = args.Result.WaitinglistPosition.Value;
                        }
                        string text = string.Format(GetString(Resource.String.reservation_waitinglist), dateString, string.Empty + position);
                        Toast.MakeText(Base, text, ToastLength.Long).Show();
                    }
                    else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_YouCantJoinTwoWaitinglists)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.reservation_youcantjointwowaitinglists), ToastLength.Short).Show();
                    }
                    else
                    {
                        // Any status not listed above shows a fixed text followed by the service's
                        // ReservationMessage.
                        Toast.MakeText(Base, "Fout bij aanmelden, foutcode: " + args.Result.ReservationMessage, ToastLength.Short).Show();
                    }
                });
                if(doneRegistring)
                {
                    AtDoneRegistring(Lesson);
                }
            };
            // The client id comes before the AppId here, so client 77 and app 12 hash "7712".
            string Password = Helper.PasswordHash(clientId.ToString() + Configuration.I.AppConfig.AppId.ToString());
            int contribId = 0;
            if (Configuration.I.SelectedBranch != null)
            {
                contribId = Configuration.I.SelectedBranch.ContribId;
            }
            // ContentObject.ContentId is sent rather than GetLessonID, followed by the lesson's
            // Id, its LessonDate and 1.
            webservice.MakeBookingThirdPartyWithDateAsync(Password, Configuration.I.AppConfig.AppId, contribId, ContentObject.ContentId, PartyType, clientId, Id, Lesson.LessonDate, 1);
        }

        /// <summary>
        /// Books the lesson by Id without a date and passes the result through both ShouldContinue
        /// checks. The status is then matched with separate if statements rather than an else
        /// chain. Statuses not matched here, such as a waiting-list place or a reached limit, show
        /// no toast and the activity just closes.
        /// </summary>
        public void SignupForLesson(GymBookLessonInfo Lesson)
        {
            var thirdPartyType = Configuration.I.GetValue("ThirdPartyLoginType");
            var clientId = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
            MobileCMSWebservice webservice = Helper.GetWebService();
            webservice.MakeBookingThirdPartyCompleted += (sender, args) =>
            {
                if (!ShouldContinue())
                {
                    return;
                }
                if (!ShouldContinue(args, true))
                {
                    return;
                }
                bool doneRegistring = true;
                if (args.Error != null)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_error), ToastLength.Short).Show();
                    return;
                }
                // A non-Ok status that has a message shows only that message and returns without
                // closing. A non-Ok status with an empty message falls through to the checks
                // below.
                if (args.Result.ReservationStatus != GymLessonReservationStatusCode.Reservation_Ok && !string.IsNullOrEmpty(args.Result.ReservationMessage))
                {
                    Toast.MakeText(Base, args.Result.ReservationMessage, ToastLength.Short).Show();
                    return;
                }
                else if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_Ok)
                {
                    string dateString = string.Empty;
                    if (args.Result.ReservationDate == default(DateTime))
                    {
                        dateString = Utils.DetermineDateTime(Lesson.LessonDateString, Lesson.LessonDate).ToString("ddd dd-MM-yyyy");
                    }
                    else
                    {
                        dateString = args.Result.ReservationDate.ToString("ddd dd-MM-yyyy");
                    }
                    Toast.MakeText(Base, GetString(Resource.String.lesson_done_registring) + " " + dateString, ToastLength.Short).Show();
                }
                // A status holds one value, so at most one of the following checks matches.
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_AlreadyReserved)
                {
                    doneRegistring = false;
                    AlertDialog.Builder alert = new AlertDialog.Builder(Base);
                    alert.SetMessage(GetString(Resource.String.lesson_question_delete_reservation));
                    alert.SetTitle(GetString(Resource.String.lesson_confirm));
                    alert.SetIcon(global::Android.Resource.Drawable.IcDialogInfo);
                    alert.SetPositiveButton(GetString(Resource.String.yes), delegate (object snd, DialogClickEventArgs eve)
                    {
                        RemoveReservation(Lesson);
                        AtDoneRegistring(Lesson);

                    });
                    alert.SetNegativeButton(GetString(Resource.String.no), delegate (object snd, DialogClickEventArgs eve)
                    {
                    });
                    Android.App.AlertDialog dialog = alert.Create();
                    DialogHelper.StyleAndShowDialog(dialog);
                }
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_AlreadyRegistred)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_already), ToastLength.Short).Show();
                }
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_LessonIsDone)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_lessondone), ToastLength.Short).Show();
                }
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_NotPossibleToday)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_nottoday), ToastLength.Short).Show();
                }
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_Full)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_lessonfull), ToastLength.Short).Show();
                }
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_NotPossible)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_notpossible), ToastLength.Short).Show();
                }
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_NotMember)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_notmember), ToastLength.Short).Show();
                }
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_MedicalCheckRequired)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_medicalcheckrequired), ToastLength.Short).Show();
                }
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_ObsoleteClub)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_obsoleteclub), ToastLength.Short).Show();
                }
                if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_UnknownError)
                {
                    Toast.MakeText(Base, GetString(Resource.String.reservation_unknown), ToastLength.Short).Show();
                }
                if (doneRegistring)
                {
                    AtDoneRegistring(Lesson);
                }
            };
            string Password = Helper.PasswordHash(clientId.ToString() + Configuration.I.AppConfig.AppId.ToString());
            int contribId = 0;
            if (Configuration.I.SelectedBranch != null)
            {
                contribId = Configuration.I.SelectedBranch.ContribId;
            }
            // Sends Lesson.Id with an empty string and 1 instead of a date.
            webservice.MakeBookingThirdPartyAsync(Password, Configuration.I.AppConfig.AppId, contribId, ContentObject.ContentId, PartyType, clientId, Lesson.Id, string.Empty, 1);
        }

        /// <summary>
        /// For ClubPlanerPXL, removal goes through
        /// GymLessonSignupOverviewActivity.RemoveReservation. It passes the contrib id from the
        /// lesson's connection (or ContentId when there is none) and the derived lesson date. Other
        /// party types call RemoveBookingThirdPartyAsync themselves.
        /// </summary>
        public void RemoveReservation(GymBookLessonInfo Lesson)
        {
            if(PartyType == GymThirdPartyType.ClubPlanerPXL)
            {
                GymLessonSignupOverviewActivity.RemoveReservation(this.Base, PartyType, ContentObject.ContentId, AccountIntegrationHelper.GetContribConnectionForLesson(ContentObject)?.ContribId ?? ContentObject.ContentId, Utils.DetermineDateTime(Lesson.LessonDateString, Lesson.LessonDate), null);
            }
            else
            {
                MobileCMSWebservice webservice = Helper.GetWebService();
                webservice.RemoveBookingThirdPartyCompleted += (sender, args) =>
                {
                    if (!ShouldContinue())
                    {
                        return;
                    }
                    if (args.Error != null)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.remove_error), ToastLength.Short).Show();
                        return;
                    }
                    // Both Ok and NotPossible show the removal-done toast. Other statuses show
                    // nothing.
                    if (args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_Ok || args.Result.ReservationStatus == GymLessonReservationStatusCode.Reservation_NotPossible)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.deletereservation_ready), ToastLength.Long).Show();
                    }
                };
                var clientId = UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
                // Uses the same password scheme as booking: the client id followed by the AppId.
                string Password = Helper.PasswordHash(clientId.ToString() + Configuration.I.AppConfig.AppId.ToString());
                int contribId = 0;
                if (Configuration.I.SelectedBranch != null)
                {
                    contribId = Configuration.I.SelectedBranch.ContribId;
                }
                // The lesson id here comes from GetLessonID, and ContentObject.Val1 is passed as
                // the last argument.
                webservice.RemoveBookingThirdPartyAsync(Password, Configuration.I.AppConfig.AppId, contribId, ContentObject.ContentId, PartyType, clientId, GetLessonID(), ContentObject.Val1);
            }
        }
    }
}
