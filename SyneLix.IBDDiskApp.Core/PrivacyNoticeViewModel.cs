/*
 * View model with no state or behaviour of its own beyond MvxViewModel.
 */
using SyneLix.IBDDiskApp.Core.ViewModels.Patient;
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core
{
    public class PrivacyNoticeViewModel: MvxViewModel
    {
        public PrivacyNoticeViewModel()
        {

        }
    }
}
