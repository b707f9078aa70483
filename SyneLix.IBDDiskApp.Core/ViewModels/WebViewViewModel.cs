/*
 * Receives the local database context from the IoC container and keeps it in a read-only field;
 * the class declares no other members.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class WebViewViewModel : MvxViewModel
    {
        readonly ILocalDatabaseContext _localDatabaseContext;

        public WebViewViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;
        }
    }
}
