using System;
using Android.Content;

namespace RalvoBex
{
	/// <summary>
	/// Receives the beacon SDK's broadcasts (registered by the app with an IntentFilter for
	/// EnterRegionAction) and raises them as C# events, passing the received Intent.
	/// </summary>
	public class BeaconEventReceiver : BroadcastReceiver
	{
		public const string EnterRegionAction = "com.dalvevo.sdk.ENTER_REGION";

		public event Action<Intent> EnterRegionEvent;

		public override void OnReceive (Context context, Intent intent)
		{
			if (intent?.Action == EnterRegionAction)
				EnterRegionEvent?.Invoke (intent);
		}
	}
}
