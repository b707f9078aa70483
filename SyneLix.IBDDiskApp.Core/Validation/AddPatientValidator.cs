/*
 * Validates AddPatientViewModel.PatientID. It must be present and match 1 to 20 ASCII letters or
 * digits.
 */
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.ViewModels.Patient;
using FluentValidation;

namespace SyneLix.IBDDiskApp.Core.Validation
{
    public class AddPatientValidator : AbstractValidator<AddPatientViewModel>
    {

        public AddPatientValidator(ILocalizeResources loc)
        {
            // Each check reports the same localized message, and spaces fail, so "AB 12" is
            // rejected.
            RuleFor(x => x.PatientID).NotEmpty().WithMessage(loc.GetResource("ErrorInvalidPatientID")).NotNull().WithMessage(loc.GetResource("ErrorInvalidPatientID")).Matches(@"^[A-Za-z0-9]{1,20}$").WithMessage(loc.GetResource("ErrorInvalidPatientID"));
        }
    }
}
