#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;

namespace RalvoBex
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']"
	[global::Android.Runtime.Register ("com/dalvevo/sdk/DalvevoManager", DoNotGenerateAcw=true)]
	public partial class DalvevoManager : global::Java.Lang.Object, global::RalvoBex.IDalvevoManagerInterface, global::AltBeaconOrg.BoundBeacon.IBeaconConsumer, global::AltBeaconOrg.BoundBeacon.IRangeNotifier, global::AltBeaconOrg.BoundBeacon.Startup.IBootstrapNotifier, global::AltBeaconOrg.BoundBeacon.IMonitorNotifier {
		/// <summary>
		/// Cache slot for the JNI class reference. It stays IntPtr.Zero until class_ref's first
		/// lookup stores the handle here.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every JNI lookup in this class starts here. FindClass resolves
		/// com/dalvevo/sdk/DalvevoManager on first use and writes the handle into java_class_handle
		/// through the ref argument, so later reads skip the search.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dalvevo/sdk/DalvevoManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this tells the dispatch checks which Java class owns the
		/// real implementations. When GetType() differs from ThresholdType, method IDs are looked
		/// up on this class and called non-virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// A managed subclass reports its own runtime type from GetType() but still gets this value
		/// back here, so the GetType() == ThresholdType test is false for every subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DalvevoManager); }
		}

		/// <summary>
		/// Wraps an already existing Java object instead of creating one. transfer decides whether
		/// this wrapper takes over the passed reference (TransferLocalRef) or leaves it with the
		/// caller (DoNotTransfer).
		/// </summary>
		protected DalvevoManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID for the static getAppContext, filled on the first read of AppContext;
		/// IntPtr.Zero means it is not resolved yet.
		/// </summary>
		static IntPtr id_getAppContext;

		/// <summary>
		/// These four constants mirror the Java static fields named in their Register attributes.
		/// As C# const values they are inlined into callers at build time, and nothing here reads
		/// the Java fields at run time.
		/// </summary>
		[global::Android.Runtime.Register ("DEFAULT_BACKGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultBackgroundBetweenScanPeriod = (long) 10000;

		[global::Android.Runtime.Register ("DEFAULT_BACKGROUND_SCAN_PERIOD")]
		public const long DefaultBackgroundScanPeriod = (long) 3000;

		[global::Android.Runtime.Register ("DEFAULT_FOREGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultForegroundBetweenScanPeriod = (long) 0;

		[global::Android.Runtime.Register ("DEFAULT_FOREGROUND_SCAN_PERIOD")]
		public const long DefaultForegroundScanPeriod = (long) 1100;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='getAppContext' and count(parameter)=0]"
		public static unsafe global::Android.Content.Context AppContext {
			// A static getter has no instance and no virtual or non-virtual choice: it always
			// calls getAppContext on class_ref, and C# cannot override it.
			[Register ("getAppContext", "()Landroid/content/Context;", "GetGetAppContextHandler")]
			get {
				if (id_getAppContext == IntPtr.Zero)
					id_getAppContext = JNIEnv.GetStaticMethodID (class_ref, "getAppContext", "()Landroid/content/Context;");
				// The Java result arrives as a local reference. TransferLocalRef hands it to the
				// returned Context wrapper, which takes over releasing it, so no explicit
				// reference cleanup follows here.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppContext), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Resolved against class_ref on the first read of ApplicationContext and reused by the
		/// virtual branch after that.
		/// </summary>
		static IntPtr id_getApplicationContext;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='getApplicationContext' and count(parameter)=0]"
		public virtual unsafe global::Android.Content.Context ApplicationContext {
			// Register ties this getter to Java's getApplicationContext. It also names
			// GetGetApplicationContextHandler, which supplies the callback used when Java calls
			// getApplicationContext on the Java peer of a managed subclass.
			[Register ("getApplicationContext", "()Landroid/content/Context;", "GetGetApplicationContextHandler")]
			get {
				if (id_getApplicationContext == IntPtr.Zero)
					id_getApplicationContext = JNIEnv.GetMethodID (class_ref, "getApplicationContext", "()Landroid/content/Context;");
				// An exact DalvevoManager makes an ordinary virtual Java call. For a managed
				// subclass the Java implementation is called non-virtually on ThresholdClass
				// instead. A virtual call there would be dispatched back to the subclass's
				// override, and an override that calls base would then recurse without end. This
				// branch resolves the method ID again on every call rather than reusing
				// id_getApplicationContext.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallObjectMethod  (Handle, id_getApplicationContext), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getApplicationContext", "()Landroid/content/Context;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the delegate built by GetGetApplicationContextHandler. The static field keeps the
		/// delegate reachable for as long as native code may call it.
		/// </summary>
		static Delegate cb_getApplicationContext;
		/// <summary>
		/// Entry point for Java calls to getApplicationContext. native__this is wrapped with
		/// DoNotTransfer because the JNI caller still owns that reference. Reading the virtual
		/// ApplicationContext lets a subclass override supply the value, and ToLocalJniHandle
		/// returns a new local reference for Java to receive.
		/// </summary>
		static IntPtr n_GetApplicationContext (IntPtr jnienv, IntPtr native__this)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ApplicationContext);
		}

		/// <summary>
		/// Creates the delegate on the first request and reuses it afterwards. The Func type fixes
		/// the native shape: JNIEnv pointer and this in, object handle out. CreateDelegate adds the
		/// runtime's exception handling around n_GetApplicationContext at the JNI boundary.
		/// </summary>
		static Delegate GetGetApplicationContextHandler ()
		{
			if (cb_getApplicationContext == null)
				cb_getApplicationContext = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApplicationContext);
			return cb_getApplicationContext;
		}
		/// <summary>
		/// Lazily resolved ID for getContext, cached the same way as id_getApplicationContext.
		/// </summary>
		static IntPtr id_getContext;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='getContext' and count(parameter)=0]"
		public virtual unsafe global::Android.Content.Context Context {
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
			get {
				if (id_getContext == IntPtr.Zero)
					id_getContext = JNIEnv.GetMethodID (class_ref, "getContext", "()Landroid/content/Context;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallObjectMethod  (Handle, id_getContext), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContext", "()Landroid/content/Context;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getContext;
		/// <summary>
		/// Java-to-managed path for getContext. It works like n_GetApplicationContext: it wraps
		/// this, reads the virtual Context property and returns a fresh local reference.
		/// </summary>
		static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Context);
		}

		static Delegate GetGetContextHandler ()
		{
			if (cb_getContext == null)
				cb_getContext = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContext);
			return cb_getContext;
		}

		/// <summary>
		/// ID of the static getCurUser. It is separate from the instance method getCurrentUser
		/// below, although both return a JSONObject.
		/// </summary>
		static IntPtr id_getCurUser;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='getCurUser' and count(parameter)=0]"
		public static unsafe global::Org.Json.JSONObject CurUser {
			[Register ("getCurUser", "()Lorg/json/JSONObject;", "GetGetCurUserHandler")]
			get {
				if (id_getCurUser == IntPtr.Zero)
					id_getCurUser = JNIEnv.GetStaticMethodID (class_ref, "getCurUser", "()Lorg/json/JSONObject;");
				// A static call on class_ref, so unlike CurrentUser it needs no DalvevoManager
				// instance.
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getCurUser), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Callback cache for the instance getCurrentUser; CurrentUser's Register attribute names
		/// its factory.
		/// </summary>
		static Delegate cb_getCurrentUser;
		static IntPtr n_GetCurrentUser (IntPtr jnienv, IntPtr native__this)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual CurrentUser, so a managed override decides which JSONObject Java
			// receives. ToLocalJniHandle gives Java its own local reference to that object.
			return JNIEnv.ToLocalJniHandle (__this.CurrentUser);
		}

		static Delegate GetGetCurrentUserHandler ()
		{
			if (cb_getCurrentUser == null)
				cb_getCurrentUser = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentUser);
			return cb_getCurrentUser;
		}
		/// <summary>
		/// Resolved on the first read of CurrentUser.
		/// </summary>
		static IntPtr id_getCurrentUser;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='getCurrentUser' and count(parameter)=0]"
		public virtual unsafe global::Org.Json.JSONObject CurrentUser {
			[Register ("getCurrentUser", "()Lorg/json/JSONObject;", "GetGetCurrentUserHandler")]
			get {
				if (id_getCurrentUser == IntPtr.Zero)
					id_getCurrentUser = JNIEnv.GetMethodID (class_ref, "getCurrentUser", "()Lorg/json/JSONObject;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getCurrentUser), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrentUser", "()Lorg/json/JSONObject;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily resolved ID of the static getSharedInstance.
		/// </summary>
		static IntPtr id_getSharedInstance;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='getSharedInstance' and count(parameter)=0]"
		public static unsafe global::RalvoBex.IDalvevoManagerInterface SharedInstance {
			[Register ("getSharedInstance", "()Lcom/dalvevo/sdk/DalvevoManagerInterface;", "GetGetSharedInstanceHandler")]
			get {
				if (id_getSharedInstance == IntPtr.Zero)
					id_getSharedInstance = JNIEnv.GetStaticMethodID (class_ref, "getSharedInstance", "()Lcom/dalvevo/sdk/DalvevoManagerInterface;");
				// The Java signature returns DalvevoManagerInterface, so the result is typed as
				// the interface. Callers get only the interface members without a cast.
				return global::Java.Lang.Object.GetObject<global::RalvoBex.IDalvevoManagerInterface> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getSharedInstance), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Inbound plumbing for Java's attachUser(HashMap): a cached delegate, its factory and the
		/// n_ bridge that calls the managed AttachUser.
		/// </summary>
		static Delegate cb_attachUser_Ljava_util_HashMap_;
#pragma warning disable 0169
		static Delegate GetAttachUser_Ljava_util_HashMap_Handler ()
		{
			if (cb_attachUser_Ljava_util_HashMap_ == null)
				cb_attachUser_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AttachUser_Ljava_util_HashMap_);
			return cb_attachUser_Ljava_util_HashMap_;
		}

		static void n_AttachUser_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java HashMap handle is exposed as IDictionary<string, string> through
			// JavaDictionary. DoNotTransfer leaves the map reference owned by the Java caller.
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AttachUser (p0);
		}
#pragma warning restore 0169

		static IntPtr id_attachUser_Ljava_util_HashMap_;

		/// <summary>
		/// Delegate cache for Java's bindService(Intent, ServiceConnection, int). The Func type
		/// carries the int flags in and the bool result out unchanged.
		/// </summary>
		static Delegate cb_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I;
#pragma warning disable 0169
		static Delegate GetBindService_Landroid_content_Intent_Landroid_content_ServiceConnection_IHandler ()
		{
			if (cb_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I == null)
				cb_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, bool>) n_BindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I);
			return cb_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I;
		}

		static bool n_BindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int native_p2)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.IServiceConnection p1 = global::Java.Lang.Object.GetObject<global::Android.Content.IServiceConnection> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The raw JNI int becomes the Bind flags enum by a plain cast, so any bit combination
			// passes through, including values the enum does not name. For example, 1 maps to
			// Bind.AutoCreate.
			global::Android.Content.Bind p2 = (global::Android.Content.Bind) native_p2;
			// The managed bool goes back to Java directly as the JNI boolean return value.
			bool __ret = __this.BindService (p0, p1, p2);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I;

		static Delegate cb_detachUser;
