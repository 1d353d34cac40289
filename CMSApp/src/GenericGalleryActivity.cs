/*
 * Gallery screen built entirely in code: a header label above an auto-arranging grid of square
 * thumbnails, all inside a scroll view. OnCreate builds the views and hands the scroll view to the
 * base class through OnInit, then titles the header from the content object or from the section
 * name. The base class then delivers content items to OnDataCollected, which turns each one into a
 * PreviewView that downloads a small thumbnail asynchronously. Tapping a thumbnail opens the
 * carousel activity at the same position, and OnDestroy releases the downloaded images tied to
 * this activity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using Android.Graphics;

namespace CMSApp
{
    [Activity(Label = "GenericImagingBaseActivity")]
    public class GenericGalleryActivity : GenericImagingBaseActivity
    {
        /// <summary>
        /// Holds one PreviewView per collected item; OnDataCollected adds them in order and the
        /// grid's click handler receives them back.
        /// </summary>
        private ViewAutoGrid BaseGrid;

        /// <summary>
        /// Static, so every gallery instance and every PreviewView share one value; each OnCreate
        /// overwrites it with 2 dp converted to pixels, and it pads both the grid and each
        /// thumbnail.
        /// </summary>
        public static float ItemPadding = 0;

        public GenericGalleryActivity() : base() { }


        public override void OnCreate(Bundle bundle)
        {
            ScrollView ScrollFrame = new ScrollView(Base);
            LinearLayout MainContainer = new LinearLayout(Base);
            MainContainer.Orientation = Orientation.Vertical;
            TextView HeaderLabel = new TextView(Base);
            HeaderLabel.TextSize = 20;
            // Tablets get a larger header, 22 instead of 20.
            if (SystemHelper.IsTablet(Base))
                HeaderLabel.TextSize = 22;

            LinearLayout.LayoutParams labelparams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            labelparams.SetMargins(Utils.DpToPx(10, Base), Utils.DpToPx(10, Base), Utils.DpToPx(10, Base), Utils.DpToPx(10, Base));
            HeaderLabel.LayoutParameters = labelparams;
            HeaderLabel.SetTextColor(Utils.GetAppColor1());
            HeaderLabel.Typeface = Android.Graphics.Typeface.Create(HeaderLabel.Typeface, TypefaceStyle.Bold);

            ItemPadding = Utils.DpToPx(2, Base);
            BaseGrid = new ViewAutoGrid(Base);
            LinearLayout.LayoutParams matchParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            matchParams.SetMargins(Utils.DpToPx(10, Base), Utils.DpToPx(0, Base), Utils.DpToPx(10, Base), Utils.DpToPx(10, Base));
            BaseGrid.LayoutParameters = matchParams;
            BaseGrid.SetPadding((int)ItemPadding, (int)ItemPadding, (int)ItemPadding, (int)ItemPadding);



            BaseGrid.MaxResizeScale = 2f;

            ScrollFrame.AddView(MainContainer);
            MainContainer.AddView(HeaderLabel);
            MainContainer.AddView(BaseGrid);

            ScrollFrame.SetBackgroundColor(Utils.GetAppColor3());

            // The finished view tree goes to the base class here, and ContentObject and Section
            // are read only after this call, so the header text has to be set after it.
            OnInit(bundle, -1, ScrollFrame);
            if (ContentObject != null)
            {
                HeaderLabel.Text = ContentObject.Title;
            }
            else
            {
                // Looks up a string resource named after the section; an id of 0 is treated as no
                // match, and the raw section name is shown instead.
                int resid = ResourceHelper.GetResStringId(Base, Section.Name);
                if (resid != 0)
                {
                    HeaderLabel.SetText(ResourceHelper.GetString(Base, resid), TextView.BufferType.Normal);
                }
                else
                {
                    HeaderLabel.SetText(Section.Name, TextView.BufferType.Normal);
                }
            }


            // Every item in the grid comes from OnDataCollected, so each clicked view is a
            // PreviewView and the cast holds.
            BaseGrid.OnItemClick += new GenericImagingBaseActivity.ViewAutoGrid.ClickHandler((sender, ClickedView, position) =>
            {
                PreviewView view = (ClickedView as PreviewView);

                view.OnClick();
            });
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Runs after base.OnDestroy and releases the image objects registered for this
            // activity, which the downloads register through SetGlobalID(Base).
            ImageObjects.I.DestroyAllItems(this);
        }



        /// <summary>
        /// The loop index i becomes each thumbnail's ImageIndex, which is later sent to the
        /// carousel as TargetIndex, so the order of Items must match the carousel's order for that
        /// section.
        /// </summary>
        public override void OnDataCollected(List<KeyValuePair<ContentObject, ContribConnection>> Items, bool ContainsContribConnections)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                PreviewView view = new PreviewView(Base);
                // Thumbnails are 100 dp squares on phones and 140 dp squares on tablets.
                if (!SystemHelper.IsTablet(Base))
                    view.LayoutParameters = new LinearLayout.LayoutParams(Utils.DpToPx(100, Base), Utils.DpToPx(100, Base));
                else
                    view.LayoutParameters = new LinearLayout.LayoutParams(Utils.DpToPx(140, Base), Utils.DpToPx(140, Base));

                view.Construct(this, this.Section);
                // Only Gallery_Activities sections show a caption, taken from the content's title;
                // other section types pass no label, so no caption view is created.
                if (Section.SectionType == MobileCMS_DTO.Objects.AppSection.SectionTypes.Gallery_Activities)
                    view.Load(CreateImageItem(Base, Section, Items[i].Key, Items[i].Value), i, Items[i].Key.Title);
                else
                    view.Load(CreateImageItem(Base, Section, Items[i].Key, Items[i].Value), i);
                BaseGrid.AddItem(view);
            }
        }

        /// <summary>
        /// Square thumbnail: an image, plus an optional caption pinned to its bottom. Construct
        /// must run before Load, because Load uses Frame, section and Base, which Construct sets.
        /// </summary>
        class PreviewView : LinearLayout
        {
            private GenericGalleryActivity Base;
            private RelativeLayout Frame;
            private TextView Label;
            private ImageView Image;
            private ShareItem ShareContent;
            private int ImageIndex;
            private MobileCMS_DTO.Objects.AppSection section;

            public PreviewView(Context context)
                : base(context)
            {
            }

            public PreviewView(Context context, IAttributeSet attrs)
                : base(context, attrs)
            {
            }

            public void Construct(GenericGalleryActivity context, MobileCMS_DTO.Objects.AppSection section)
            {
                this.section = section;
                Base = context;
                this.Orientation = Orientation.Horizontal;

                this.SetPadding((int)ItemPadding, (int)ItemPadding, (int)ItemPadding, (int)ItemPadding);

                Frame = new RelativeLayout(this.Context);
                Frame.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
                // Bottom gravity, together with the AlignParentBottom rule in Load, keeps the
                // caption strip at the bottom edge over the image.
                Frame.SetGravity(GravityFlags.Bottom);

                Image = new ImageView(this.Context);
                Image.SetScaleType(ImageView.ScaleType.CenterCrop);
                Image.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                Frame.AddView(Image);

                this.AddView(Frame);
            }

            public void OnClick()
            {
                // Opens the carousel for the whole section and passes this thumbnail's index, so
                // the carousel starts at the image that was tapped.
                Intent i = new Intent(Base.Base, typeof(GenericCarousselActivity));
                i.PutExtra("SectionId", Base.Section.Id);
                i.PutExtra("TargetIndex", ImageIndex);
                Base.StartActivity(i);
            }

            public void Load(ShareItem Content, int ImageIndex, string LabelStr = null)
            {
                this.ImageIndex = ImageIndex;
                ShareContent = Content;
                // The caption view is created lazily on the first non-empty label and reused after
                // that; a null or empty LabelStr leaves any existing caption unchanged.
                if (!string.IsNullOrEmpty(LabelStr))
                {
                    if (Label == null)
                    {
                        Label = new TextView(this.Context);
                        Label.Gravity = GravityFlags.Center;
                        RelativeLayout.LayoutParams ip = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
                        ip.AddRule(LayoutRules.AlignParentBottom);
                        Label.LayoutParameters = ip;
                        // Alpha 100 out of 255 gives a translucent black strip, so white text
                        // stays readable over any image.
                        Label.SetBackgroundColor(Color.Argb(100, 0, 0, 0));
                        Label.SetTextColor(Color.White);
                        Frame.AddView(Label);
                    }
                    Label.Text = LabelStr;
                }

                string ImgUrl = ShareContent.ImageUrl.ToString();
                // Swaps the section's full-size image base path for its small one to fetch a
                // thumbnail; if the URL does not contain that base path, Replace leaves it
                // unchanged and the full image is loaded.
                ImgUrl = ImgUrl.Replace(Velrivel.Core.PCL.DataHelper.GetImageBasePath(section.SectionType, section), Velrivel.Core.PCL.DataHelper.GetImageBasePathSmall(section.SectionType, section));
                // Maps the HTTP address to a cached file URL through the CMS cache manager before
                // the download is started.
                ImgUrl = Velrivel.CMSApi.CacheManager.I.GetCachedFileURLForHttpURL(ImgUrl);
                // Downloads without blocking the UI and shows the not-available asset image on
                // failure; the callback runs whatever the status, so the fade-in animation plays
                // either way.
                HttpImageToImageViewDownloader.Create(Base.BaseAsActivity, ImgUrl, Image).
                    SetGlobalID(Base).
                    SetFailedImage(ResourceHelper.GetAssetImage_NA(Base.BaseAsActivity)).
                    DownloadImage_ASync(new ImageObjects.ImageDownloadedDelegate((id, status) =>
                    {
                        // The animation is run only on API level 11 (Honeycomb) and later.
                        if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Honeycomb)//>11
                        {
                            FeedbackHelper.DoStartAnimation(Base.BaseAsActivity, Image, 0.3f);
                        }
                    }));

            }
        }
    }
}
