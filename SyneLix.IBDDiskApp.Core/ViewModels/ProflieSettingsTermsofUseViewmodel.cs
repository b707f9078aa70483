/*
 * MvvmCross view model with no members of its own.
 */
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class ProflieSettingsTermsofUseViewmodel : MvxViewModel
    {
    }
}