#pragma warning disable 0169
		static Delegate GetDetachUserHandler ()
		{
			if (cb_detachUser == null)
				cb_detachUser = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DetachUser);
			return cb_detachUser;
		}

		/// <summary>
		/// Java calls to detachUser land here and then in the virtual DetachUser, so a subclass
		/// override runs. The base DetachUser in turn calls the Java implementation.
		/// </summary>
		static void n_DetachUser (IntPtr jnienv, IntPtr native__this)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DetachUser ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for detachUser, resolved on the first DetachUser call.
		/// </summary>
		static IntPtr id_detachUser;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='detachUser' and count(parameter)=0]"
		[Register ("detachUser", "()V", "GetDetachUserHandler")]
		public virtual unsafe void DetachUser ()
		{
			if (id_detachUser == IntPtr.Zero)
				id_detachUser = JNIEnv.GetMethodID (class_ref, "detachUser", "()V");
			try {
				// The dispatch rule is the same as in ApplicationContext: a virtual call for an
				// exact DalvevoManager, a non-virtual call for a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_detachUser);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "detachUser", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Monitor-notifier callback path for didDetermineStateForRegion(int, Region).
		/// </summary>
		static Delegate cb_didDetermineStateForRegion_ILorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		static Delegate GetDidDetermineStateForRegion_ILorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_didDetermineStateForRegion_ILorg_altbeacon_beacon_Region_ == null)
				cb_didDetermineStateForRegion_ILorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_DidDetermineStateForRegion_ILorg_altbeacon_beacon_Region_);
			return cb_didDetermineStateForRegion_ILorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// The int state arrives as p0 and is passed on as a plain int with no enum conversion.
		/// Only the Region handle is wrapped.
		/// </summary>
		static void n_DidDetermineStateForRegion_ILorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Region p1 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DidDetermineStateForRegion (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_didDetermineStateForRegion_ILorg_altbeacon_beacon_Region_;

		/// <summary>
		/// Callback path for didEnterRegion(Region): a cached delegate plus the n_ bridge below.
		/// </summary>
		static Delegate cb_didEnterRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		static Delegate GetDidEnterRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_didEnterRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_didEnterRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DidEnterRegion_Lorg_altbeacon_beacon_Region_);
			return cb_didEnterRegion_Lorg_altbeacon_beacon_Region_;
		}

		static void n_DidEnterRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Region handle is wrapped with DoNotTransfer, because the caller keeps ownership,
			// and then handed to the managed DidEnterRegion.
			global::AltBeaconOrg.BoundBeacon.Region p0 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DidEnterRegion (p0);
		}
