/*
 * Shows exercises as list rows with a title, an optional subtitle and a picture read from the
 * app's bundled assets. Rows are recycled through convertView. Decoded pictures are kept in the
 * shared ImageObjects cache under each exercise's hash code, so a picture is decoded again only
 * when no cache entry exists for that key.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.IO;
using Velrivel.CMSApi;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace CMSApp
{
	class ExerciseListAdapter : BaseAdapter
	{

       private  List<Exercise> Exercises;
		private Android.App.Activity context;
		bool IsExercise;

		bool isMilato = false;

		/// <summary>
		/// isExercise picks the row layout, and isMilato picks the asset folder the pictures come
		/// from; the two are set independently.
		/// </summary>
		public ExerciseListAdapter (Android.App.Activity context, List<Exercise> exercises, bool isExercise, bool isMilato)
		{
			this.context = context;
            this.Exercises = exercises;
			IsExercise = isExercise;
			this.isMilato = isMilato;
		}
		public override int Count {
			get {
                return Exercises.Count;
			}
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}


		public override View GetView(int position, View convertView, ViewGroup parent)
		{
		    Exercise item = this.Exercises[position];

			View view = convertView;
			// A layout is inflated only when there is no view to recycle. A recycled view keeps
			// the layout it was made with.
			if (convertView == null)
			{
				if (IsExercise)
				{
					view = convertView ?? VelrivelInflaterHelper.InflateAndApplyAppconfigColors(context, Resource.Layout.list_item_v24_exercise, parent, false) as LinearLayout;
					view.Tag = position;
				}
				else
				{
					view = convertView ?? VelrivelInflaterHelper.InflateAndApplyAppconfigColors(context, Resource.Layout.list_item_v25_exercise_milato, parent, false) as LinearLayout;
					view.Tag = position;
				}
			}
			
			
			TextView myTextView = (view.FindViewById(Resource.Id.txtTitle) as TextView);
			if (!IsExercise)
			{
				TextView mySubTitle = (view.FindViewById(Resource.Id.txtDescription) as TextView);
				mySubTitle.Text = item.Check;
				
			}

			ImageView myImageView = (view.FindViewById(Resource.Id.imgMap) as ImageView);

			
			myTextView.Text = item.Naam;

			// With a non-empty Check, Check becomes the title and Naam the subtitle, and the
			// picture is looked up by Nummer instead of Id.
			if (!string.IsNullOrEmpty(item.Check))
			{
				myTextView.Text = item.Check;
				TextView mySubTitle = (view.FindViewById(Resource.Id.txtDescription) as TextView);
				if (mySubTitle != null)
					mySubTitle.Text = item.Naam;
			}

			// Laden afbeelding

			myImageView.Visibility = ViewStates.Invisible;
			string code = string.Empty;
			if (!string.IsNullOrEmpty(item.Check))
			{				
				code = item.Nummer;
			}
			else
			{
				code = item.Id;
			}

			// The image view was hidden above and is shown again only when a bitmap is found, so a
			// recycled row does not show the previous exercise's picture.
			Bitmap bitmap = null;
			ImageCacheObject cachedImage = ImageObjects.I.GetItem(item.GetHashCode());
			if (cachedImage != null)
			{
				bitmap = cachedImage.Image;
			}
			else
			{
				//
				// Laden afbeelding
				//

				try
				{

					System.IO.Stream imageStream = null; 
					if (this.isMilato) 
					{
						 // The path is the folder, then the code, then .jpg; for example, code 12
						 // opens img/exercises/12.jpg.
						 imageStream = Application.Context.Assets.Open("img/exercises_milato/" + code + ".jpg");
					}
					else 
					{
						imageStream = Application.Context.Assets.Open("img/exercises/" + code + ".jpg");
					}

					BitmapFactory.Options options = new BitmapFactory.Options();
					// InSampleSize 6 keeps about one pixel in six along each side, so a 1200x900
					// picture decodes to about 200x150, which cuts memory use.
					options.InSampleSize=6;
					bitmap =BitmapFactory.DecodeStream(imageStream,new Rect(),options);
					// A missing asset throws from Open and the exception is swallowed. The picture
					// then stays hidden, nothing is cached, and the open is tried again on the
					// next bind.
					ImageObjects.I.AddItem(bitmap, item.GetHashCode(), this, true);


				}

				catch
				{
				}
			}

			if (bitmap != null)
			{
				myImageView.SetImageDrawable(new BitmapDrawable(bitmap));
				myImageView.Visibility = ViewStates.Visible;
			}

			
			return view;
		}
		
		public Exercise GetItemAtPosition(int position)
		{
			return Exercises[position];
		}

		List<int> listColors = new List<int>();


	}
}
