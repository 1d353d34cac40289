using System;
using Android.App;
using Android.Runtime;
using Java.Lang;
using Xamarin;
using Android.Appwidget;
using Android.Widget;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using System.Reflection;
using Android.Runtime;
using Velrivel.Core;
using CMSApp;

namespace CMSApp
{
    /// <summary>
    /// Attention - To get this class to actually be called, this entry must also be in the manifest:
    /// 
    /// <application android:name="CMSApp.MainApp" android:largeHeap="true">
    /// 
    /// The application attribute "name" causes the android environment to instatiate the MainApp element as soon as the application starts, many of the other elements are only instantiated when solicited.
    /// </summary>
    [Application]
    public class MainApp : Android.App.Application
    {
        /// <summary>
        /// DoSafeCrash reads this. While it is false, an IllegalStateException ends the process
        /// without clearing the cache.
        /// </summary>
        public static bool MainActivityReached = false;

        /// <summary>
        /// Constructor called BEFORE "OnCreate"
        /// 
        /// Attention - this will be called probably at a time where the GC has not yet been setup
        /// 
        /// Called in response to creating an object in managed code that subclasses a Java class. The handle points to the corresponding Java instance. There are 2 reasons why this is needed:
        /// 1) Since Java and C# don't support multiple inheritance, the managed and Java object need to be linked via this constructor. 
        ///    Presumably this also updates the GC, which acccording to the docs is necessary.
        /// 2) The final ingredient necessary for the lifetime of an object, is a reference to it from somewhere. 
        ///    However, due to this being an android application with an event driven design, there's no obvious class which one would expect to maintain such a reference.
        ///    For this reason, the way setting up a native xamarin android application with nested Timers and Contents requires this constructor, because managed code 
        ///    needs to be able to maintain a reference to this object instance somehow. 
        /// </summary>
        public MainApp (System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
          System.Console.WriteLine ("First code of custom application executed (yay!)");
        }

