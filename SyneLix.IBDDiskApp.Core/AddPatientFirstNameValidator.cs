/*
 * Checks AddPatientViewModel.FirstName against a pattern of 1 to 30 letters, digits or spaces and
 * fails with the localized invalid-first-name message. It adds no separate empty or null rule.
 */
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels.Patient;
using FluentValidation;
using System;

namespace SyneLix.IBDDiskApp.Core
{
    public class AddPatientFirstNameValidator : AbstractValidator<AddPatientViewModel>
    {

        public AddPatientFirstNameValidator(ILocalizeResources loc)
        {
            if (AppSettings.CountryCode.Equals("JP") || AppSettings.CountryCode.Equals("IL"))
            {
                // For JP and IL any Unicode letter or digit counts, so "José" passes here but
                // fails the ASCII-only branch below.
                RuleFor(x => x.FirstName).Matches(@"^[\p{L}\p{N} ]{1,30}$").WithMessage(loc.GetResource("ErrorInvalidFirstName"));
            }
            else
            {
                RuleFor(x => x.FirstName).Matches(@"^[A-Za-z0-9 ]{1,30}$").WithMessage(loc.GetResource("ErrorInvalidFirstName"));
            }
        }
    }

}
