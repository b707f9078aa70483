/*
 * Wraps the local database's ClearDatabase for the settings screen and returns its result.
 */
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Contracts.Native;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System;

namespace SyneLix.IBDDiskApp.Core.ViewModels
{
    public class SettingsViewModel : MvxViewModel
    {
        private readonly ILocalDatabaseContext _localDatabaseContext;

        public SettingsViewModel(ILocalDatabaseContext localDatabaseContext)
        {
            _localDatabaseContext = localDatabaseContext;
        }

        /// <summary>
        /// Returns the context's ClearDatabase result; an exception thrown while clearing is caught
        /// and reported as false, never rethrown.
        /// </summary>
        public bool ClearDB()
        {
            bool status = false;
            try
            {
                status = _localDatabaseContext.ClearDatabase();
            }
            catch (Exception)
            {
                status = false;
            }
            return status;
        }
    }
}
