/*
 * Shows one saved preset message and lets the user send it as an SMS to numbers picked from the
 * phone's contacts. On load it takes a file name from the "fn" query parameter, opens that file
 * under the MessageStore folder in isolated storage, and puts its first line into the message box.
 * If anything in loading fails, it returns to the main page. A phone number chooser is created
 * once in the constructor and adds each chosen number to the recipients box. The send button
 * passes the recipients and body to the SMS compose task, and two buttons switch the message font
 * between sizes 26 and 30.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Shell;
using System.Windows.Resources;


namespace CommMesssages
{
    public partial class QSMSPreSetMsg : PhoneApplicationPage
    {
        PhoneNumberChooserTask PhoneCtc;
        /// <summary>
        /// Set only from the "fn" query parameter during page load. It keeps whatever value it had
        /// if the parameter is absent.
        /// </summary>
        string strFilenm;

        public QSMSPreSetMsg()
        {
            InitializeComponent();
            PhoneCtc = new PhoneNumberChooserTask();
            // The handler is attached here, before any Show call, so that a completed chooser
            // always reports back to this page.
            PhoneCtc.Completed += new EventHandler<PhoneNumberResult>(PhoneCtc_Complete);
        }


        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (NavigationContext.QueryString.ContainsKey("fn"))
                {
                    strFilenm= NavigationContext.QueryString["fn"];
                }
                
                this.SupportedOrientations = SupportedPageOrientation.Portrait;

                IsolatedStorageFile myIso = IsolatedStorageFile.GetUserStoreForApplication();

                StreamReader myReader = null;

                // The name is a bare file name, so the folder prefix is added here to match where
                // the lister page finds the files.
                myReader = new StreamReader(new IsolatedStorageFileStream("MessageStore\\"+ strFilenm, FileMode.Open, myIso));

                String sLine;
                // Only the first line is read, so any further lines in the file never reach the
                // message box.
                sLine = myReader.ReadLine();
                txtMsg.Text = sLine;

                myReader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Please Try Again.  Error :" + ex.Message);
                // On any load failure the user is sent back to the main page instead of seeing an
                // empty message.
                this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.RelativeOrAbsolute));
            }
        }


        private void btnSMS_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the body is checked. An empty recipients box still opens the compose task.
                if (txtMsg.Text == string.Empty)
                {
                    MessageBox.Show("Please enter some text before sending.");
                }
                else
                {
                    SmsComposeTask smsComposeTask = new SmsComposeTask();

                    smsComposeTask.To = txtContacts.Text;
                    smsComposeTask.Body = txtMsg.Text;
                    smsComposeTask.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        private void btn26_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtMsg.FontSize = 26;
                txtFontSize.Text = "26";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        private void btn30_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtMsg.FontSize = 30;
                txtFontSize.Text = "30";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        private void btnSelectCtc_Click(object sender, RoutedEventArgs e)
        {
            PhoneCtc.Show();
        }

        public void PhoneCtc_Complete(object sender, PhoneNumberResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                // Numbers build up as a semicolon-terminated list, for example picking two numbers
                // gives "A;B;". This list is passed unchanged as the SMS recipients.
                txtContacts.Text += e.PhoneNumber +";";
            }

        }

    }

}
