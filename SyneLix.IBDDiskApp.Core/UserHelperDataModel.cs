/*
 * Pairs a helper message string with an image name string.
 */
namespace SyneLix.IBDDiskApp.Core
{
    public class UserHelperDataModel
    {
        public string HelperMessage { get; set;}
        public string ImageName { get; set; }
    }
}
