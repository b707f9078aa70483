/*
 * FluentValidation validator for AddReminderViewModel. Its constructor takes the localizer but
 * registers no rules.
 */
using SyneLix.IBDDiskApp.Contracts.Native;
using SyneLix.IBDDiskApp.Core.ViewModels.Settings;
using FluentValidation;

namespace SyneLix.IBDDiskApp.Core.Validator
{
    public class AddReminderValidator : AbstractValidator<AddReminderViewModel>
    {
        public AddReminderValidator(ILocalizeResources loc)
        {
        }
    }
}
