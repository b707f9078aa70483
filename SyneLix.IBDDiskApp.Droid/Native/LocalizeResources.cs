/*
 * Looks up Android string resources by name for shared code. A key with no matching string
 * resource is returned unchanged, because GetIdentifier gives 0 for it.
 */
using Android.App;
using SyneLix.IBDDiskApp.Contracts.Native;

namespace SyneLix.IBDDiskApp.Droid.Native
{
    public class LocalizeResources : ILocalizeResources
    {
        readonly Android.Content.Context context;

        public LocalizeResources(Android.Content.Context context)
        {
            this.context = context;
        }

        public string GetResource(string key)
        {
            int id = context.Resources.GetIdentifier(key, "string", context.PackageName);
            return id == 0 ? key : context.Resources.GetString(id);
        }
    }
}
