/*
 * Sets up the viewer with a single string modifier, RefreshAppconfigFromServer, whose default is
 * "0". Every other key has no default, and every value passes through unchanged.
 */
using System;

namespace CMSApp
{
    [Android.App.Activity(Label = "Activity_SolnozaUltimate")]
    public class UltimateAppViewerActivityDelivery : UltimateAppViewerActivity
    {
        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

        }
        protected override string FillModefier(string Key)
        {
            if (Key.Equals("RefreshAppconfigFromServer")) { return "0"; }
            return null;
        }

        protected override string GetModVal(string Key, string Val)
        {
            return Val;
        }

        protected override string GetMods()
        {
            return "key:RefreshAppconfigFromServer|type:string";
        }
    }
}
