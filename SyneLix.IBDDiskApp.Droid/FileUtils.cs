using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace SyneLix.IBDDiskApp.Droid
{
    /// <summary>
    /// Files of the app (profile picture, PDF, backup, CSV) under the app's files folder, and the image helpers.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// Folders that hold the app's files; removed by <see cref="ClearAllData"/>.
        /// </summary>
        static readonly string[] DataFolders = { "Profile", "Assessment", "Backup", "Export" };

        #region Properties
        /// <summary>
        /// The current image (loaded profile picture or the picture being changed).
        /// </summary>
        public static Bitmap Bitmap { get; set; }

        /// <summary>
        /// Where the camera writes the picture it takes.
        /// </summary>
        public static Java.IO.File Tempfile { get; set; }

        /// <summary>
        /// The folder last made by <see cref="CreateDirectory"/>.
        /// </summary>
        public static Java.IO.File Dir { get; set; }
        #endregion

        #region Folders
        /// <summary>
        /// The folder of that name under the app's files folder (made if missing).
        /// </summary>
        public static string CurrentFolder(string folderName, Context context)
        {
            // Paths are under the app's private files folder, so they need no storage permission.
            string folder = System.IO.Path.Combine(context.FilesDir.AbsolutePath, folderName);
            // CreateDirectory does nothing when the folder exists, so every call is cheap and
            // leaves the folder in place.
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
            Dir = new Java.IO.File(path);
        }

        /// <summary>
        /// Runs synchronously; the Task is already complete when returned.
        /// </summary>
        public static Task ClearAllData(Context context)
        {
            foreach (string folderName in DataFolders)
            {
                // CurrentFolder makes the folder first, so Directory.Delete never fails for a
                // missing one; the folders stay gone until CurrentFolder is next called.
                string folder = CurrentFolder(folderName, context);
                Directory.Delete(folder, true);
            }
            // Cleared so a picture of the removed data is not shown again.
            Bitmap = null;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Tempfile is set to null even when the file is null, missing, or a different file.
        /// </summary>
        public static void DeleteTempFieAndClearCache(Java.IO.File file)
        {
            if (file != null && file.Exists())
            {
                file.Delete();
            }
            Tempfile = null;
        }
        #endregion

        #region Images
        public static Task<Bitmap> LoadBitMapFromFolder(Context context, string folderName, string fileName, int width, int height)
        {
            string path = System.IO.Path.Combine(CurrentFolder(folderName, context), fileName);
            // Also replaces the shared Bitmap; a missing file sets it to null.
            Bitmap = File.Exists(path) ? LoadAndResizeBitmapFromFile(path, width, height) : null;
            return Task.FromResult(Bitmap);
        }

        public static void StoreImage(Bitmap bitmap, string path)
        {
            if (bitmap == null)
            {
                return;
            }
            // FileMode.Create overwrites any file already at the path.
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                // Always JPEG at quality 100, whatever the extension of the path.
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
            }
        }

        public static Bitmap LoadAndResizeBitmapFromFile(string path, int width, int height)
        {
            return LoadAndResizeBitmap(BitmapFactory.DecodeFile(path), width, height);
        }

        /// <summary>
        /// Scales the bitmap down to fit in width x height, keeping its proportions.
        /// </summary>
        public static Bitmap LoadAndResizeBitmap(Bitmap bitmap, int width, int height)
        {
            // Never scales up: a bitmap that already fits, or null, is returned as is.
            if (bitmap == null || (bitmap.Width <= width && bitmap.Height <= height))
            {
                return bitmap;
            }

            // The smaller ratio keeps both sides inside the box. Example: 4000x3000 into 800x800
            // gives min(0.2, 0.267) = 0.2, so 800x600.
            float scale = Math.Min((float)width / bitmap.Width, (float)height / bitmap.Height);
            // The casts drop fractions, so a side can come out one pixel short.
            return Bitmap.CreateScaledBitmap(bitmap, (int)(bitmap.Width * scale), (int)(bitmap.Height * scale), true);
        }

        /// <summary>
        /// Turns the bitmap upright as its EXIF orientation says (from the file path, or else from the uri).
        /// </summary>
        public static Bitmap SetOrientation(Bitmap bitmap, string filePath, Android.Net.Uri uri, Context context)
        {
            if (bitmap == null)
            {
                return null;
            }

            ExifInterface exif;
            // The file path wins; the uri is read only when there is no path.
            if (filePath != null)
            {
                exif = new ExifInterface(filePath);
            }
            else
            {
                // The stream is disposed right after; ExifInterface reads the tags in its
                // constructor.
                using (System.IO.Stream input = context.ContentResolver.OpenInputStream(uri))
                {
                    exif = new ExifInterface(input);
                }
            }

            int rotate = 0;
            // A missing tag counts as Normal. Mirrored orientations fall through and leave the
            // bitmap unrotated.
            switch ((Orientation)exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Normal))
            {
                case Orientation.Rotate90:
                    rotate = 90;
                    break;
                case Orientation.Rotate180:
                    rotate = 180;
                    break;
                case Orientation.Rotate270:
                    rotate = 270;
                    break;
            }

            if (rotate == 0)
            {
                return bitmap;
            }

            Matrix matrix = new Matrix();
            matrix.PostRotate(rotate);
            // Returns a new bitmap; the one passed in is left as it is.
            return Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
        }
        #endregion

        #region Permissions
        /// <summary>
        /// Asks for the storage permission when it is not granted yet.
        /// </summary>
        public static async Task<bool> CheckPermissions()
        {
            PermissionStatus status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
            // The request dialog is shown only when the permission is not granted yet.
            if (status != PermissionStatus.Granted)
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);
                status = results[Permission.Storage];
            }
            return status == PermissionStatus.Granted;
        }
        #endregion
    }
}
