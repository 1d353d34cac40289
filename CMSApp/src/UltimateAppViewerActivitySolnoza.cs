/*
 * Sets up the viewer with a base URL string modifier and an environment selector int modifier,
 * each with a default. When the base URL is read, the selector's value can replace it.
 */
using System;

namespace CMSApp
{
    [Android.App.Activity(Label = "Activity_SolnozaUltimate")]
    public class UltimateAppViewerActivitySolnoza : UltimateAppViewerActivity
    {


        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

        }

        protected override string FillModefier(string Key)
        {

            if (Key.Equals("WebServiceBaseUrl")) { return "http://dev-server.example:2222"; }
            if (Key.Equals("Custom(0) TestEnv(1) ProdEnv(2)")) { return "0"; }
            return null;
        }

        protected override string GetModVal(string Key, string Val)
        {
            if (Key.Equals("WebServiceBaseUrl"))
            {
                // With selector "1" the base URL becomes a fixed test address, and with "2" it
                // becomes an empty string. With "0" or any other value, the stored value is kept.
                string EnvType = GetModValue("Custom(0) TestEnv(1) ProdEnv(2)");
                if (EnvType == "1") return "http://test-server.example/MobileCMSWebservice.asmx?wsdl";
                if (EnvType == "2") return string.Empty;
            }
            return Val;
        }

        protected override string GetMods()
        {
            // Entries are separated by commas, and within each entry the key and type parts are
            // separated by a vertical bar.
            return "key:WebServiceBaseUrl|type:string,key:Custom(0) TestEnv(1) ProdEnv(2)|type:int";
        }
    }
}
