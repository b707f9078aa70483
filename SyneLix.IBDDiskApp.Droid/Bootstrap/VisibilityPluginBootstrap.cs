/*
 * Registers the MvvmCross Visibility plugin loader through an empty bootstrap action class.
 */
using Android.Runtime;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Visibility;

namespace SyneLix.IBDDiskApp.Droid.Bootstrap
{
    [Preserve(AllMembers = true)]
    public class VisibilityPluginBootstrap
         : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
