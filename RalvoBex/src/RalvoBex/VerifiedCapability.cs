using System;
using Android.Runtime;

namespace RalvoBex
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dalvevo.sdk']/class[@name='VerifiedCapability']"
	// What DalvevoManagerInterface.verifyCapabilities reports; the app reads no member of it.
	[Register ("com/dalvevo/sdk/VerifiedCapability", DoNotGenerateAcw=true)]
	public sealed class VerifiedCapability : Java.Lang.Object
	{
		internal VerifiedCapability (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
