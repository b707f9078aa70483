// Stand-in for the Android support libraries (V4 App/Content/View/Widget/Fingerprint/OS, V7 AppCompat/RecyclerView/
// CardView, Design) on a console "device", written from the app's callers. Fragments run their lifecycle under
// their FragmentManager; list-like views ask their adapter for every row in the device's layout pass.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.StandIn;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        internal int StandInState;               // 0 none, 1 created, 2 activity created, 3 started, 4 resumed
        internal FragmentManager StandInManager;
        internal FragmentManager StandInChildManager;
        internal FragmentActivity StandInHost;
        internal Fragment StandInParentFragment;
        internal bool StandInHidden, StandInDetached, StandInRemoving, StandInCreated;
        internal ViewGroup StandInContainer;

        public Fragment() { }
        public Fragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public FragmentActivity Activity => StandInHost;
        public Context Context => StandInHost;
        public Android.Content.Res.Resources Resources
            => StandInHost?.Resources ?? throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to a context.");
        public Bundle Arguments { get; set; }
        public Android.Views.View View { get; internal set; }
        public FragmentManager FragmentManager => StandInManager;
        public bool IsAdded => StandInManager != null && StandInManager.StandInAdded.Contains(this);
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        internal int StandInContainerId;
        public bool RetainInstance { get; set; }
        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => StandInRequireHost().StartActivity(intent);
        public void StartActivityForResult(Intent intent, int requestCode) => StandInRequireHost().StandInStartActivityFromFragment(this, intent, requestCode);
        FragmentActivity StandInRequireHost() => StandInHost ?? throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to Activity");

        public virtual void OnAttach(Context context) { if (context is Android.App.Activity a) OnAttach(a); }
        public virtual void OnAttach(Android.App.Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnViewStateRestored(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public virtual LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState) => new LayoutInflater(StandInHost);
        internal virtual void StandInAfterActivityCreated() { }
        internal virtual void StandInAfterStart() { }
        internal virtual void StandInBeforeStop() { }
        internal virtual void StandInBeforeDestroyView() { }
        public override string ToString() => GetType().Name + "{" + (Tag != null ? " tag=" + Tag : "") + (Id != 0 ? " id=0x" + Id.ToString("x") : "") + "}";
    }

    public interface IBackStackEntry { string Name { get; } int Id { get; } }

    public class FragmentManager : Java.Lang.Object
    {
        public interface IOnBackStackChangedListener { void OnBackStackChanged(); }
        internal readonly FragmentActivity StandInActivity;
        internal readonly Fragment StandInParent;
        internal readonly List<Fragment> StandInAdded = new List<Fragment>();
        internal readonly List<Fragment> StandInActive = new List<Fragment>();
        internal readonly List<FragmentTransaction> StandInBackStack = new List<FragmentTransaction>();
        readonly List<FragmentTransaction> pending = new List<FragmentTransaction>();
        readonly List<IOnBackStackChangedListener> backStackListeners = new List<IOnBackStackChangedListener>();
        internal int StandInHostState;
        bool executing;
        int nextIndex;

        internal FragmentManager(FragmentActivity activity, Fragment parent) { StandInActivity = activity; StandInParent = parent; }

        public event EventHandler BackStackChanged;
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => tag == null ? null : StandInAdded.LastOrDefault(f => f.Tag == tag) ?? StandInActive.LastOrDefault(f => f.Tag == tag);
        public int BackStackEntryCount => StandInBackStack.Count;
        public void PopBackStack() => Device.Post(() => PopBackStackImmediate(), 0, this);
        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (StandInBackStack.Count == 0) return false;
            var t = StandInBackStack[StandInBackStack.Count - 1];
            StandInBackStack.RemoveAt(StandInBackStack.Count - 1);
            t.StandInReverse();
            RaiseBackStackChanged();
            return true;
        }
        void RaiseBackStackChanged() { foreach (var l in backStackListeners.ToList()) l.OnBackStackChanged(); BackStackChanged?.Invoke(this, EventArgs.Empty); }

        internal int StandInEnqueue(FragmentTransaction t)
        {
            pending.Add(t);
            Device.Post(() => ExecutePendingTransactions(), 0, this);
            return t.AddToBackStackRequested ? nextIndex++ : -1;
        }
        public bool ExecutePendingTransactions()
        {
            if (executing) return false;
            bool did = false;
            executing = true;
            try
            {
                while (pending.Count > 0)
                {
                    var t = pending[0]; pending.RemoveAt(0);
                    StandInRun(t); did = true;
                }
            }
            finally { executing = false; }
            return did;
        }
        internal void StandInRunNow(FragmentTransaction t)
        {
            ExecutePendingTransactions();
            StandInRun(t);
        }
        void StandInRun(FragmentTransaction t)
        {
            t.StandInExecute();
            if (t.AddToBackStackRequested) { StandInBackStack.Add(t); RaiseBackStackChanged(); }
        }

        // ---- state machine
        internal ViewGroup StandInFindContainer(Fragment f)
        {
            if (f.StandInContainerId == 0) return null;
            Android.Views.View root = StandInParent != null ? StandInParent.View : StandInActivity?.Window.DecorView;
            var v = root?.FindViewById(f.StandInContainerId);
            if (v == null && StandInParent == null) v = StandInActivity?.FindViewById(f.StandInContainerId);
            if (v == null)
                throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.StandInContainerId.ToString("x") + " (" + (Device.Res.NameOf(f.StandInContainerId) ?? "unknown") + ") for fragment " + f);
            return v as ViewGroup ?? throw new Java.Lang.IllegalArgumentException("View for id 0x" + f.StandInContainerId.ToString("x") + " is not a ViewGroup");
        }

        internal void StandInAddFragment(Fragment f)
        {
            if (StandInAdded.Contains(f)) throw new Java.Lang.IllegalStateException("Fragment already added: " + f);
            StandInAdded.Add(f);
            if (!StandInActive.Contains(f)) StandInActive.Add(f);
            f.StandInRemoving = false; f.StandInDetached = false;
            StandInMoveTo(f, StandInHostState);
        }
        internal void StandInRemoveFragment(Fragment f, bool keepForBackStack)
        {
            StandInAdded.Remove(f);
            f.StandInRemoving = true;
            StandInMoveTo(f, keepForBackStack ? Math.Min(1, f.StandInState) : 0);
            if (!keepForBackStack) { StandInActive.Remove(f); }
        }
        internal void StandInDetachFragment(Fragment f) { StandInAdded.Remove(f); f.StandInDetached = true; StandInMoveTo(f, Math.Min(1, f.StandInState)); }
        internal void StandInAttachFragment(Fragment f) { f.StandInDetached = false; if (!StandInAdded.Contains(f)) StandInAdded.Add(f); StandInMoveTo(f, StandInHostState); }
        internal void StandInSetHidden(Fragment f, bool hidden)
        {
            if (f.StandInHidden == hidden) return;
            f.StandInHidden = hidden;
            if (f.View != null) f.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            f.OnHiddenChanged(hidden);
        }

        internal void StandInDispatch(int state)
        {
            StandInHostState = state;
            ExecutePendingTransactions();
            foreach (var f in StandInAdded.ToList()) StandInMoveTo(f, state);
        }

        internal void StandInMoveTo(Fragment f, int target)
        {
            if (f.StandInDetached || f.StandInRemoving) target = Math.Min(target, f.StandInRemoving && !StandInActive.Contains(f) ? 0 : 1);
            while (f.StandInState < target)
            {
                switch (f.StandInState)
                {
                    case 0:
                        f.StandInManager = this; f.StandInHost = StandInActivity; f.StandInParentFragment = StandInParent;
                        f.OnAttach((Context)StandInActivity);
                        // OnCreate and every later lifecycle call in this stub get a null Bundle,
                        // because no fragment state is ever saved or restored; Android passes the
                        // saved state when it re-creates a fragment.
                        if (!f.StandInCreated || !f.RetainInstance) { f.OnCreate(null); f.StandInCreated = true; }
                        f.StandInState = 1;
                        f.StandInChildManager?.StandInDispatch(1);
                        break;
                    case 1:
                        var container = StandInFindContainer(f);
                        f.StandInContainer = container;
                        var inflater = f.OnGetLayoutInflater(null);
                        var view = f.OnCreateView(inflater, container, null);
                        f.View = view;
                        if (view != null)
                        {
                            if (container != null) { view.StandInParent?.RemoveView(view); container.AddView(view); }
                            if (f.StandInHidden) view.Visibility = ViewStates.Gone;
                            f.OnViewCreated(view, null);
                        }
                        f.OnActivityCreated(null);
                        f.StandInAfterActivityCreated();
                        f.OnViewStateRestored(null);
                        f.StandInState = 2;
                        f.StandInChildManager?.StandInDispatch(2);
                        break;
                    case 2:
                        f.OnStart(); f.StandInState = 3;
                        f.StandInAfterStart();
                        f.StandInChildManager?.StandInDispatch(3);
                        break;
                    case 3:
                        f.OnResume(); f.StandInState = 4;
                        f.StandInChildManager?.StandInDispatch(4);
                        break;
                }
            }
            while (f.StandInState > target)
            {
                switch (f.StandInState)
                {
                    case 4: f.StandInChildManager?.StandInDispatch(3); f.OnPause(); f.StandInState = 3; break;
                    case 3: f.StandInChildManager?.StandInDispatch(2); f.StandInBeforeStop(); f.OnStop(); f.StandInState = 2; break;
                    case 2:
                        f.StandInChildManager?.StandInDispatch(1);
                        f.StandInBeforeDestroyView();
                        f.OnDestroyView();
                        if (f.View != null) f.View.StandInParent?.RemoveView(f.View);
                        f.View = null; f.StandInContainer = null;
                        f.StandInState = 1; break;
                    case 1:
                        f.StandInChildManager?.StandInDispatch(0);
                        if (!f.RetainInstance) { f.OnDestroy(); f.StandInCreated = false; }
                        f.OnDetach();
                        f.StandInManager = null; f.StandInHost = null; f.StandInParentFragment = null; f.StandInChildManager = null;
                        f.StandInState = 0; break;
                }
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object, IBackStackEntry
    {
        enum Op { Add, Replace, Remove, Hide, Show, Detach, Attach }
        class Step { public Op Op; public Fragment F; public int Container; public string Tag; public List<Fragment> Removed = new List<Fragment>(); }
        readonly FragmentManager fm;
        readonly List<Step> steps = new List<Step>();
        bool committed;
        internal bool AddToBackStackRequested;
        public string Name { get; private set; }
        public int Id { get; private set; } = -1;
        internal FragmentTransaction(FragmentManager fm) { this.fm = fm; }

        FragmentTransaction Do(Op op, Fragment f, int container = 0, string tag = null)
        {
            if (f == null) throw new Java.Lang.IllegalArgumentException("fragment is null");
            steps.Add(new Step { Op = op, F = f, Container = container, Tag = tag });
            return this;
        }
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do(Op.Add, fragment, containerViewId, tag);
        public FragmentTransaction Add(Fragment fragment, string tag) => Do(Op.Add, fragment, 0, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(Op.Replace, fragment, containerViewId);
        public FragmentTransaction Remove(Fragment fragment) => Do(Op.Remove, fragment);
        public FragmentTransaction Detach(Fragment fragment) => Do(Op.Detach, fragment);
        public FragmentTransaction Attach(Fragment fragment) => Do(Op.Attach, fragment);
        public FragmentTransaction AddToBackStack(string name) { AddToBackStackRequested = true; Name = name; return this; }
        void CheckCommit() { if (committed) throw new Java.Lang.IllegalStateException("commit already called"); committed = true; }
        public int Commit() { CheckCommit(); Id = fm.StandInEnqueue(this); return Id; }
        public int CommitAllowingStateLoss() => Commit();
        public void CommitNow() { CheckCommit(); if (AddToBackStackRequested) throw new Java.Lang.IllegalStateException("This transaction is already being added to the back stack"); fm.StandInRunNow(this); }
        public void CommitNowAllowingStateLoss() => CommitNow();

        internal void StandInExecute()
        {
            foreach (var s in steps)
            {
                var f = s.F;
                switch (s.Op)
                {
                    case Op.Add:
                    case Op.Replace:
                        if (s.Op == Op.Replace)
                            foreach (var old in fm.StandInAdded.Where(g => g.StandInContainerId == s.Container && g != f).ToList())
                            { s.Removed.Add(old); fm.StandInRemoveFragment(old, AddToBackStackRequested); }
                        if (s.Tag != null) f.Tag = s.Tag;
                        if (s.Container != 0) { f.StandInContainerId = s.Container; f.Id = s.Container; }
                        fm.StandInAddFragment(f);
                        break;
                    case Op.Remove: fm.StandInRemoveFragment(f, AddToBackStackRequested); break;
                    case Op.Hide: fm.StandInSetHidden(f, true); break;
                    case Op.Show: fm.StandInSetHidden(f, false); break;
                    case Op.Detach: fm.StandInDetachFragment(f); break;
                    case Op.Attach: fm.StandInAttachFragment(f); break;
                }
            }
        }
        internal void StandInReverse()
        {
            for (int i = steps.Count - 1; i >= 0; i--)
            {
                var s = steps[i]; var f = s.F;
                switch (s.Op)
                {
                    case Op.Add: fm.StandInRemoveFragment(f, false); break;
                    case Op.Replace:
                        fm.StandInRemoveFragment(f, false);
                        foreach (var old in s.Removed) { old.StandInRemoving = false; fm.StandInAddFragment(old); }
                        break;
                    case Op.Remove: f.StandInRemoving = false; fm.StandInAddFragment(f); break;
                    case Op.Hide: fm.StandInSetHidden(f, false); break;
                    case Op.Show: fm.StandInSetHidden(f, true); break;
                    case Op.Detach: fm.StandInAttachFragment(f); break;
                    case Op.Attach: fm.StandInDetachFragment(f); break;
                }
            }
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager fm;
        readonly List<Fragment> forResult = new List<Fragment>();
        public FragmentActivity() { }
        public FragmentActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public FragmentManager SupportFragmentManager => fm ?? (fm = new FragmentManager(this, null));

        internal void StandInStartActivityFromFragment(Fragment f, Intent intent, int requestCode)
        {
            if (requestCode == -1) { StartActivity(intent); return; }
            if ((requestCode & 0xffff0000) != 0) throw new Java.Lang.IllegalArgumentException("Can only use lower 16 bits for requestCode");
            forResult.Add(f);
            StartActivityForResult(intent, (forResult.Count << 16) + requestCode);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            int index = (requestCode >> 16) - 1;
            if (index >= 0 && index < forResult.Count)
            {
                var f = forResult[index];
                f.OnActivityResult(requestCode & 0xffff, (int)resultCode, data);
                return;
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate()) base.OnBackPressed();
        }

        internal override void StandInCreate(Bundle b) { base.StandInCreate(b); SupportFragmentManager.StandInDispatch(1); SupportFragmentManager.StandInDispatch(2); }
        internal override void StandInStart() { base.StandInStart(); SupportFragmentManager.StandInDispatch(3); }
        internal override void StandInResume() { base.StandInResume(); SupportFragmentManager.StandInDispatch(4); }
        internal override void StandInPause() { SupportFragmentManager.StandInDispatch(3); base.StandInPause(); }
        internal override void StandInStop() { SupportFragmentManager.StandInDispatch(2); base.StandInStop(); }
        internal override void StandInDestroy() { SupportFragmentManager.StandInDispatch(0); SupportFragmentManager.StandInHostState = -1; base.StandInDestroy(); }
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        bool dismissed = true, viewDestroyed;
        public DialogFragment() { }
        public DialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Android.App.Dialog Dialog { get; private set; }
        public bool ShowsDialog { get; set; } = true;
        public bool Cancelable { get; set; } = true;
        /// <summary>
        /// Stays 0 here, because this stub has no SetStyle, the Android method that sets a
        /// DialogFragment's style and theme.
        /// </summary>
        public int Theme { get; private set; }

        public void Show(FragmentManager manager, string tag) { dismissed = false; manager.BeginTransaction().Add(this, tag).Commit(); }
        public int Show(FragmentTransaction transaction, string tag) { dismissed = false; return transaction.Add(this, tag).Commit(); }
        public virtual void Dismiss() => DismissInternal();
        void DismissInternal()
        {
            if (dismissed) return;
            dismissed = true;
            if (Dialog != null) Dialog.Dismiss();
            viewDestroyed = true;
            if (StandInManager != null && IsAdded) StandInManager.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new Android.App.Dialog(Activity, Theme);
        public virtual void OnCancel(IDialogInterface dialog) { }
        public virtual void OnDismiss(IDialogInterface dialog) { if (!viewDestroyed) DismissInternal(); }

        public override LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState)
        {
            if (!ShowsDialog) return base.OnGetLayoutInflater(savedInstanceState);
            Dialog = OnCreateDialog(savedInstanceState);
            if (Dialog != null) { Dialog.StandInFragmentOwner = this; return new LayoutInflater(Dialog.Context ?? Activity); }
            return base.OnGetLayoutInflater(savedInstanceState);
        }
        internal override void StandInAfterActivityCreated()
        {
            if (!ShowsDialog || Dialog == null) return;
            if (View != null) { if (View.StandInParent != null) throw new Java.Lang.IllegalStateException("DialogFragment can not be attached to a container view"); Dialog.SetContentView(View); }
            Dialog.OwnerActivity = Activity;
            Dialog.SetCancelable(Cancelable);
        }
        internal override void StandInAfterStart()
        {
            if (Dialog == null) return;
            viewDestroyed = false;
            dismissed = false;
            Dialog.Show();
        }
        /// <summary>
        /// Does nothing here, so the dialog stays showing while the fragment is stopped; Android's
        /// DialogFragment hides its dialog in OnStop and shows it again in OnStart.
        /// </summary>
        internal override void StandInBeforeStop() { }
        internal override void StandInBeforeDestroyView()
        {
            if (Dialog == null) return;
            viewDestroyed = true;
            if (Dialog.IsShowing) Dialog.Dismiss();
            Dialog.StandInFragmentOwner = null;
            Dialog = null;
        }
        internal void StandInDialogCancelled(Android.App.Dialog d) => OnCancel(d);
        internal void StandInDialogDismissed(Android.App.Dialog d) => OnDismiss(d);
    }

    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager fm;
        FragmentTransaction cur;
        protected FragmentPagerAdapter(FragmentManager fm) { this.fm = fm; }
        public abstract Fragment GetItem(int position);
        public virtual long GetItemId(int position) => position;
        public override void StartUpdate(ViewGroup container) { }
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (cur == null) cur = fm.BeginTransaction();
            var name = "android:switcher:" + container.Id + ":" + GetItemId(position);
            var f = fm.FindFragmentByTag(name);
            if (f != null && fm.StandInActive.Contains(f)) cur.Attach(f);
            else { f = GetItem(position); cur.Add(container.Id, f, name); }
            return f;
        }
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (cur == null) cur = fm.BeginTransaction();
            cur.Detach((Fragment)@object);
        }
        public override void FinishUpdate(ViewGroup container)
        {
            if (cur == null) return;
            var t = cur; cur = null;
            t.CommitNowAllowingStateLoss();
        }
        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }

    public class NotificationCompat : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { n.When = Java.Lang.JavaSystem.CurrentTimeMillis(); }
            public Builder(Context context, string channelId) : this(context) { n.StandInChannelId = channelId; }
            public Builder SetContentTitle(string title) { n.StandInTitle = title; return this; }
            public Builder SetContentText(string text) { n.StandInText = text; return this; }
            public Builder SetSmallIcon(int icon) { n.Icon = icon; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.Flags = autoCancel ? n.Flags | NotificationFlags.AutoCancel : n.Flags & ~NotificationFlags.AutoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Notification Build() => n;
        }
    }
}

