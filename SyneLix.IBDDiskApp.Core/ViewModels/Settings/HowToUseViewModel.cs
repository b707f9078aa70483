/*
 * A screen's view model with no state or behaviour; its constructor is empty.
 */
using SyneLix.IBDDiskApp.Core.Classes;
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core.ViewModels.Settings
{
    public class HowToUseViewModel : MvxViewModel
    {
        public HowToUseViewModel()
        {
        }
    }
}