#pragma warning restore 0169

		static IntPtr id_didEnterRegion_Lorg_altbeacon_beacon_Region_;

		/// <summary>
		/// didExitRegion follows didEnterRegion: the same delegate shape and the same Region
		/// wrapping, with DidExitRegion as the managed target.
		/// </summary>
		static Delegate cb_didExitRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		static Delegate GetDidExitRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_didExitRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_didExitRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DidExitRegion_Lorg_altbeacon_beacon_Region_);
			return cb_didExitRegion_Lorg_altbeacon_beacon_Region_;
		}

		static void n_DidExitRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Region p0 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DidExitRegion (p0);
		}
#pragma warning restore 0169

		static IntPtr id_didExitRegion_Lorg_altbeacon_beacon_Region_;

		/// <summary>
		/// Range-notifier callback path for didRangeBeaconsInRegion(Collection, Region).
		/// </summary>
		static Delegate cb_didRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		static Delegate GetDidRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_didRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_ == null)
				cb_didRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DidRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_);
			return cb_didRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_;
		}

		static void n_DidRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java collection of beacons is exposed as ICollection<Beacon> through
			// JavaCollection. DoNotTransfer leaves ownership of the handle with the Java caller.
			global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.Beacon> p0 = global::Android.Runtime.JavaCollection<global::AltBeaconOrg.BoundBeacon.Beacon>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Region p1 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DidRangeBeaconsInRegion (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_didRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_;

		static IntPtr id_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Beacon-consumer callback cache for onBeaconServiceConnect.
		/// </summary>
		static Delegate cb_onBeaconServiceConnect;
#pragma warning disable 0169
		static Delegate GetOnBeaconServiceConnectHandler ()
		{
			if (cb_onBeaconServiceConnect == null)
				cb_onBeaconServiceConnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnBeaconServiceConnect);
			return cb_onBeaconServiceConnect;
		}

		/// <summary>
		/// Java's onBeaconServiceConnect arrives here and runs the managed virtual
		/// OnBeaconServiceConnect, so a subclass can react to the connection.
		/// </summary>
		static void n_OnBeaconServiceConnect (IntPtr jnienv, IntPtr native__this)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnBeaconServiceConnect ();
		}
