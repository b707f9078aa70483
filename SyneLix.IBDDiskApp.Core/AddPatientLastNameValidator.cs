/*
 * Checks AddPatientViewModel.LastName against a pattern of 1 to 30 letters, digits or spaces and
 * fails with the localized invalid-last-name message. It adds no separate empty or null rule.
 */
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels.Patient;
using FluentValidation;
using System;

namespace SyneLix.IBDDiskApp.Core
{
    public class AddPatientLastNameValidator : AbstractValidator<AddPatientViewModel>
    {

        public AddPatientLastNameValidator(ILocalizeResources loc)
        {
            if (AppSettings.CountryCode.Equals("JP") || AppSettings.CountryCode.Equals("IL"))
            {
                RuleFor(x => x.LastName).Matches(@"^[\p{L}\p{N} ]{1,30}$").WithMessage(loc.GetResource("ErrorInvalidLastName"));
            }
            else
            {
                // Outside JP and IL only ASCII letters, digits and spaces pass, so "O'Brien" fails
                // because of the apostrophe.
                RuleFor(x => x.LastName).Matches(@"^[A-Za-z0-9 ]{1,30}$").WithMessage(loc.GetResource("ErrorInvalidLastName"));
            }
        }
    }
}