namespace Android.Support.V4.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        /// <summary>
        /// Always Granted in this stub, whatever the permission; Android checks whether the app
        /// actually holds it.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
        /// <summary>
        /// A null context falls back to the device's application here, where Android's
        /// ContextCompat.GetColor needs a context.
        /// </summary>
        public static int GetColor(Context context, int id) => (context ?? Device.Application).Resources.GetColor(id).ToArgb();
    }

    /// <summary>
    /// GetUriForFile ignores the provider's configured paths and maps every file under root;
    /// Android's FileProvider throws IllegalArgumentException for a file outside its configured
    /// paths.
    /// </summary>
    public class FileProvider : ContentProvider
    {
        /// <summary>content://AUTHORITY/root/ABSOLUTE/PATH (the "root-path" form); Device.FilePathOf maps it back.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
            => Android.Net.Uri.Parse("content://" + authority + "/root" + string.Join("/", file.AbsolutePath.Split('/').Select(Uri.EscapeDataString)));
    }

    public class ContentProvider : Java.Lang.Object { }
}

namespace Android.Support.V4.OS
{
    public class CancellationSignal : Java.Lang.Object
    {
        public CancellationSignal() { }
        public bool IsCanceled { get; private set; }
        public event EventHandler CancelEvent;
        public void Cancel() { if (IsCanceled) return; IsCanceled = true; CancelEvent?.Invoke(this, EventArgs.Empty); }
    }
}