#pragma warning restore 0169

		static IntPtr id_onBeaconServiceConnect;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='onBeaconServiceConnect' and count(parameter)=0]"
		[Register ("onBeaconServiceConnect", "()V", "GetOnBeaconServiceConnectHandler")]
		public virtual unsafe void OnBeaconServiceConnect ()
		{
			// A call from C# runs the Java onBeaconServiceConnect. When Java itself invokes that
			// method on a subclass peer, n_OnBeaconServiceConnect routes it to the managed
			// override instead.
			if (id_onBeaconServiceConnect == IntPtr.Zero)
				id_onBeaconServiceConnect = JNIEnv.GetMethodID (class_ref, "onBeaconServiceConnect", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onBeaconServiceConnect);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onBeaconServiceConnect", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// refresh uses the no-argument void pattern: a cached delegate, the n_Refresh bridge and
		/// the Refresh wrapper below.
		/// </summary>
		static Delegate cb_refresh;
#pragma warning disable 0169
		static Delegate GetRefreshHandler ()
		{
			if (cb_refresh == null)
				cb_refresh = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Refresh);
			return cb_refresh;
		}

		static void n_Refresh (IntPtr jnienv, IntPtr native__this)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Refresh ();
		}
#pragma warning restore 0169

		static IntPtr id_refresh;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='refresh' and count(parameter)=0]"
		[Register ("refresh", "()V", "GetRefreshHandler")]
		public virtual unsafe void Refresh ()
		{
			if (id_refresh == IntPtr.Zero)
				id_refresh = JNIEnv.GetMethodID (class_ref, "refresh", "()V");
			try {
				// Example: take MyManager : DalvevoManager whose Refresh override calls
				// base.Refresh(). GetType() is MyManager, so this test fails, and the Java refresh
				// declared on DalvevoManager runs once, non-virtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_refresh);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "refresh", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// refreshDeviceSync(boolean) is bridged in from Java. The Z in these names is the JNI code
		/// for boolean, and the value is received here as a C# bool.
		/// </summary>
		static Delegate cb_refreshDeviceSync_Z;
#pragma warning disable 0169
		static Delegate GetRefreshDeviceSync_ZHandler ()
		{
			if (cb_refreshDeviceSync_Z == null)
				cb_refreshDeviceSync_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_RefreshDeviceSync_Z);
			return cb_refreshDeviceSync_Z;
		}

		static void n_RefreshDeviceSync_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RefreshDeviceSync (p0);
		}
