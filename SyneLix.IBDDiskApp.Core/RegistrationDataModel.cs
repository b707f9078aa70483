/*
 * Backs one bindable registration input entry. PlaceHolderText and Text raise PropertyChanged when
 * set. The underline flag, the input-view flag, the keyboard-type flag and the email-keyboard flag
 * only store their values, and Id is a plain integer.
 */
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core
{
    public class RegistrationDataModel: MvxViewModel
    {
        public RegistrationDataModel()
        {

        }

        public string PlaceHolderText
        {
            get { return _PlaceHolderText; }
            // Raising the change lets MvvmCross bindings refresh the shown text after code assigns
            // it.
            set { _PlaceHolderText = value; RaisePropertyChanged(() => PlaceHolderText); }
        }

        private string _PlaceHolderText;

        public string Text
        {
            get { return _Text; }
            set { _Text = value; RaisePropertyChanged(() => Text); }
        }
        private string _Text;

        /// <summary>
        /// Defaults to true, while the other three flags default to false. It raises no change
        /// notification, so later assignments are not pushed to bound views.
        /// </summary>
        public bool UnderLineRequired
        {
            get { return _UnderLineRequired; }
            set { _UnderLineRequired = value; }
        }
        private bool _UnderLineRequired = true;

        public int Id { get; set; }
        private bool _InputViewEnabled = false;
        /// <summary>
        /// The setter only stores the value.
        /// </summary>
        public bool InputViewEnabled
        {
            get { return _InputViewEnabled; }
            set { _InputViewEnabled = value;
                if (_InputViewEnabled)
                {

                }
            }
        }

        private bool _KeyboardTypeEnabled = false;
        public bool KeyboardTypeEnabled
        {
            get { return _KeyboardTypeEnabled; }
            set
            {
                _KeyboardTypeEnabled = value;
                if (_KeyboardTypeEnabled)
                {

                }
            }
        }

        private bool _emailKeyboardTypeEnabled = false;
        public bool EmailKeyboardTypeEnabled
        {
            get { return _emailKeyboardTypeEnabled; }
            set
            {
                _emailKeyboardTypeEnabled = value;
            }
        }
    }
}
