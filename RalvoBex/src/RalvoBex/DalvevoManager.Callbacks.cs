/*
 * Managed DalvevoManager methods that forward to their Java counterparts through JNI. Each method
 * caches its Java method ID in its own field on first use. Void methods share CallVoid;
 * BindService does the same steps inline because it returns a Java boolean. The dictionary and
 * collection arguments are copied into temporary Java objects, which are freed after the call even
 * when it throws.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace RalvoBex
{
	// The DalvevoManager members that its callbacks (n_ methods) and its interfaces name but the
	// generated part lacks. Each calls the Java method of the same name, with the same dispatch rule
	// as the generated members: a virtual call for an exact DalvevoManager, a non-virtual call on
	// ThresholdClass for a managed subclass.
	public partial class DalvevoManager
	{
		/// <summary>
		/// The id is passed by ref so the first lookup on class_ref is stored in the caller's own
		/// field. Later calls then skip GetMethodID. The subclass branch still looks up its ID on
		/// ThresholdClass on every call.
		/// </summary>
		void CallVoid (ref IntPtr id, string name, string sig, params JValue[] args)
		{
			if (id == IntPtr.Zero)
				id = JNIEnv.GetMethodID (class_ref, name, sig);
			// For a managed subclass, a virtual Java call would reach the subclass's Java wrapper,
			// which calls the managed override again. The non-virtual call runs the Java base
			// method instead.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id, args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, name, sig), args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='attachUser' and count(parameter)=1 and parameter[1][@type='java.util.HashMap&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("attachUser", "(Ljava/util/HashMap;)V", "GetAttachUser_Ljava_util_HashMap_Handler")]
		public virtual void AttachUser (IDictionary<string, string> p0)
		{
			// ToLocalJniHandle builds a Java map from the dictionary as a local reference. This
			// method owns that reference, so it must release it.
			IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				CallVoid (ref id_attachUser_Ljava_util_HashMap_, "attachUser", "(Ljava/util/HashMap;)V", new JValue (native_p0));
			} finally {
				// Runs even if the Java call throws, so the local reference never leaks into the
				// caller's JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='bindService' and count(parameter)=3]"
		[Register ("bindService", "(Landroid/content/Intent;Landroid/content/ServiceConnection;I)Z", "GetBindService_Landroid_content_Intent_Landroid_content_ServiceConnection_IHandler")]
		public virtual bool BindService (global::Android.Content.Intent p0, global::Android.Content.IServiceConnection p1, global::Android.Content.Bind p2)
		{
			// The signature is kept in one constant because both the cached lookup and the
			// per-call ThresholdClass lookup need the same text.
			const string sig = "(Landroid/content/Intent;Landroid/content/ServiceConnection;I)Z";
			if (id_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I == IntPtr.Zero)
				id_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I = JNIEnv.GetMethodID (class_ref, "bindService", sig);
			// The Bind flags are cast to int to match the I (Java int) in the signature. Without
			// the cast, JValue would not carry the value as an int.
			var args = new [] { new JValue (p0), new JValue (p1), new JValue ((int) p2) };
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I, args);
			// This branch returns the boolean from the Java base method and does not cache its
			// method ID.
			return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "bindService", sig), args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='unbindService' and count(parameter)=1]"
		[Register ("unbindService", "(Landroid/content/ServiceConnection;)V", "GetUnbindService_Landroid_content_ServiceConnection_Handler")]
		public virtual void UnbindService (global::Android.Content.IServiceConnection p0)
		{
			CallVoid (ref id_unbindService_Landroid_content_ServiceConnection_, "unbindService", "(Landroid/content/ServiceConnection;)V", new JValue (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='didDetermineStateForRegion' and count(parameter)=2]"
		[Register ("didDetermineStateForRegion", "(ILorg/altbeacon/beacon/Region;)V", "GetDidDetermineStateForRegion_ILorg_altbeacon_beacon_Region_Handler")]
		public virtual void DidDetermineStateForRegion (int p0, global::AltBeaconOrg.BoundBeacon.Region p1)
		{
			// The int state is handed to Java unchanged. This method does not interpret it.
			CallVoid (ref id_didDetermineStateForRegion_ILorg_altbeacon_beacon_Region_, "didDetermineStateForRegion", "(ILorg/altbeacon/beacon/Region;)V", new JValue (p0), new JValue (p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='didEnterRegion' and count(parameter)=1]"
		[Register ("didEnterRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetDidEnterRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual void DidEnterRegion (global::AltBeaconOrg.BoundBeacon.Region p0)
		{
			CallVoid (ref id_didEnterRegion_Lorg_altbeacon_beacon_Region_, "didEnterRegion", "(Lorg/altbeacon/beacon/Region;)V", new JValue (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='didExitRegion' and count(parameter)=1]"
		[Register ("didExitRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetDidExitRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual void DidExitRegion (global::AltBeaconOrg.BoundBeacon.Region p0)
		{
			CallVoid (ref id_didExitRegion_Lorg_altbeacon_beacon_Region_, "didExitRegion", "(Lorg/altbeacon/beacon/Region;)V", new JValue (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='didRangeBeaconsInRegion' and count(parameter)=2]"
		[Register ("didRangeBeaconsInRegion", "(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", "GetDidRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual void DidRangeBeaconsInRegion (ICollection<global::AltBeaconOrg.BoundBeacon.Beacon> p0, global::AltBeaconOrg.BoundBeacon.Region p1)
		{
			// The beacons are copied into a Java collection held as a local reference. The finally
			// block below frees it after the call.
			IntPtr native_p0 = JavaCollection<global::AltBeaconOrg.BoundBeacon.Beacon>.ToLocalJniHandle (p0);
			try {
				CallVoid (ref id_didRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_, "didRangeBeaconsInRegion", "(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='DalvevoManager']/method[@name='refreshDeviceSync' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("refreshDeviceSync", "(Z)V", "GetRefreshDeviceSync_ZHandler")]
		public virtual void RefreshDeviceSync (bool p0)
		{
			// The bool is passed as a Java boolean, matching the Z in the signature "(Z)V".
			CallVoid (ref id_refreshDeviceSync_Z, "refreshDeviceSync", "(Z)V", new JValue (p0));
		}
	}
}
