/*
 * Checks PIN creation and login through PinViewModel, and the HCP save through
 * CreateUserViewModel. A new PIN must be typed twice alike, login works only with the stored
 * user's PIN, and saving the HCP again changes the PIN but keeps the user ID.
 */
namespace IBDDisk.Tests
{
    public class PinTests : AppTest
    {
        [Fact]
        public void CreatePin_ConfirmMustMatch_ThenLogInOnlyWithThatPin()
        {
            var pin = Vm<PinViewModel>();
            Assert.False(pin.ValidatePin("1234")); // no user yet: create mode, nothing to log in to

            Assert.False(pin.ValidatePinRegistration("1234", "1243"));
            Assert.Equal(new[] { "ErrorPinNoMatch" }, Messenger.Messages);
            // A matching confirmation passes. The user that login checks against is created
            // separately, by NewHcp below.
            Assert.True(pin.ValidatePinRegistration("1234", "1234"));

            NewHcp("1234");
            Messenger.Messages.Clear();
            Assert.True(pin.ValidatePin("1234"));
            Assert.Empty(Messenger.Messages);
            Assert.False(pin.ValidatePin("4321"));
            Assert.Equal(new[] { "errorPinWrong" }, Messenger.Messages);
        }

        [Fact]
        public async Task HcpUser_IsSavedWithPin_AndKeepsItsIdWhenSavedAgain()
        {
            var vm = Vm<CreateUserViewModel>();
            Assert.True(await vm.SaveHCPData("1111"));
            var user = User;
            Assert.Equal(("HCP", "1111"), (user.UserType, user.PIN));
            Assert.True(Guid.TryParse(user.UserId, out _));

            Assert.True(await vm.SaveHCPData("2222"));
            // The second save keeps the GUID from the first and stores only the new PIN.
            Assert.Equal((user.UserId, "2222"), (User.UserId, User.PIN));

            LogIn();
            Assert.Equal("HCP", AppSettings.UserType);
        }
    }
}
