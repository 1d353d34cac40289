using Android.Runtime;
using Android.Content;
using Android.App;
using Android.OS;

using System;
using System.Collections.Generic;

using Org.Json;

namespace RalvoBex
{

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.dalvevo.sdk']/interface[@name='DalvevoManagerInterface']"
	[Register ("com/dalvevo/sdk/DalvevoManagerInterface", "", "RalvoBex.IDalvevoManagerInterfaceInvoker")]
	public interface IDalvevoManagerInterface : IJavaObject, IDisposable
	{

		/// <summary>
		/// Get-only because the Java side has getContext and no setter. The Register name and the
		/// JNI signature "()Landroid/content/Context;" must match the Java method exactly, and the
		/// handler string must name a method on IDalvevoManagerInterfaceInvoker, or the call cannot
		/// be bound at runtime.
		/// </summary>
		Android.Content.Context Context {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/interface[@name='DalvevoManagerInterface']/method[@name='getContext' and count(parameter)=0]"
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler:RalvoBex.IDalvevoManagerInterfaceInvoker, RalvoBex")] get;
		}

		/// <summary>
		/// Get-only mirror of getCurrentUser. User details are changed through AttachUser and
		/// DetachUser, not through this property. The value crosses JNI as an Org.Json.JSONObject
		/// wrapper, so the signature "()Lorg/json/JSONObject;" must change together with the return
		/// type.
		/// </summary>
		Org.Json.JSONObject CurrentUser {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/interface[@name='DalvevoManagerInterface']/method[@name='getCurrentUser' and count(parameter)=0]"
			[Register ("getCurrentUser", "()Lorg/json/JSONObject;", "GetGetCurrentUserHandler:RalvoBex.IDalvevoManagerInterfaceInvoker, RalvoBex")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/interface[@name='DalvevoManagerInterface']/method[@name='attachUser' and count(parameter)=1 and parameter[1][@type='java.util.HashMap&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("attachUser", "(Ljava/util/HashMap;)V", "GetAttachUser_Ljava_util_HashMap_Handler:RalvoBex.IDalvevoManagerInterfaceInvoker, RalvoBex")]
		void AttachUser (IDictionary<string, string> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/interface[@name='DalvevoManagerInterface']/method[@name='detachUser' and count(parameter)=0]"
		[Register ("detachUser", "()V", "GetDetachUserHandler:RalvoBex.IDalvevoManagerInterfaceInvoker, RalvoBex")]
		void DetachUser ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/interface[@name='DalvevoManagerInterface']/method[@name='refresh' and count(parameter)=0]"
		[Register ("refresh", "()V", "GetRefreshHandler:RalvoBex.IDalvevoManagerInterfaceInvoker, RalvoBex")]
		void Refresh ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/interface[@name='DalvevoManagerInterface']/method[@name='refreshSync' and count(parameter)=0]"
		[Register ("refreshSync", "()V", "GetRefreshSyncHandler:RalvoBex.IDalvevoManagerInterfaceInvoker, RalvoBex")]
		void RefreshSync ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/interface[@name='DalvevoManagerInterface']/method[@name='setBetaServerMode' and count(parameter)=0]"
		[Register ("setBetaServerMode", "()V", "GetSetBetaServerModeHandler:RalvoBex.IDalvevoManagerInterfaceInvoker, RalvoBex")]
		void SetBetaServerMode ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dalvevo.sdk']/interface[@name='DalvevoManagerInterface']/method[@name='verifyCapabilities' and count(parameter)=0]"
		[Register ("verifyCapabilities", "()Lcom/dalvevo/sdk/VerifiedCapability;", "GetVerifyCapabilitiesHandler:RalvoBex.IDalvevoManagerInterfaceInvoker, RalvoBex")]
		VerifiedCapability VerifyCapabilities ();

	}
}
