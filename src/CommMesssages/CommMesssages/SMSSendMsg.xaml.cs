/*
 * Sends the current message by SMS or by email. On load it copies MessageStore.MesssageContent and
 * MessageStore.Language into both the SMS and the email sections. The phone number and email
 * chooser tasks append picked entries to the recipient boxes, and the send buttons open the
 * platform compose screens with the contents of those boxes.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace CommMesssages
{
    public partial class SMSSendMsg : PhoneApplicationPage
    {
        private PhoneNumberChooserTask PhoneCtc;
        private EmailAddressChooserTask emailAddressChooserTask;

        // Constructor
        public SMSSendMsg()
        {
            InitializeComponent();

            // The choosers are created and their Completed handlers attached in the constructor,
            // so every page instance is listening before any chooser result can arrive.
            PhoneCtc = new PhoneNumberChooserTask();

            PhoneCtc.Completed += new EventHandler<PhoneNumberResult>(PhoneCtc_Complete);

            emailAddressChooserTask = new EmailAddressChooserTask();
            emailAddressChooserTask.Completed += new EventHandler<EmailResult>(emailAddressChooserTask_Completed);

        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                txtMsg.Text = MessageStore.MesssageContent;
                txtMsgLan.Text = "Message in :" + MessageStore.Language;

                txtEmailMsg.Text = MessageStore.MesssageContent;
                txtEmailLan.Text = "Message in :" + MessageStore.Language;
            }
            catch (Exception)
            {

                // If reading the shared message fails, the user is sent to the translation page
                // instead of seeing an empty form.
                NavigationService.Navigate(new Uri("/BingTransLan.xaml", UriKind.Relative));
                
            }
        }

        private void btnSelectCtc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PhoneCtc.Show();
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
            }
        }
        public void PhoneCtc_Complete(object sender, PhoneNumberResult e)
        {
            try
            {
                // A cancelled chooser returns a result other than OK and leaves the recipient list
                // untouched.
                if (e.TaskResult == TaskResult.OK)
                {
                    // Each pick appends the number and a semicolon, so two picks give
                    // "first;second;", and that whole string becomes the SMS To field.
                    txtContactList.Text += e.PhoneNumber + ";";
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
            }
        }

        private void btnSMSNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Recipients are checked before the body, so with both empty only the recipient
                // prompt appears.
                if (txtContactList.Text != string.Empty)
                {
                    if (txtMsg.Text != string.Empty)
                    {
                        SmsComposeTask sc = new SmsComposeTask();
                        sc.To = txtContactList.Text;
                        sc.Body = txtMsg.Text;
                        // Show only opens the compose screen with these values; the user still
                        // edits and sends from there.
                        sc.Show();
                    }
                    else
                    {
                        MessageBox.Show("Please enter some message before sending.");
                    }
                }
                else
                {
                    MessageBox.Show("Please select or enter contact's Mobile Number first.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it agian.   Error :" + ex.Message);
            }
        }

        private void btnSendEmail_Click(object sender, RoutedEventArgs e)
        {
            EmailComposeTask ect;
            ect = new EmailComposeTask();

            // The email body is checked first, and the empty-body prompt asks for a translation
            // because the body comes from the loaded message; the subject may be empty.
            if (txtEmailMsg.Text != string.Empty)
            {
                if (txtEmailAddr.Text != string.Empty)
                {
                    ect.To = txtEmailAddr.Text;
                    ect.Body = txtEmailMsg.Text;
                    ect.Subject = txtSubject.Text;
                    ect.Show();
                }
                else
                {
                    MessageBox.Show("Please select or enter email address.");
                }
            }
            else
            {
                MessageBox.Show("Please get the translation first.");
            }
        }

        private void btnSelectEmail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                emailAddressChooserTask.Show();
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
            }
        }

        private void emailAddressChooserTask_Completed(object sender, EmailResult e)
        {
            try
            {
                if (e.TaskResult == TaskResult.OK)
                {
                    // Picked addresses accumulate the same way as phone numbers, separated by
                    // semicolons in the To field.
                    txtEmailAddr.Text += e.Email + ";";
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
            }
        }

    }
}
