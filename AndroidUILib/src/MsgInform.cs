/*
 * Shows alert dialogs and toasts for the app. Every dialog goes through one private MsgBox, which
 * builds it on the UI thread of LoadActivity.Activity. The public variants differ only in the
 * button action and whether the dialog can be cancelled: just close, exit the process, return to
 * the main activity and run the injected re-login action, or download an update package.
 * CompleteReceiver then waits for that download to finish and opens the package installer. The
 * exist flag limits OnlyMsgBox to one open dialog at a time.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace AndroidUILib
{
    public class MsgInform : LotteryFrame.AMsgInform
    {
        /// <summary>
        /// Supplied by the owner and run when the user confirms a re-login dialog.
        /// </summary>
        Action reLogin;

        public MsgInform(Action ReLogin)
        {
            reLogin = ReLogin;
        }

        /// <summary>
        /// True while a dialog opened by OnlyMsgBox is still showing.
        /// </summary>
        bool exist;

        /// <summary>
        /// The work is posted with RunOnUiThread so callers on any thread can use it. The post goes
        /// to LoadActivity.Activity, but the dialog is built on activ, which for re-login is the
        /// main activity instead.
        /// </summary>
        void MsgBox(string title, string msg, string buttonTitle, Activity activ, EventHandler<DialogClickEventArgs> dele, bool cancelable)
        {
            LoadActivity.Activity.RunOnUiThread(() =>
                {
                    try
                    {
                        var builder = new AlertDialog.Builder(activ);

                        builder.SetTitle(title);
                        builder.SetMessage(msg);
                        builder.SetPositiveButton(buttonTitle, dele);

                        // With cancelable false, the back key and outside taps cannot close the
                        // dialog, so it closes only through the button and its action always runs.
                        builder.SetCancelable(cancelable);
                        builder.Show();
                    }
                    catch (Exception) { }
                }
            );
            return;
        }

        void MsgBox(string title, string msg, Activity activ, EventHandler<DialogClickEventArgs> dele, bool cancelable)
        {
            MsgBox(title, msg, "确定", activ, dele, cancelable);
            return;
        }

        void MsgBox(string title, string msg, EventHandler<DialogClickEventArgs> dele, bool cancelable)
        {
            MsgBox(title, msg, LoadActivity.Activity, dele, cancelable);
            return;
        }

        public override void MsgBox(string title, string msg)
        {
            MsgBox(title, msg, (dialog, which) => { }, true);
        }

        public override void MsgBoxAndExit(string title, string msg)
        {
            MsgBox(title, msg, (_, __) => { Exit(); }, false);
            return;
        }

        public override void MsgBoxAndReLogin(string title, string msg)
        {
            LoadActivity.Activity.RunOnUiThread(() =>
                {
                    // A secondary activity is finished first so that the dialog and the re-login
                    // both start from the main activity.
                    if (LoadActivity.Activity != LoadActivity.MainActivity)
                        LoadActivity.Activity.Finish();

                    MsgBox(title, msg, LoadActivity.MainActivity, (_, __) =>
                        {
                            reLogin();
                        }, false);
                }
            );

            return;
        }

        public override void MsgBoxAndUpApp(string title, string msg, string upUrl, string downTitle, string downMsg, string downFileName)
        {
            MsgBox(title, msg, "立即更新", LoadActivity.Activity, (_, __) => { DownUpApp(upUrl, downTitle, downMsg, downFileName); }, false);
            return;
        }

        /// <summary>
        /// Queues the package for the public Downloads folder and registers a receiver for this
        /// download id on the current activity.
        /// </summary>
        void DownUpApp(string upUrl, string downTitle, string downMsg, string downFileName)
        {
            var currentactivity = LoadActivity.Activity;

            var downloadManager = (DownloadManager)currentactivity.GetSystemService(Context.DownloadService);
            var uri = Android.Net.Uri.Parse(upUrl);
            var request = new DownloadManager.Request(uri);

            request.SetTitle(downTitle);

            request.SetDescription(downMsg);
            request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, downFileName);

            var id = downloadManager.Enqueue(request);
            var intentFilter = new IntentFilter(DownloadManager.ActionDownloadComplete);

            currentactivity.RegisterReceiver(new CompleteReceiver(id), intentFilter);
            return;
        }

        public override void Exit()
        {
            Java.Lang.JavaSystem.Exit(0);
        }

        /// <summary>
        /// Returns true if it opened a dialog, and false without showing anything while one is
        /// still open. The dialog is not cancelable, so exist is reset only by pressing its button.
        /// </summary>
        public override bool OnlyMsgBox(string title, string msg)
        {
            if (!exist)
            {
                exist = true;
                MsgBox(title, msg, (_, __) => { exist = false; }, false);
                return true;
            }
            return false;
        }

        public override void MsgBoxMini(string msg)
        {
            try
            {
                var toast = Toast.MakeText(LoadActivity.Activity, msg, ToastLength.Short);
                toast.Show();
            }
            catch (Exception) { }
        }
    }

    /// <summary>
    /// Handles the download-complete broadcast for one download id and unregisters itself when that
    /// download finishes.
    /// </summary>
    class CompleteReceiver : BroadcastReceiver
    {
        long _id;

        public CompleteReceiver(long id)
        {
            _id = id;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // Broadcasts for other downloads are ignored, and a missing extra reads as 0.
            long downloadId = intent.GetLongExtra(DownloadManager.ExtraDownloadId, 0);
            if (downloadId != _id)
                return;

            String action = intent.Action;
            if (action.Equals(DownloadManager.ActionDownloadComplete))
            {
                context.UnregisterReceiver(this);
                var downManager = (DownloadManager)context.GetSystemService(Context.DownloadService);
                var fileUri = downManager.GetUriForDownloadedFile(downloadId);
                Toast.MakeText(context, fileUri == null ? "下载失败" : "下载完成", ToastLength.Long).Show();
                // A null URI means the download manager has no file, so no installer is opened.
                if (fileUri == null) return;

                Intent install = new Intent(Intent.ActionView);
                // NewTask is needed because the context may not be an activity, and the read grant
                // lets the installer open the file URI.
                install.AddFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
                install.SetDataAndType(fileUri, "application/vnd.android.package-archive");
                context.StartActivity(install);
            }
        }
    }
}