namespace Android.Support.V4.Hardware.Fingerprint
{
    /// <summary>The device has a sensor and one enrolled finger; Android.StandIn.Device.TouchFinger() authenticates.</summary>
    public class FingerprintManagerCompat : Java.Lang.Object
    {
        FingerprintManagerCompat() { }
        public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat();
        public bool IsHardwareDetected => true;
        public bool HasEnrolledFingerprints => true;
        /// <summary>
        /// The flags and handler arguments are ignored in this stub; Android delivers the callbacks
        /// on the given handler's looper.
        /// </summary>
        public void Authenticate(CryptoObject crypto, int flags, Android.Support.V4.OS.CancellationSignal cancel, AuthenticationCallback callback, Handler handler)
            => Device.StartFingerprint(crypto, cancel, callback);

        public class CryptoObject : Java.Lang.Object
        {
        }
        public class AuthenticationResult : Java.Lang.Object
        {
            public AuthenticationResult(CryptoObject crypto) { CryptoObject = crypto; }
            public CryptoObject CryptoObject { get; }
        }
        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            protected AuthenticationCallback() { }
            public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString) { }
            public virtual void OnAuthenticationFailed() { }
            public virtual void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString) { }
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
        }
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1, PositionNone = -2;
        internal event Action StandInChanged;
        protected PagerAdapter() { }
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new NotSupportedException("Required method destroyItem was not overridden");
        public virtual void StartUpdate(ViewGroup container) { }
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
    }

    /// <summary>Shows the current page only; pages come from the adapter in the device's layout pass.</summary>
    public class ViewPager : ViewGroup
    {
        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }
        public class PageSelectedEventArgs : EventArgs { public PageSelectedEventArgs(int position) { Position = position; } public int Position { get; } }
        public class PageScrolledEventArgs : EventArgs { public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels) { Position = position; PositionOffset = positionOffset; PositionOffsetPixels = positionOffsetPixels; } public int Position { get; } public float PositionOffset { get; } public int PositionOffsetPixels { get; } }
        public class PageScrollStateChangedEventArgs : EventArgs { public PageScrollStateChangedEventArgs(int state) { State = state; } public int State { get; } }
        public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;

        PagerAdapter adapter;
        int current;
        readonly Dictionary<int, Java.Lang.Object> pages = new Dictionary<int, Java.Lang.Object>();
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        IOnPageChangeListener single;
        internal bool StandInNeedsPopulate;

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public event EventHandler<PageScrolledEventArgs> PageScrolled;
        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.StandInChanged -= Changed;
                    adapter.StartUpdate(this);
                    foreach (var kv in pages.ToList()) adapter.DestroyItem(this, kv.Key, kv.Value);
                    adapter.FinishUpdate(this);
                    pages.Clear();
                    RemoveAllViews();
                }
                adapter = value; current = 0;
                if (adapter != null) adapter.StandInChanged += Changed;
                Changed();
            }
        }
        void Changed() { StandInNeedsPopulate = true; Device.Dirty(); }
        public int CurrentItem { get => current; set => SetCurrentItem(value, true); }
        /// <summary>
        /// smoothScroll is ignored and the page switches at once, so listeners never see the
        /// settling scroll state that Android reports for an animated change.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0) return;
            item = Math.Max(0, Math.Min(adapter.Count - 1, item));
            if (item == current && pages.ContainsKey(item)) return;
            var changed = item != current;
            current = item;
            Changed();
            if (changed)
            {
                Dispatch(l => l.OnPageSelected(item)); PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
                Dispatch(l => l.OnPageScrolled(item, 0f, 0)); PageScrolled?.Invoke(this, new PageScrolledEventArgs(item, 0f, 0));
                Dispatch(l => l.OnPageScrollStateChanged(ScrollStateIdle)); PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(ScrollStateIdle));
            }
        }
        void Dispatch(Action<IOnPageChangeListener> a) { if (single != null) a(single); foreach (var l in listeners.ToList()) a(l); }
        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);
        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => listeners.Remove(listener);

        /// <summary>
        /// Only the current page is instantiated and kept; Android's ViewPager by default also
        /// keeps one page on each side of it (offscreen page limit 1).
        /// </summary>
        internal void StandInPopulate()
        {
            StandInNeedsPopulate = false;
            if (adapter == null) return;
            var count = adapter.Count;
            if (count == 0) { current = 0; }
            else current = Math.Max(0, Math.Min(count - 1, current));
            adapter.StartUpdate(this);
            foreach (var kv in pages.ToList())
                if (kv.Key != current || kv.Key >= count || adapter.GetItemPosition(kv.Value) == PagerAdapter.PositionNone)
                { adapter.DestroyItem(this, kv.Key, kv.Value); pages.Remove(kv.Key); }
            if (count > 0 && !pages.ContainsKey(current)) pages[current] = adapter.InstantiateItem(this, current);
            if (count > 0) adapter.SetPrimaryItem(this, current, pages[current]);
            adapter.FinishUpdate(this);
            // keep only the current page's view(s) as children
            if (count > 0)
                foreach (var c in StandInChildren.ToList()) if (!adapter.IsViewFromObject(c, pages[current])) RemoveView(c);
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        public class DrawerOpenedEventArgs : EventArgs { public DrawerOpenedEventArgs(Android.Views.View drawerView) { DrawerView = drawerView; } public Android.Views.View DrawerView { get; } }
        public class DrawerClosedEventArgs : EventArgs { public DrawerClosedEventArgs(Android.Views.View drawerView) { DrawerView = drawerView; } public Android.Views.View DrawerView { get; } }
        readonly HashSet<Android.Views.View> open = new HashSet<Android.Views.View>();
        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;
        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;
        /// <summary>
        /// Start and left, and end and right, count as the same side here, as in a left-to-right
        /// layout; Android resolves start and end by the layout direction.
        /// </summary>
        static string Side(Android.Views.View v) { v.StandInAttributes.TryGetValue("layout_gravity", out var g); g = (g ?? "").ToLowerInvariant(); return g.Contains("start") || g.Contains("left") ? "start" : g.Contains("end") || g.Contains("right") ? "end" : null; }
        static string Side(int gravity) => (gravity & 0x800007) == (int)GravityFlags.End || (gravity & 7) == (int)GravityFlags.Right && (gravity & 0x800000) == 0 ? "end" : "start";
        internal bool StandInIsDrawer(Android.Views.View child) => Side(child) != null;
        internal bool StandInIsOpen(Android.Views.View child) => open.Contains(child);
        internal override bool StandInChildShown(Android.Views.View child) => !StandInIsDrawer(child) || open.Contains(child);
        Android.Views.View Find(int gravity) => StandInChildren.FirstOrDefault(c => Side(c) == Side(gravity));
        public void OpenDrawer(int gravity) => OpenDrawer(Find(gravity));
        /// <summary>
        /// The drawer opens at once and DrawerOpened fires immediately here, and CloseDrawer works
        /// the same way; Android animates the drawer and raises the event when the slide finishes.
        /// </summary>
        public void OpenDrawer(Android.Views.View drawer) { if (drawer == null || !open.Add(drawer)) return; Device.Dirty(); DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(drawer)); }
        public void CloseDrawer(int gravity) => CloseDrawer(Find(gravity));
        public void CloseDrawer(Android.Views.View drawer) { if (drawer == null || !open.Remove(drawer)) return; Device.Dirty(); DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(drawer)); }
        public bool IsDrawerOpen(int gravity) { var d = Find(gravity); return d != null && open.Contains(d); }
    }
}

