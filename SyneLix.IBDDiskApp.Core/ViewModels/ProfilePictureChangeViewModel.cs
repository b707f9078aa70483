/*
 * Holds the opacity and the enabled flag of a save control, which start at 0.5 and false; each
 * setter raises a change notification so bound views update.
 */
using MvvmCross.Core.ViewModels;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class ProfilePictureChangeViewModel : MvxViewModel
    {
        #region Private Variables

        private float _SaveAlpha = 0.5f;
        private bool _SaveEnabled = false;
        #endregion

        #region Properties

        public ProfilePictureChangeViewModel( )
        {

        }
        public float SaveAlpha
        {
            get { return _SaveAlpha; }
            set { _SaveAlpha = value;
                RaisePropertyChanged(() => SaveAlpha);
            }
        }
        public bool SaveEnabled
        {
            get { return _SaveEnabled; }
            set
            {
                _SaveEnabled = value;
                RaisePropertyChanged(() => SaveEnabled);
            }
        }

        #endregion
    }
}
