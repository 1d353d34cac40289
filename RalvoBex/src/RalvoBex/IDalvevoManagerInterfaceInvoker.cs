/*
 * Gives C# the IDalvevoManagerInterface members over JNI: each member resolves a Java method ID on
 * the class captured in the constructor, caches it, then invokes it on the wrapped instance and
 * wraps any returned Java object as a managed peer.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace RalvoBex
{
	/// <summary>
	/// Wraps a Java object that implements com.dalvevo.sdk.DalvevoManagerInterface (as returned by
	/// DalvevoManager.SharedInstance) and calls its methods by name and signature on the object's
	/// own class.
	/// </summary>
	[Register ("com/dalvevo/sdk/DalvevoManagerInterface", DoNotGenerateAcw=true)]
	internal class IDalvevoManagerInterfaceInvoker : Java.Lang.Object, IDalvevoManagerInterface
	{
		readonly IntPtr class_ref;
		readonly Dictionary<string, IntPtr> ids = new Dictionary<string, IntPtr> ();

		public IDalvevoManagerInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			class_ref = JNIEnv.GetObjectClass (handle);
		}

		IntPtr Id (string name, string sig)
		{
			// The cache is keyed by name alone, so a signature is used only on the first lookup of
			// that name; each name in this class is used with one signature.
			if (!ids.TryGetValue (name, out var id))
				ids [name] = id = JNIEnv.GetMethodID (class_ref, name, sig);
			return id;
		}

		/// <summary>
		/// TransferLocalRef gives the managed wrapper ownership of the local reference the call
		/// returns, so no DeleteLocalRef is needed here, unlike for the argument in AttachUser.
		/// </summary>
		public Android.Content.Context Context =>
			GetObject<Android.Content.Context> (JNIEnv.CallObjectMethod (Handle, Id ("getContext", "()Landroid/content/Context;")), JniHandleOwnership.TransferLocalRef);

		public Org.Json.JSONObject CurrentUser =>
			GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod (Handle, Id ("getCurrentUser", "()Lorg/json/JSONObject;")), JniHandleOwnership.TransferLocalRef);

		public void AttachUser (IDictionary<string, string> p0)
		{
			IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallVoidMethod (Handle, Id ("attachUser", "(Ljava/util/HashMap;)V"), new JValue (native_p0));
			} finally {
				// Frees the temporary Java map created for the argument, and because it sits in
				// finally it runs even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public void DetachUser () => JNIEnv.CallVoidMethod (Handle, Id ("detachUser", "()V"));
		public void Refresh () => JNIEnv.CallVoidMethod (Handle, Id ("refresh", "()V"));
		public void RefreshSync () => JNIEnv.CallVoidMethod (Handle, Id ("refreshSync", "()V"));
		public void SetBetaServerMode () => JNIEnv.CallVoidMethod (Handle, Id ("setBetaServerMode", "()V"));

		public VerifiedCapability VerifyCapabilities () =>
			GetObject<VerifiedCapability> (JNIEnv.CallObjectMethod (Handle, Id ("verifyCapabilities", "()Lcom/dalvevo/sdk/VerifiedCapability;")), JniHandleOwnership.TransferLocalRef);
	}
}
