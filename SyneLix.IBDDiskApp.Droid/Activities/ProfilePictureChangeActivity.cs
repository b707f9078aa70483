/*
 * Lets the user replace the stored profile picture with a camera shot or a gallery image, preview
 * it, and save it as Profile.jpg in the Profile folder. The image being edited lives in the static
 * FileUtils.Bitmap, which loading, both pickers and saving all share. The camera writes to
 * FileUtils.Tempfile, which OnDestroy deletes. Camera results return with request code 1 and
 * gallery results with request code 2. Whenever a bitmap is available, the view model enables the
 * save button at full opacity; otherwise it disables it at half opacity.
 */
using Android.App;
using System.Collections.Generic;
using System.Text;
using MvvmCross.Platform;
using MvvmCross.Binding.Bindings.Target.Construction;
using Android.Graphics;
using System;
using Java.IO;
using Android.Provider;
using Android.Content;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Views;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Core;
using SyneLix.IBDDiskApp.Droid;
using Stream = System.IO.Stream;
using File = System.IO.File;
using Permission = Android.Content.PM.Permission;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.ViewModels.Assessment;
using static Android.Views.ViewGroup;
using Android.Support.V7.Widget;
using Android.Support.V4.Content;
using static Android.Widget.TextView;
namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Activity(Label = "@string/app_name",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait,
        ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation,
            Theme = "@style/AppTheme.Base"
            )]
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class ProfilePictureChangeActivity : BaseMvxAppCompatActivity<ProfilePictureChangeViewModel>,CustomAlertDialog.ICustomAlertDialog
    {


        RelativeLayout rlCamera;
        RelativeLayout rlGallery;
        Button btnSave;
        Button btnCancel;
        ImageView imgProfile;

        /// <summary>
        /// The content view must be set before LoadView looks up the controls. The base call
        /// receives the change-picture label rather than the title argument.
        /// </summary>
        protected override async void OnInflateView(Bundle bundle, string title)
        {
            SetContentView(Resource.Layout.Activity_Profile_Image_Change);
            LoadView();


            base.OnInflateView(bundle,Resource.String.lbl_change_profile_pic,false,"",
                false,false,false);
        }

        private async void LoadView()
        {
            initActivity();
            LoadProfile();
        }

        /// <summary>
        /// Shows any saved Profile.jpg scaled to fit 500 by 500, then sets FileUtils.Bitmap back to
        /// null once it is displayed. Save is enabled only if that file produced a bitmap.
        /// </summary>
        private async void LoadProfile()
        {

            await FileUtils.LoadBitMapFromFolder(ApplicationContext,"Profile", "Profile.jpg", 500, 500);

            if (FileUtils.Bitmap != null)
            {
                imgProfile.SetImageBitmap(FileUtils.Bitmap);
                FileUtils.Bitmap = null;
                ViewModel.SaveAlpha = 1.0f;
                ViewModel.SaveEnabled = true;
            }
            else
            {
                ViewModel.SaveAlpha= 0.5f;
                ViewModel.SaveEnabled= false;
            }
        }

        void initActivity()
        {
            rlCamera = FindViewById<RelativeLayout>(Resource.Id.rlCamera);
            rlGallery = FindViewById<RelativeLayout>(Resource.Id.rlGallery);
            btnSave = FindViewById<Button>(Resource.Id.btnSaveProfileImage);
            btnCancel = FindViewById<Button>(Resource.Id.btnCanceProfileImage);
            imgProfile = FindViewById<ImageView>(Resource.Id.profile_image);

            // This activity is the listener for all four controls, and OnViewClick dispatches on
            // the view id.
            rlCamera.SetOnClickListener(this);
            rlGallery.SetOnClickListener(this);
            btnSave.SetOnClickListener(this);
            btnCancel.SetOnClickListener(this);
            

        }

        public override void OnViewClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.rlCamera:

                    OpenCamera();
                    break;
                case Resource.Id.rlGallery:

                    OpenGallery();

                    break;
                case Resource.Id.btnSaveProfileImage:

                        AppyProfile();
                      
                    break;
                case Resource.Id.btnCanceProfileImage:
                    Finish();
                    break;
                case Resource.Id.lblChangeImage:

                    break;
                case Resource.Id.lblRemove:

                    
                    break;

            }
        }

        /// <summary>
        /// Runs only when some app can handle image capture. The photo goes to Temp.jpg in
        /// FileUtils.Dir. From API 24 the camera app must receive a FileProvider content URI with
        /// read permission granted, while older versions accept a file URI.
        /// </summary>
        private async void OpenCamera()
        {
            if (IsThereAnAppToTakePictures())
            {

                FileUtils.CreateDirectory(FileUtils.CurrentFolder("Profile", ApplicationContext));
                
                Intent intent = new Intent(MediaStore.ActionImageCapture);

                if ((int)Build.VERSION.SdkInt >= 24)
                {
                    FileUtils.Tempfile = new Java.IO.File(FileUtils.Dir, "Temp.jpg");
                    var photoURI = FileProvider.GetUriForFile(this,"com.synelix.ibddiskapp.provider", FileUtils.Tempfile);
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                    intent.PutExtra(MediaStore.ExtraOutput, photoURI);
                }
                else
                {
                    FileUtils.Tempfile = new Java.IO.File(FileUtils.Dir, "Temp.jpg");
                    intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(FileUtils.Tempfile));
                }
                StartActivityForResult(intent, 1);
            }

        }

        /// <summary>
        /// Asks for any image type through a chooser, and the pick returns with request code 2.
        /// </summary>
        private async void OpenGallery()
        {
            Intent intent = new Intent();
            intent.SetType("image/*");
            intent.SetAction(Intent.ActionGetContent);
            StartActivityForResult(Intent.CreateChooser(intent, Resources.GetString(Resource.String.txt_select_image)), 2);
        }



        /// <summary>
        /// Writes the current FileUtils.Bitmap to Profile.jpg, then shows a confirmation whose
        /// buttons both finish the activity with Result.Ok.
        /// </summary>
        private void AppyProfile()
        {
           string Profilepath = System.IO.Path.Combine(FileUtils.CurrentFolder("Profile", ApplicationContext), "Profile.jpg");
            FileUtils.StoreImage(FileUtils.Bitmap, Profilepath);
            CustomAlertDialog alert = CustomAlertDialog.NewInstance(false, null, Resources.GetString(Resource.String.lbl_profile_updated), null,
               Resources.GetString(Resource.String.lbl_ok_conf), true);
            alert.SetListner(this);
            alert.Show(SupportFragmentManager.BeginTransaction(), "dialog");
           
        }

        protected override void OnDestroy()
        {
            // Deletes the camera's temporary file when the screen is destroyed.
            FileUtils.DeleteTempFieAndClearCache(FileUtils.Tempfile);
            base.OnDestroy();
        }



        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            // MatchDefaultOnly limits the query to activities that accept default-category
            // intents. The method returns true only if at least one such activity exists.
            IList<Android.Content.PM.ResolveInfo> availableActivities = PackageManager.QueryIntentActivities(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {

            base.OnActivityResult(requestCode, resultCode, data);

            // A cancelled or failed pick leaves the preview and the save state unchanged.
            if (resultCode == Result.Ok)
            {
                
                if (requestCode == 2)
                {

                    // The previous bitmap is recycled and a collection is forced, freeing its
                    // pixel memory before a full-size gallery image is decoded.
                    if (FileUtils.Bitmap!=null)
                    {
                         
                        FileUtils.Bitmap.Recycle();

                        System.GC.Collect();
                    }

                    // The image is decoded at full size, scaled to fit 500 by 500, then rotated to
                    // the orientation recorded for its URI. Each step replaces the shared bitmap.
                    FileUtils.Bitmap = MediaStore.Images.Media.GetBitmap(this.ContentResolver, data.Data);

                    FileUtils.Bitmap = FileUtils.LoadAndResizeBitmap(FileUtils.Bitmap, 500, 500);

                    FileUtils.Bitmap = FileUtils.SetOrientation(FileUtils.Bitmap, null, data.Data,this);

                    if (FileUtils.Bitmap != null)
                    {
                        imgProfile.SetImageBitmap(FileUtils.Bitmap);
                        ViewModel.SaveAlpha=1.0f;
                        ViewModel.SaveEnabled=true;
                    }
                    else
                    {
                        ViewModel.SaveAlpha =0.5f;
                        ViewModel.SaveEnabled=false;
                    }
                }

                if (requestCode == 1)
                {
                    // Camera output is read from the temporary file and scaled to fit 500 by 500
                    // in one step.
                    FileUtils.Bitmap = FileUtils.LoadAndResizeBitmapFromFile(FileUtils.Tempfile.Path, 500, 500);
                    if (FileUtils.Bitmap != null)
                    {
                        imgProfile.SetImageBitmap(FileUtils.Bitmap);
                        ViewModel.SaveAlpha = 1.0f;
                        ViewModel.SaveEnabled=true;
                    }
                    else
                    {
                        ViewModel.SaveAlpha = 0.5f;
                        ViewModel.SaveEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Both dialog buttons report Result.Ok to the caller and close the screen.
        /// </summary>
        public void OnDontSave()
        {
            SetResult(Result.Ok);
            Finish();
        }

        public void OnContinueSave()
        {
            SetResult(Result.Ok);
            Finish();

        }

        protected override void AttachBaseContext(Context @base)
        {
            // Wrapping with LocaleHelper makes this activity's resources follow the app's chosen
            // language.
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
    }
}
