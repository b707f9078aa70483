/*
 * A screen's view model with no state or behaviour; its constructor body is empty.
 */
using SyneLix.IBDDiskApp.Core.Classes;
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core.ViewModels.Patient
{
    public class PatientsProfileViewModel : MvxViewModel
    {
		public PatientsProfileViewModel()
        {
            
        }
    }
}