        /// <summary>
        /// Called when the application is started.
        /// 
        /// Called AFTER the constructor
        /// </summary>
        public override void OnCreate ()
        {
            System.Console.WriteLine ("MainApp OnCreate called (another yay!)");

            var builder = new StrictMode.VmPolicy.Builder();
            StrictMode.SetVmPolicy(builder.Build());

            // Android 7.0 FIX -- android.os.FileUriExposedException: file exposed beyond app through Intent.getData()
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
            {
                builder.DetectFileUriExposure();
            }

            // Initiate ZXING Barcode scanner
            ZXing.Mobile.MobileBarcodeScanner.Initialize(this);
            
            // The runtime handler only shows a toast. The AppDomain handler sends crash reports
            // and ends the process.
            Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiserA;
            AppDomain.CurrentDomain.UnhandledException += AndroidEnvironment_UnhandledExceptionRaiserB;

            // Determine level that we have to restart to - restart counter is reset in activity once moving away from splash screen.
            ISharedPreferences prefs = GetSharedPreferences(this.PackageName, FileCreationMode.Private);
            // The stored count runs a startup loop: 0 means the last launch went fine, 1 and 2
            // pick a repair, and 3 or more starts the cycle over. With failed launches in a row
            // the count goes 0→1, 1→2 (cache cleared), 2→3 (saved keys rewritten), then back to 0.
            int restartAttemptNumber = prefs.GetInt("RestartAttemptNumber", 0);

            if (restartAttemptNumber==0)
            {
                // Normal startup, set flag to indicate that we started up
                System.Console.WriteLine("Previous startup went ok");
                var ed0 = prefs.Edit();
                // Commit writes synchronously, so the count is stored before any later crash. If
                // this launch dies before the count is reset elsewhere, the next launch sees 1.
                ed0.PutInt("RestartAttemptNumber", 1);
                ed0.Commit();

                // No actions have to be taken
            }
            else if (restartAttemptNumber == 1)
            {
                // Application didn't start up before - assume that cache is corrupted. Attempt to fix it. No bundle is assigned
                System.Console.WriteLine("Super fatal error! Previously started app without even hitting the first line of code of the main activity. someting is seriously wrong!");
                System.Console.WriteLine("Attempting fix1");

                // Set to fix 2 for next attempt
                var ed = prefs.Edit();
                // The count moves ahead before the repair runs, so a crash during the repair still
                // sends the next launch to the next stage.
                ed.PutInt("RestartAttemptNumber", 2);
                ed.Commit();

                // Fix 1: Deleting the "cache" directory in which android (by default?) will also place downloaded files, for example the fullsized image
                Bundle bundle = null;
                bool showErrorLocally = false;
                try
                {
                    deleteCache(Application.Context);
                }
                catch
                {
                    showErrorLocally = true;
                }

                if (showErrorLocally)
                {
                    try
                    {
                    }
                    catch
                    {
                        // Do smarter, r.t.l. but nothing is shown in this case :( catch-22 problem: the GUI is the thing that is causing the problem and we cannot show a message box because the GUI doesn't function...
                    }
                }

                ISharedPreferencesEditor ed2 = prefs.Edit();
                ed2.PutInt("RestartAttemptNumber", 2);
                ed2.Commit();
            }
            else if (restartAttemptNumber == 2)
            {
                // Application didn't start up before even after the first fix - therefore this fix2. Save merchant number and hope for the best...
                System.Console.WriteLine("Super fatal error not resovled with fix1");
                System.Console.WriteLine("Attempting fix2, Complete data reset"); 

                // for fix3 - security checks have flawed, app will be reset
                ISharedPreferencesEditor ed3 = prefs.Edit();
                // The count moves ahead before the saved values are read, so a crash here still
                // leads to the reset branch next time.
                ed3.PutInt("RestartAttemptNumber", 3);
                ed3.Commit();

                // Save list of important data (the entire merchant-branch structure)
                System.Collections.Generic.List<MobileCMS_DTO.Objects.KeyValue> keysValuesList = new System.Collections.Generic.List<MobileCMS_DTO.Objects.KeyValue>();
                int clientId = 0;
                try
                {
                    // A missing key comes back as an empty string, and a missing client id as 0.
                    // If any read throws, the list keeps only the entries read before it.
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("apifff_token", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("apifff_token", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("apifff_sessionid", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("apifff_sessionid", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("DeviceId", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("DeviceId", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("pushtoken", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("pushtoken", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("branchSerialized", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchSerialized", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("branchName", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchName", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("branchEmail", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchEmail", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("branchWebsite", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchWebsite", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("branchPhone", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchPhone", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("branchFacebook", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchFacebook", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("branchTwitter", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchTwitter", string.Empty)));
                    keysValuesList.Add(new MobileCMS_DTO.Objects.KeyValue("branchId", Velrivel.CMSApi.UserDataHelper.Prefs_GetString("branchId", string.Empty)));
                    clientId = Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("thirdparty_clientid", 0);
                }
                catch (System.Exception)
                {
                    // Too late...                    
                }

                try
                {
                }
                catch
                {

                }

                try
                {
                    ISharedPreferencesEditor ed4 = prefs.Edit();
                    // The entries are written back even if reading stopped early. Keys never read
                    // are left as they are, and the client id is written as 0 unless it was read.
                    foreach (MobileCMS_DTO.Objects.KeyValue item in keysValuesList)
                    {
                        ed4.PutString(item.Key, item.Value);
                    }
                    ed4.PutInt("thirdparty_clientid", clientId);
                    ed4.Commit();
                }
                catch
                { 
                }                                
            }
            else
            {
                // Application didn't start up before event after fix 2 - what more can we do? Stop blaming ourself and ourself only restart every incoming time until the error is solved in an upgrade
                System.Console.WriteLine("Super fatal error - fix2 failed to execute");
                System.Console.WriteLine("Next restart will be with fix1 again");

                // Set restart attempt number back, so next restart will try to fix the error
                var ed = prefs.Edit();
                // Going back to 0 makes the next launch look normal, so fix 1 runs again only
                // after one more failed launch.
                ed.PutInt("RestartAttemptNumber", 0);
                ed.Commit();
            }
        
            // Call OnCreate on parent class to place app in correct ready-to-run state after this code is executed.
            base.OnCreate ();

            // The remainder code is executed right before the code of the first activity is run
        }

        /// <summary>
        /// Deletes depth first and stops at the first child that fails, returning false with the
        /// remaining entries left in place. A plain file skips the loop and is deleted directly.
        /// </summary>
        public static bool DeleteDir(Java.IO.File dir)
        {
            if (dir != null && dir.IsDirectory)
            {
                string[] children = dir.List();
                for (int i = 0; i < children.Length; i++)
                {
                    bool success = DeleteDir(new Java.IO.File(dir, children[i]));
                    if (!success)
                    {
                        return false;
                    }
                }
            }

            // The directory is now empty so now it can be smoked
            return dir.Delete();
        }


        /// <summary>
        /// Removes the cache directory as well as its contents. Every error is swallowed, so
        /// callers never see whether anything was deleted.
        /// </summary>
        public static void deleteCache(Android.Content.Context context)
        {
            try
            {
                Java.IO.File dir = context.CacheDir;
                if (dir != null && dir.IsDirectory)
                {
                    DeleteDir(dir);
                }
            }
            catch
            {
            }
        }

        void AndroidEnvironment_UnhandledExceptionRaiserB(object sender, UnhandledExceptionEventArgs e)
        {
            /**
             * Maybe display a message (ensure it's done in the UI-Thread), log & restart the app if possible. Clean-up not mandatory.
             * 
             * Setup xamarin insights for reporting...
             */
            if (Xamarin.Insights.IsInitialized)
            {
                try
                {
                    System.Console.WriteLine("(UnhandledExceptionRaiserB) Report send to insights");
                    // Blocks the crashing thread until pending reports are sent, because
                    // DoSafeCrash ends the process straight after.
                    Insights.PurgePendingCrashReports().Wait();
                }
                catch
                {
                    System.Console.WriteLine("(UnhandledExceptionRaiserB) Could not send report to insights because of an error");
                }
            }
            else
            {
                System.Console.WriteLine("(UnhandledExceptionRaiserB) Could not send report to insights");
            }

            // Place to show an android message, since this will cause the app to close...
            string msg = string.Empty;
            if (e.ExceptionObject != null)
            {
                msg += e.ExceptionObject.ToString();
            }
            System.Console.WriteLine("MainApp: UnhandledExceptionRaiserB, Exception caught. Message: " + msg);

            // This placeholder is kept when the cast fails, so DoSafeCrash still runs and clears
            // the cache. A null ExceptionObject reaches DoSafeCrash as null and also leads to a
            // cache clear.
            System.Exception exception = new System.Exception(string.Empty);
            try
            {
                exception = (System.Exception)e.ExceptionObject;
            }
            catch
            {
            }

            // For debugging purposes on an actual phone:
            try
            {
                // A failure while showing the toast is swallowed, so the shutdown below always
                // runs.
                if (SystemHelper.ShowErrorsAsToast)
                {
                    Toast.MakeText(this.BaseContext, msg, ToastLength.Short).Show();
                }
            }
            catch
            { 
            }

            DoSafeCrash(exception);
        }

        void DoSafeCrash(System.Exception e)
        {
            // Place to show an android toast, since this will cause the app to close... 
            string msg = string.Empty;
            string msgType = string.Empty;
            if (e != null)
            {
                msgType = e.GetType().Name;
                msg += e.ToString();
            }
            System.Console.WriteLine("MainApp: UnhandledExceptionRaiserA, Exception caught. MessageType: " + msgType + " Message: " + msg);

            // Only delete cache in case of a severe, unkown and unreported error. Perserve normal data
            bool deleteExceptMerchant = true;
            // Every exception type except NullReferenceException leads to a cache clear, and so
            // does a null argument.
            if (e is NullReferenceException) deleteExceptMerchant = false;
            if (e is System.Reflection.TargetInvocationException) deleteExceptMerchant = true;

            // Bad practice, but the value is set upon activity start...
            if (e is IllegalStateException && MainActivityReached == false)
            {
                System.Console.WriteLine("Deleting all data for error in order to recover next time");
                // The process is killed first. Exit(10) and the return below only run if the kill
                // call returns.
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());        
                JavaSystem.Exit(10);                

                return;
            }
            
            if (deleteExceptMerchant)
            { 
                try
                {
                    System.Console.WriteLine("Cache deleted because of error, but perserving own data");
                    // Only the cache directory is removed, so shared preferences such as account
                    // and branch settings stay.
                    deleteCache(this.ApplicationContext);
                }
                catch
                {
                }
            }

            // Both calls end the process, so nothing after a crash runs in this instance.
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            JavaSystem.Exit(10);
        }

        /// <summary>
        /// Handles un-cough exceptions for native code doing native crashes
        /// looking for an exit point?
        /// 
        /// Return System.Exit and then Android.os.Process?
        /// </summary>
        void AndroidEnvironment_UnhandledExceptionRaiserA(object sender, RaiseThrowableEventArgs e)
        {
            // If we want to handle it anyway, but doesn't matter, not a memory handling crashing class-loader issue...    
            e.Handled = false;

            // On 26-4-2015 - typically this happens because of unkown error - OS level cache corrupt error and method variables can therefore never be properly initialized, therefore we don't know the cause, 
            // and who should be notified, therefore we cannot send an email and can only recommend to clear cachefor reintialization

            // For debugging purposes on an actual phone:
            try
            {
                // Handled is left false, so this handler never recovers from the error. It only
                // shows the message when toasts are enabled.
                if (SystemHelper.ShowErrorsAsToast)
                {
                    Toast.MakeText(this.BaseContext, e.Exception.Message, ToastLength.Short).Show();
                }
            }
            catch
            {
            }
        }
    }
}
