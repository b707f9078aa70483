/*
 * FluentValidation rules for RegistrationViewModel that accept PatientDOB only when it is set and
 * the person is at least 18.
 */
using System;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Contracts.Native;
using FluentValidation;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase;
using SyneLix.IBDDiskApp.Core.Classes;

namespace SyneLix.IBDDiskApp.Core.Validation
{
    public class DOBValidator : AbstractValidator<RegistrationViewModel>
    {
        public DOBValidator(ILocalizeResources loc)
        {
            // Both the MinValue check and the age check report the same localized errorBirthYear
            // message.
            RuleFor(x => x.PatientDOB).GreaterThan(DateTime.MinValue).WithMessage(loc.GetResource("errorBirthYear")).
            MustAsync(async (request, dob, cancellationToken) =>
            {
                return await IsAdult(dob);
            }).WithMessage(loc.GetResource("errorBirthYear")); ;
        }

        /// <summary>
        /// Age is the year difference, lowered by one if this year's birthday has not come yet. For
        /// example, with a birth month two after today's, m is -2, so an 18-year difference becomes
        /// 17 and the check fails.
        /// </summary>
        public async Task<bool> IsAdult(DateTime DOB)
        {
            bool isAdult = false;
            var today = DateTime.Today;
            var age = today.Year - DOB.Year;
            var m = today.Month - DOB.Month;
            if (m < 0 || (m == 0 && today.Day < DOB.Day))
            {
                age--;
            }
            if (age >= 18)
                isAdult = true;
            return isAdult;
        }


    }
}
