/*
 * Checks the patient reminder through AddReminderViewModel and HomeViewModel: the defaults on
 * first load, saving and reloading the date, repeat and snooze choices, snoozing, and rolling the
 * date on. Scheduling is observed through RecordingNotifier.Scheduled, and saved state through the
 * stored user record.
 */
namespace IBDDisk.Tests
{
    public class ReminderTests : AppTest
    {
        static async Task SetReminder(DateTime when, int repeat, int snooze)
        {
            var vm = Vm<AddReminderViewModel>();
            // The stored reminder, or the defaults, is loaded first, and the chosen fields are
            // then set on top of it before saving.
            await vm.GetReminder();
            vm.SelectedDate = when; vm.RepeatValue = repeat; vm.SnoozeValue = snooze;
            Assert.True(await vm.SaveReminder());
        }

        [Fact]
        public async Task Reminder_DefaultsThenSavedValuesAreLoadedAndScheduled()
        {
            NewPatientUser();
            var vm = Vm<AddReminderViewModel>();
            Assert.True(await vm.GetReminder());
            Assert.Equal(("TimeToTakeAssessment", 1, 5), (vm.NotificationMessage, vm.RepeatValue, vm.SnoozeValue));
            // With no saved reminder the date defaults to the moment of loading, hence the
            // one-minute window.
            Assert.InRange(vm.SelectedDate, DateTime.Now.AddMinutes(-1), DateTime.Now);

            var when = DateTime.Now.AddDays(3);
            await SetReminder(when, 2, 3);
            Assert.Equal(new[] { when }, Notifier.Scheduled);

            var again = Vm<AddReminderViewModel>();
            Assert.True(await again.GetReminder());
            Assert.Equal((when, "TimeToTakeAssessment", 2, 3), (again.SelectedDate, again.NotificationMessage, again.RepeatValue, again.SnoozeValue));
        }

        [Fact]
        public async Task Snooze_PutsTheReminderOffByTheChosenInterval()
        {
            NewPatientUser();
            await SetReminder(DateTime.Now.AddDays(1), 1, 4); // 4 = 30 minutes
            var before = DateTimeOffset.Now.AddMinutes(30);
            Assert.True(await Vm<HomeViewModel>().SnoozeReminder());

            Assert.True(User.IsSnoozeEnabled);
            // The lower bound is taken before the snooze and the upper bound after it, so whatever
            // moment the code reads the clock in between fits.
            Assert.InRange(User.SnoozeDateTime.Value, before, DateTimeOffset.Now.AddMinutes(30));
            Assert.Equal(User.SnoozeDateTime.Value.LocalDateTime, Notifier.Scheduled.Last());
        }

        [Theory]
        [InlineData(1, 14, 0)]
        [InlineData(2, 28, 0)]
        [InlineData(3, 0, 3)]
        public async Task Repeat_RollsTheNextDateForward(int repeat, int days, int months)
        {
            NewPatientUser();
            // A fixed day next year keeps the reminder in the future, and the month lengths
            // AddMonths crosses are the same on every run.
            var when = new DateTime(DateTime.Today.Year + 1, 5, 15, 9, 30, 0); // 3 months on = 92 days
            await SetReminder(when, repeat, 5);
            Assert.True(await Vm<HomeViewModel>().SaveRepeatDates());

            // The expected date is worked out the same way: the UTC instant plus 14 or 28 days or
            // 3 months. For repeat 2, 15 May 09:30 becomes 12 June 09:30.
            var next = new DateTimeOffset(when.ToUniversalTime()).AddDays(days).AddMonths(months);
            Assert.Equal(next, User.NextAssessmentDate);
            Assert.Equal(next.LocalDateTime, Notifier.Scheduled.Last());
        }
    }
}
