/*
 * Lists the preset message files saved under MessageStore in isolated storage and opens the one
 * the user picks. The list is filled only when the get button is pressed, not on load. Choosing an
 * entry passes its file name as the "fn" query parameter to QSMSPreSetMsg, which adds the folder
 * prefix back and reads the file.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using System.Windows.Resources;

namespace CommMesssages
{
    public partial class SMSAdminGetPreSetMsg : PhoneApplicationPage
    {
        /// <summary>
        /// strFileName is the folder path given to GetFileNames. fileList holds the returned bare
        /// file names, which are bound to the list box.
        /// </summary>
        string strFileName;
        string[] fileList;
        public SMSAdminGetPreSetMsg()
        {
            InitializeComponent();

        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            this.SupportedOrientations = SupportedPageOrientation.Portrait;
        }

        private void btnGetMsg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (IsolatedStorageFile myIso = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if(myIso == null)
                    {
                        MessageBox.Show("No Pre set Messages created. ");
                    }
                    else
                    {
                        if (myIso.DirectoryExists("MessageStore"))
                        {
                            strFileName = "MessageStore\\";
                            // GetFileNames returns names without the folder part, so the list
                            // shows, and later passes on, plain file names.
                            fileList = myIso.GetFileNames(strFileName);

                            if (fileList.Length <= 0)
                            {
                                txtBlkMsg.Text = "No Pre set messages created. ";
                                // Clearing the source removes any list left over from an earlier
                                // press when the folder is now empty.
                                listBox1.ItemsSource = null;
                            }
                            else
                            {
                                listBox1.ItemsSource = fileList;
                            }
                        }
                        else
                        {
                            txtBlkMsg.Text = "You have not created any messages ";
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any storage error is reported to the user as if no messages existed.
                txtBlkMsg.Text = "There is no Pre set message created. Please create some.";
            }
        }

        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Resetting the selection below raises this event again with index -1. Returning
                // here stops that second call from navigating.
                if (listBox1.SelectedIndex == -1)
                {
                    return;
                }
                else
                {
                    string strFileName = listBox1.SelectedItem.ToString();

                    // The file name is appended to the URI as is, so the target page receives
                    // exactly the name shown in the list.
                    NavigationService.Navigate(new Uri("/QSMSPreSetMsg.xaml?fn=" + strFileName, UriKind.RelativeOrAbsolute));
                    // Clearing the selection lets the same item be tapped again after the user
                    // comes back.
                    listBox1.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Please try agian. Error :"+ ex.Message);
            }
        }
    }
}
