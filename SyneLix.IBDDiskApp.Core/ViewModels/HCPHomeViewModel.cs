/*
 * MvvmCross view model with only an empty constructor; it adds no state, commands or behaviour to
 * its base class.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Core.Classes;
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class HCPHomeViewModel : MvxViewModel
    {
        public HCPHomeViewModel()
        {
        }
    }
}