#pragma warning restore 0169

		static IntPtr id_refreshDeviceSync_Z;

		/// <summary>
		/// Callback cache for refreshSync, shaped like cb_refresh.
		/// </summary>
		static Delegate cb_refreshSync;
#pragma warning disable 0169
		static Delegate GetRefreshSyncHandler ()
		{
			if (cb_refreshSync == null)
				cb_refreshSync = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RefreshSync);
			return cb_refreshSync;
		}

		static void n_RefreshSync (IntPtr jnienv, IntPtr native__this)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RefreshSync ();
		}
#pragma warning restore 0169

		static IntPtr id_refreshSync;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='refreshSync' and count(parameter)=0]"
		[Register ("refreshSync", "()V", "GetRefreshSyncHandler")]
		public virtual unsafe void RefreshSync ()
		{
			if (id_refreshSync == IntPtr.Zero)
				id_refreshSync = JNIEnv.GetMethodID (class_ref, "refreshSync", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_refreshSync);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "refreshSync", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for setBetaServerMode.
		/// </summary>
		static Delegate cb_setBetaServerMode;
#pragma warning disable 0169
		static Delegate GetSetBetaServerModeHandler ()
		{
			if (cb_setBetaServerMode == null)
				cb_setBetaServerMode = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetBetaServerMode);
			return cb_setBetaServerMode;
		}

		/// <summary>
		/// Java calls to setBetaServerMode run the managed SetBetaServerMode. A subclass override
		/// therefore replaces the Java behavior for those calls unless it calls base.
		/// </summary>
		static void n_SetBetaServerMode (IntPtr jnienv, IntPtr native__this)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBetaServerMode ();
		}
