/*
 * Platform UI feedback: a one-button message with an optional tap handler, a busy spinner to show
 * and hide, and a notification alert.
 */
using System;

namespace SyneLix.IBDDiskApp.Contracts.Native
{
    public interface IMessenger
    {
        void ShowMessage(string title, string message, string positiveButtonText, EventHandler onPositive = null);
        void ShowSpinner();
        void HideSpinner();
        void ShowNotificationAlert(string message, string buttonText, string title);
    }
}
