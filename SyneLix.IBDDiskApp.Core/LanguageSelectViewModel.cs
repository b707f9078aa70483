/*
 * View model that is given the local database context, the messenger and the localizer through its
 * constructor and holds a LanguageCode string.
 */
using System.Threading.Tasks;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.Native;
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core
{
    public class LanguageSelectViewModel: MvxViewModel
    {
        private readonly IMessenger _messenger;
        private readonly ILocalDatabaseContext _localDatabaseContext;
        private readonly ILocalizeResources _localizeResources;

        public LanguageSelectViewModel(ILocalDatabaseContext localDatabaseContext, IMessenger messenger, ILocalizeResources localizeResources)
        {
            _localDatabaseContext = localDatabaseContext;
            _messenger = messenger;
            _localizeResources = localizeResources;
        }

        private string _languageCode;
        /// <summary>
        /// Plain backing-field property that raises no PropertyChanged, so bound views are not told
        /// when code changes it.
        /// </summary>
        public string LanguageCode
        {
            get { return _languageCode; }
            set { _languageCode = value; }
        }

        /// <summary>
        /// Completes with true without reading LanguageCode or calling the injected services.
        /// </summary>
        public async Task<bool> UpdateLanguage()
        {
            return true;
        }

    }
}