#pragma warning restore 0169

		static IntPtr id_setBetaServerMode;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='setBetaServerMode' and count(parameter)=0]"
		[Register ("setBetaServerMode", "()V", "GetSetBetaServerModeHandler")]
		public virtual unsafe void SetBetaServerMode ()
		{
			if (id_setBetaServerMode == IntPtr.Zero)
				id_setBetaServerMode = JNIEnv.GetMethodID (class_ref, "setBetaServerMode", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setBetaServerMode);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBetaServerMode", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Callback path for unbindService(ServiceConnection).
		/// </summary>
		static Delegate cb_unbindService_Landroid_content_ServiceConnection_;
#pragma warning disable 0169
		static Delegate GetUnbindService_Landroid_content_ServiceConnection_Handler ()
		{
			if (cb_unbindService_Landroid_content_ServiceConnection_ == null)
				cb_unbindService_Landroid_content_ServiceConnection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UnbindService_Landroid_content_ServiceConnection_);
			return cb_unbindService_Landroid_content_ServiceConnection_;
		}

		static void n_UnbindService_Landroid_content_ServiceConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The handle is wrapped as the IServiceConnection interface, not as a concrete class,
			// and then passed to the managed UnbindService.
			global::Android.Content.IServiceConnection p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IServiceConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UnbindService (p0);
		}
#pragma warning restore 0169

		static IntPtr id_unbindService_Landroid_content_ServiceConnection_;

		/// <summary>
		/// Callback cache for verifyCapabilities, which returns an object to Java.
		/// </summary>
		static Delegate cb_verifyCapabilities;
#pragma warning disable 0169
		static Delegate GetVerifyCapabilitiesHandler ()
		{
			if (cb_verifyCapabilities == null)
				cb_verifyCapabilities = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_VerifyCapabilities);
			return cb_verifyCapabilities;
		}

		static IntPtr n_VerifyCapabilities (IntPtr jnienv, IntPtr native__this)
		{
			global::RalvoBex.DalvevoManager __this = global::Java.Lang.Object.GetObject<global::RalvoBex.DalvevoManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The VerifiedCapability from the managed call, possibly a subclass override, goes
			// back to Java as a new local reference made by ToLocalJniHandle.
			return JNIEnv.ToLocalJniHandle (__this.VerifyCapabilities ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Resolved on the first VerifyCapabilities call, using the signature that returns
		/// com.dalvevo.sdk.VerifiedCapability.
		/// </summary>
		static IntPtr id_verifyCapabilities;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='verifyCapabilities' and count(parameter)=0]"
		[Register ("verifyCapabilities", "()Lcom/dalvevo/sdk/VerifiedCapability;", "GetVerifyCapabilitiesHandler")]
		public virtual unsafe global::RalvoBex.VerifiedCapability VerifyCapabilities ()
		{
			if (id_verifyCapabilities == IntPtr.Zero)
				id_verifyCapabilities = JNIEnv.GetMethodID (class_ref, "verifyCapabilities", "()Lcom/dalvevo/sdk/VerifiedCapability;");
			try {
				// The returned local reference is handed to a VerifiedCapability wrapper with
				// TransferLocalRef, as in the property getters, so the wrapper takes over
				// releasing it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::RalvoBex.VerifiedCapability> (JNIEnv.CallObjectMethod  (Handle, id_verifyCapabilities), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::RalvoBex.VerifiedCapability> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "verifyCapabilities", "()Lcom/dalvevo/sdk/VerifiedCapability;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
