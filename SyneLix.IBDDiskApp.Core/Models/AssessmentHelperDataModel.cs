/*
 * Plain holder for a selected item's title, content and image name, plus an integer InfoImage.
 */
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core.Models
{
    public class AssessmentHelperDataModel 
    {
        public string selectedItemTitle;
        public string selectedItemContent;
        public string selectedImage;
        public int InfoImage;
    }
}
