/*
 * Validates AddPatientViewModel.PatientDOB. It must be later than DateTime.MinValue, which rejects
 * an unset date, and the patient must be at least 18 today.
 */
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.ViewModels.Patient;
using FluentValidation;
using System;
using System.Threading.Tasks;

namespace SyneLix.IBDDiskApp.Core.Validator
{
    public class AddPatientDOBValidator : AbstractValidator<AddPatientViewModel>
    {
        public AddPatientDOBValidator(ILocalizeResources loc)
        {
            RuleFor(x => x.PatientDOB).GreaterThan(DateTime.MinValue).WithMessage(loc.GetResource("errorBirthYear")).MustAsync(async (request, dob, cancellationToken) => await IsAdult(dob)).WithMessage(loc.GetResource("errorBirthYear"));
        }
        public async Task<bool> IsAdult(DateTime DOB)
        {
            bool isAdult = false;
            var today = DateTime.Today;
            var age = today.Year - DOB.Year;
            // Subtracts one year if this year's birthday has not come yet. Someone whose 18th
            // birthday is today counts as 18 and passes, and someone born one day later counts as
            // 17 and fails.
            if (DOB.Date > today.AddYears(-age)) age--;
            if (!(age < 18))
                isAdult = true;

            return isAdult;
        }
    }
}
