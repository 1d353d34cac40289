/*
 * Game screen that keeps all of GameWebActivity's behaviour and only supplies the address of its
 * game page; creation and resume pass straight through to the base class.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CMSApp;
using MobileCMS_DTO.Objects;
using Android.Graphics;

using RalvoBex;
using Velrivel.InBeacon;
using Android.Locations;
using Velrivel.Core.PCL;

namespace CMSApp
{
    [Activity(Label = "GameMemoryActivity")]
    public class GameMemoryActivity : GameWebActivity
    {
        public GameMemoryActivity() : base() { }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }


        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Overrides the base method, so any caller holding this activity as a GameWebActivity gets
        /// this fixed address, which ends in a slash.
        /// </summary>
        public override string GetGameUrl()
        {
            return "http://www.games-host.example/app/games/Memory/";
        }

    }
}
