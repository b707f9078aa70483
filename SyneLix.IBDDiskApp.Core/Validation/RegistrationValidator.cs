/*
 * Validates RegistrationViewModel.FirstName and LastName. Each must be present and match 1 to 30
 * letters, digits or spaces.
 */
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Core.ViewModels.Patient;
using FluentValidation;
using System;

namespace SyneLix.IBDDiskApp.Core.Validation
{
    public class RegistrationPatientValidator : AbstractValidator<RegistrationViewModel>
    {

        public RegistrationPatientValidator(ILocalizeResources loc)
        {
            // The country code chooses the character set once, when the validator is built. JP and
            // IL accept any Unicode letter or digit, and every other code accepts ASCII only.
            if (AppSettings.CountryCode.Equals("JP") || AppSettings.CountryCode.Equals("IL"))
            {
                // Missing values report "errorFirstName" or "errorLastName". Pattern failures
                // report the "ErrorInvalid..." keys instead. The pattern also rejects empty
                // strings, because it requires at least one character.
                RuleFor(x => x.FirstName).NotEmpty().WithMessage(loc.GetResource("errorFirstName")).NotNull().WithMessage(loc.GetResource("errorFirstName")).Matches(@"^[\p{L}\p{N} ]{1,30}$").WithMessage(loc.GetResource("ErrorInvalidFirstName"));
                RuleFor(x => x.LastName).NotEmpty().WithMessage(loc.GetResource("errorLastName")).NotNull().WithMessage(loc.GetResource("errorLastName")).Matches(@"^[\p{L}\p{N} ]{1,30}$").WithMessage(loc.GetResource("ErrorInvalidLastName"));
            }
            else
            { 
                // Same three checks and message keys as above, limited to A to Z, a to z, 0 to 9
                // and spaces. An accented "Zoë" therefore fails.
                RuleFor(x => x.FirstName).NotEmpty().WithMessage(loc.GetResource("errorFirstName")).NotNull().WithMessage(loc.GetResource("errorFirstName")).Matches(@"^[A-Za-z0-9 ]{1,30}$").WithMessage(loc.GetResource("ErrorInvalidFirstName"));
                RuleFor(x => x.LastName).NotEmpty().WithMessage(loc.GetResource("errorLastName")).NotNull().WithMessage(loc.GetResource("errorLastName")).Matches(@"^[A-Za-z0-9 ]{1,30}$").WithMessage(loc.GetResource("ErrorInvalidLastName"));
            }
        }

    }
}
