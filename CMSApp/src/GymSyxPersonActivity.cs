/*
 * Loads one person's overview from a WCF service and fills a screen with their name, photo, date
 * of last lesson, diplomas, per-norm levels and lesson groups. OnCreate sets the layout, shows a
 * loading text and calls LoadData, which subscribes to the service's completed event and then
 * starts the asynchronous request. The completion handler stores the response in the Person,
 * Diplomas and Lessons fields, derives levels with GetLevels and finds the latest score date, then
 * builds all views inside RunOnUiThread. The photo is decoded on the thread pool and posted back
 * to the UI thread. Tapping a lesson opens GymSyxLessonActivity, and the settings action opens a
 * Forms page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MobileCMSServiceReference;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;

namespace CMSApp
{
    [Activity(Label = "GymSyxPersonActivity")]
    public class GymSyxPersonActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Set from the service response and read by the UI code and by the lesson click handlers,
        /// which use its Id.
        /// </summary>
        MobileCMSServiceReference.Person Person;
        /// <summary>
        /// These lists start empty, so the loops below run zero times when the response has no
        /// diplomas or lesson groups. A null list in the response leaves the current list
        /// unchanged.
        /// </summary>
        List<MobileCMSServiceReference.SwimmingDiploma> Diplomas = new List<SwimmingDiploma>();
        List<MobileCMSServiceReference.LessonGroup> Lessons = new List<LessonGroup>();

        /// <summary>
        /// One row of the levels panel: a norm's short name and description, plus the score that
        /// picks a smiley.
        /// </summary>
        class Level {
            public int Score;
            public string CodeName = string.Empty;
            public string Name = string.Empty;
        }

        /// <summary>
        /// Flattens lesson groups into one Level per norm. A group counts only when StillInGroup is
        /// set and true, Amount has a value and AggregateScore is present; other groups add
        /// nothing. Scores are matched to norms by position, and a norm with no score at its index
        /// keeps Score 0. For example, a group with three norms and a Result of two values gives
        /// levels scored Result[0], Result[1] and 0.
        /// </summary>
        List<Level> GetLevels(List<MobileCMSServiceReference.LessonGroup> lessons)
        {
            List<Level> levels = new List<Level>();
            foreach (MobileCMSServiceReference.LessonGroup L in lessons) {
                if (L.StillInGroup.HasValue) {
                    if (L.StillInGroup.Value) {
                        if (L.Amount.HasValue && L.AggregateScore != null) {
                            for (int i = 0; i < L.Norms.Count(); i++) {
                                Level l = new Level();
                                l.CodeName = L.Norms[i].Shortname;
                                l.Name = L.Norms[i].Description;
                                // Guards against both a missing Result array and one shorter than
                                // Norms.
                                if (L.AggregateScore.Result!=null && i < L.AggregateScore.Result.Count()) {
                                    l.Score = L.AggregateScore.Result[i];
                                }
                                levels.Add (l);
                            }
                        }
                    }
                }
            }


            return levels;
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetView(Resource.Layout.gymsyx_personactivity, InitArguments.CustomTitlebar);

            Utils.ShowLoadingText(BaseAsActivity, Resource.String.msg_loading);

            LoadData();
        }

        /// <summary>
        /// Four drawables indexed directly by Level.Score, so score 0 shows the first and 3 the
        /// last.
        /// </summary>
        static int[] Smileys = new int[] {
            Resource.Drawable.gymsyx_smiley1,
            Resource.Drawable.gymsyx_smiley2,
            Resource.Drawable.gymsyx_smiley3,
            Resource.Drawable.gymsyx_smiley4
        };

        void LoadData()
        {
            // The person id comes in as a string extra. It is used for the request, the hash and
            // the settings prefs.
            string personid = Intent.GetStringExtra("SubPersonID");

            var service = Helper.GetWcfService();

            LLVSGetPersonOverviewRequest requestdata = new LLVSGetPersonOverviewRequest();
            Helper.ApplyWcfAppIDAndBranchID(requestdata);

            requestdata.PersonId = personid;
            // The hash input is the person id, then the app id, then the branch id string, joined
            // without separators.
            requestdata.Hash = Helper.PasswordHash(personid + Configuration.I.AppConfig.AppId + Utils.GetBranchIdString());

            // Subscribed before the async call at the end of LoadData, so the completion is not
            // missed.
            service.LLVSGetPersonOverviewCompleted += delegate(object sender, LLVSGetPersonOverviewCompletedEventArgs args)
            {
                // A non-null message means the call failed. It replaces the loading text and is
                // shown as a toast, and the handler returns before touching any field or view.
                string ErrorMsg = Utils.CheckError(Base, args);
                if (ErrorMsg != null)
                {
                    RunOnUiThread(() => { Utils.ChangeLoadingText(BaseAsActivity, ErrorMsg);
                        Toast.MakeText(Base, ErrorMsg, ToastLength.Long).Show();
                    });
                    return;
                }

				Person = args.Result.Data;
                if (args.Result.Diplomas != null) {
                    Diplomas = args.Result.Diplomas.ToList();
                }

                if (args.Result.Lessongroups != null) {
                    Lessons = args.Result.Lessongroups.ToList();
                }

                // Levels come from the whole Lessons list, whether or not this response replaced
                // it.
                List<Level> Levels = GetLevels(Lessons);

                // new DateTime() is DateTime.MinValue and stands for "no score yet". The loop
                // keeps the latest LastScore.Date and skips groups without a LastScore.
                DateTime LastLessonDate = new DateTime();
                foreach (MobileCMSServiceReference.LessonGroup lesson in Lessons) {
                    if (lesson.LastScore != null && lesson.LastScore.Date > LastLessonDate) {
                        LastLessonDate = lesson.LastScore.Date;
                    }
                }

                ViewGroup LessonsPanel = FindViewById<ViewGroup>(Resource.Id.gymsyx_personactivity_lessons_panel);
                ViewGroup DiplomaPanel = FindViewById<ViewGroup>(Resource.Id.gymsyx_personactivity_diplomapanel);
                ViewGroup LevelsPanel = FindViewById<ViewGroup>(Resource.Id.gymsyx_personactivity_levelspanel);

                RunOnUiThread(() =>
                    {
                        Utils.HideLoadingText(BaseAsActivity);
                        FindViewById<TextView>(Resource.Id.gymsyx_personactivity_namelabel).Text = Person.FirstName + " " + Person.LastName;
                        TextView dateLastLesson = FindViewById<TextView>(Resource.Id.gymsyx_personactivity_lastlesson_value);
                        // A date still at MinValue means no group had a score, so a dash is shown
                        // instead of a date. "d" is the culture's short date pattern.
                        if (LastLessonDate == new DateTime()) {
                            dateLastLesson.Text = "-";
                        }
                        else {
                            dateLastLesson.Text = LastLessonDate.ToString("d");
                        }

                        var LevelDateLabel = (TextView)FindViewById(Resource.Id.gymsyx_personactivity_levelslabel);
                        LevelDateLabel.Text = "Niveau laatste les " + LastLessonDate.ToString("d");

                        // The photo bytes are decoded on a pool thread. Only the finished bitmap
                        // is handed to the UI thread, since views may only be changed there.
                        ThreadPool.QueueUserWorkItem((object state) =>
                            {
                                if (Person.Photo != null) {
                                    Bitmap bmp = Android.Graphics.BitmapFactory.DecodeByteArray(Person.Photo, 0, Person.Photo.Length);
                                    RunOnUiThread(() => { FindViewById<ImageView>(Resource.Id.gymsyx_personactivity_photo).SetImageBitmap(bmp); });
                                }
                                else {
                                    // Without photo bytes, the default portrait is set as the
                                    // background, not as the image content.
                                    RunOnUiThread(() => { FindViewById<ImageView>(Resource.Id.gymsyx_personactivity_photo).SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.velriveldefaultportraitmale )); });
                                }
                            }
                        );

                        foreach (SwimmingDiploma diploma in Diplomas) {
                            View diplomaView = VelrivelInflaterHelper.InflateAndApplyAppconfig(BaseAsActivity, Resource.Layout.gymsyx_personactivity_diploma);
                            diplomaView.FindViewById<TextView>(Resource.Id.default_listitem_onerow_title).Text = diploma.Description;
                            // Tag keeps the diploma id on its view.
                            diplomaView.Tag = diploma.Id;
                            DiplomaPanel.AddView(diplomaView);
                        }

                        foreach (Level level in Levels) {
                            View levelView = VelrivelInflaterHelper.InflateAndApplyAppconfig(BaseAsActivity, Resource.Layout.gymsyx_personactivity_level);
                            levelView.FindViewById<TextView>(Resource.Id.gymsyx_level_code).Text = level.CodeName;
                            levelView.FindViewById<TextView>(Resource.Id.gymsyx_level_name).Text = level.Name;
                            // Score is used directly as an index into the four-entry Smileys
                            // array.
                            levelView.FindViewById<ImageView>(Resource.Id.gymsyx_level_smiley).SetImageResource(Smileys[level.Score]);
                            LevelsPanel.AddView(levelView);
                        }

                        foreach (LessonGroup Lesson in Lessons) {
                            View lessonView = VelrivelInflaterHelper.InflateAndApplyAppconfig(BaseAsActivity, Resource.Layout.gymsyx_personactivity_lesson);
                            lessonView.SetViewHighlightOnTouch(Color.Transparent);

                            lessonView.FindViewById<TextView>(Resource.Id.default_listitem_onerow_title).Text = Lesson.Fullname;
                            lessonView.Tag = Lesson.Id;
                            // Each handler captures its own Lesson, because a C# foreach variable
                            // is fresh on each iteration. It sends that lesson's id along with the
                            // loaded person's id.
                            lessonView.Click += delegate(object sdr, EventArgs e)
                            {
                                Intent nextIntent = new Intent(Base, typeof(GymSyxLessonActivity));
                                nextIntent.PutExtra("LessonID", Lesson.Id);
                                nextIntent.PutExtra("PersonID", Person.Id);
                                StartActivity(nextIntent);
                            };

                            LessonsPanel.AddView(lessonView);
                        }
                    });
            };

            service.LLVSGetPersonOverviewAsync(requestdata);

            // The settings action builds a Forms intent for SyxPersonalPage with an empty
            // AppSection and starts it.
            TitleBar.ShowActionButton(GetString(Resource.String.settings_title), delegate(IMenuItem arg)
            {
                //go to settings.
                Type settingscls = typeof(Velrivel.Forms.SyxPersonalPage);
                if (settingscls != null)
                {
                    var intent = ActivityHelper.GetFormsIntent(Android.App.Application.Context, settingscls, new MobileCMS_DTO.Objects.AppSection());
                    // The selected person id goes into the prefs before the page starts, because
                    // the Forms intent carries only an empty AppSection.
                    UserDataHelper.Prefs_PutString("syx_personid_selected", Intent.GetStringExtra("SubPersonID"));
                    StartActivity(intent);
                }

            }, 2, 1);
        }
    }
}
