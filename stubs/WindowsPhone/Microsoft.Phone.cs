// Stand-in for Microsoft.Phone's Shell and Tasks: the application service's lifetime events, and the
// choosers and launchers that the app calls. A chooser asks the user on the phone's text screen; a
// launcher opens the phone's messaging app, shown as text.
using System;
using WindowsPhoneStandIn;

namespace Microsoft.Phone.Shell
{
    /// <summary>
    /// This stub raises only Launching and Closing; Activated and Deactivated never fire, unlike
    /// the phone, which raises them when the app is deactivated and resumed.
    /// </summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        internal void OnLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void OnClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Phone.Tasks
{
    public enum TaskResult
    {
        None,
        OK,
        Cancel
    }

    public class TaskEventArgs : EventArgs
    {
        public TaskResult TaskResult { get; set; }
    }

    public class PhoneNumberResult : TaskEventArgs
    {
        public string PhoneNumber { get; set; }
    }

    public class EmailResult : TaskEventArgs
    {
        public string Email { get; set; }
    }

    public class PhoneNumberChooserTask
    {
        public event EventHandler<PhoneNumberResult> Completed;

        /// <summary>
        /// Completed is raised before Show returns in this stub, unlike the phone, where the
        /// chooser opens and Completed arrives after the app resumes.
        /// </summary>
        public void Show()
        {
            string number = StandInPhone.Ask("Choose a contact's phone number");
            Completed?.Invoke(this, new PhoneNumberResult { PhoneNumber = number, TaskResult = number == null ? TaskResult.Cancel : TaskResult.OK });
        }
    }

    public class EmailAddressChooserTask
    {
        public event EventHandler<EmailResult> Completed;

        public void Show()
        {
            string address = StandInPhone.Ask("Choose a contact's email address");
            Completed?.Invoke(this, new EmailResult { Email = address, TaskResult = address == null ? TaskResult.Cancel : TaskResult.OK });
        }
    }

    public class SmsComposeTask
    {
        public string To { get; set; }

        public string Body { get; set; }

        public void Show()
        {
            StandInPhone.Write("Messaging: SMS\n  To: " + To + "\n  Body: " + Body);
        }
    }

    public class EmailComposeTask
    {
        public string To { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public void Show()
        {
            StandInPhone.Write("Email\n  To: " + To + "\n  Subject: " + Subject + "\n  Body: " + Body);
        }
    }
}