namespace Android.Support.V7.App
{
    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar(AppCompatActivity activity) { Activity = activity; }
        internal readonly AppCompatActivity Activity;
        public string Title { get; set; }
    }

    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        ActionBar actionBar;
        public AppCompatActivity() { }
        public AppCompatActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public ActionBar SupportActionBar => actionBar ?? (actionBar = new ActionBar(this));
        /// <summary>
        /// Always finishes the activity and returns true here; Android's version navigates to the
        /// parent activity declared for it and returns false when there is none.
        /// </summary>
        public virtual bool OnSupportNavigateUp() { Finish(); return true; }
        public override void SetContentView(int layoutResID) => base.SetContentView(layoutResID);
        /// <summary>What the toolbar's up button does: OnOptionsItemSelected(android.R.id.home), else OnSupportNavigateUp.</summary>
        internal void StandInNavigateUp()
        {
            if (!OnOptionsItemSelected(new StandInMenuItem(Android.Resource.Id.Home, "home"))) OnSupportNavigateUp();
        }
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        /// <summary>
        /// The theme argument is dropped in this stub; Android's AppCompatDialog applies it.
        /// </summary>
        public AppCompatDialog(Context context, int theme) : base(context) { }
    }

    public class AppCompatDialogFragment : Android.Support.V4.App.DialogFragment
    {
        public AppCompatDialogFragment() { }
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new AppCompatDialog(Activity, Theme);
    }

    /// <summary>The AppCompat alert dialog; derives from Android.App.Dialog (see shared/gaps/external.md §2 item 7).</summary>
    public class AlertDialog : Android.App.Dialog
    {
        protected internal AlertDialog(Context context) : base(context) { StandInIsAlert = true; }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly AlertDialog dialog;
            public Builder(Context context) { this.context = context; dialog = new AlertDialog(context); }
            public Builder SetView(Android.Views.View view) { dialog.StandInCustomView = view; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            /// <summary>
            /// Returns the same dialog on every call here; Android's Builder creates a new
            /// AlertDialog each time Create is called.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }
}

namespace Android.Support.V7.Widget
{
    /// <summary>Rows are real child views: the adapter creates and binds a holder per item in the device's layout pass.</summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const long NoId = -1;

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> StandInViews = new List<RecyclerView>();
            protected Adapter() { }
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => NoId;
            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnViewRecycled(Java.Lang.Object holder) { }
            /// <summary>
            /// NotifyDataSetChanged is the only change notification in this stub; the item-level
            /// Notify methods of Android's adapter are absent.
            /// </summary>
            void Changed() { foreach (var r in StandInViews) r.StandInNeedsPopulate = true; Device.Dirty(); }
            public void NotifyDataSetChanged() => Changed();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            internal int StandInPosition = NoPosition;
            internal int StandInViewType;
            protected ViewHolder(Android.Views.View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null");
            }
            public Android.Views.View ItemView { get; }
            public long ItemId { get; internal set; } = NoId;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView StandInView;
        }

        Adapter adapter;
        LayoutManager layout;
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        internal bool StandInNeedsPopulate;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RecyclerView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null) { this.adapter.StandInViews.Remove(this); this.adapter.OnDetachedFromRecyclerView(this); }
            foreach (var h in holders) this.adapter?.OnViewRecycled(h);
            holders.Clear(); RemoveAllViews();
            this.adapter = adapter;
            if (adapter != null) { adapter.StandInViews.Add(this); adapter.OnAttachedToRecyclerView(this); }
            StandInNeedsPopulate = true; Device.Dirty();
        }
        public void SetLayoutManager(LayoutManager layout) { this.layout = layout; if (layout != null) layout.StandInView = this; StandInNeedsPopulate = true; Device.Dirty(); }
        /// <summary>Stand-in only: the holders of the rows, in adapter order.</summary>
        public IList<ViewHolder> StandInHolders => holders.ToList();

        /// <summary>Stand-in only: raised when the device user swipes row N (for the swipe-menu stand-in).</summary>
        public event EventHandler<int> StandInRowSwiped;
        /// <summary>Stand-in only: tell the list that row N was swiped.</summary>
        public void StandInSwipe(int row) => StandInRowSwiped?.Invoke(this, row);

        /// <summary>
        /// Every row in the adapter is created or bound on each pass here; Android's RecyclerView
        /// binds only the rows that the layout manager lays out on screen and recycles the rest.
        /// </summary>
        internal void StandInPopulate()
        {
            StandInNeedsPopulate = false;
            if (adapter == null) { RemoveAllViews(); return; }
            // as on Android: no layout manager, no rows
            if (layout == null) { RemoveAllViews(); return; }
            var count = adapter.ItemCount;
            var old = holders.ToList();
            holders.Clear();
            for (int i = 0; i < count; i++)
            {
                var type = adapter.GetItemViewType(i);
                ViewHolder h = i < old.Count && old[i] != null && old[i].StandInViewType == type ? old[i] : null;
                if (h == null)
                {
                    h = adapter.OnCreateViewHolder(this, type);
                    if (h == null) throw new Java.Lang.IllegalStateException("OnCreateViewHolder returned null");
                    h.StandInViewType = type;
                }
                else old[i] = null;
                h.StandInPosition = i;
                h.ItemId = adapter.GetItemId(i);
                holders.Add(h);
                adapter.OnBindViewHolder(h, i, new List<Java.Lang.Object>());
            }
            foreach (var h in old) if (h != null) { h.StandInPosition = NoPosition; adapter.OnViewRecycled(h); }
            RemoveAllViews();
            foreach (var h in holders) { h.ItemView.StandInParent?.RemoveView(h.ItemView); AddView(h.ItemView); }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public LinearLayoutManager(Context context) { Orientation = Vertical; }
        public int Orientation { get; set; }
    }

    public class Toolbar : ViewGroup
    {
        internal Android.Support.V7.App.AppCompatActivity StandInActivity;
        public Toolbar(Context context) : base(context) { }
        string title;
        public string Title { get => StandInActivity?.SupportActionBar.Title ?? title; set { title = value; if (StandInActivity != null) StandInActivity.SupportActionBar.Title = value; Device.Dirty(); } }
    }

    public class PopupMenu : Java.Lang.Object
    {
    }
}

namespace Android.Support.Design.Widget
{
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
