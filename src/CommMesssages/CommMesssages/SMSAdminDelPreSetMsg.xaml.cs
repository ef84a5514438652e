/*
 * Lets the user delete saved pre-set messages. The get button fills listBox1 with the file names
 * in the MessageStore folder. Tapping a name goes through CheckFilename, which asks for
 * confirmation, deletes the file and calls ReloadData to rebind the list. Both listing methods
 * rewrite the strFileName and fileList fields, and fileList is what the list box shows.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace CommMesssages
{
    public partial class SMSAdminDelPreSetMsg : PhoneApplicationPage
    {
        /// <summary>
        /// strFileName holds the folder path passed to GetFileNames; fileList holds the bare names
        /// it returned.
        /// </summary>
        string strFileName;
        string[] fileList;


        // Constructor
        public SMSAdminDelPreSetMsg()
        {
            InitializeComponent();
            
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            SupportedOrientations = SupportedPageOrientation.Portrait;
        }

        private void btnGetMsg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (IsolatedStorageFile fileSys = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (fileSys == null) 
                    { MessageBox.Show("No Pre set Messages to delete ");
                        return;
                    }
                    else
                    {
                        // If the folder is missing, no message has been saved yet, so only the
                        // status text is set and the list keeps whatever it had.
                        if (fileSys.DirectoryExists("MessageStore"))
                        {
                            strFileName = "MessageStore\\";
                            // GetFileNames returns names without the folder prefix, so each list
                            // item is a bare title that CheckFilename has to prefix again.
                            fileList = fileSys.GetFileNames(strFileName);
                            // An empty folder, for example after every message has been deleted,
                            // clears the list so no stale names remain selectable.
                            if (fileList.Length <= 0)
                            {
                                txtBlkMsg.Text = "No Pre set messages to delete. ";
                                listBox1.ItemsSource = null;
                            }
                            else
                            {
                                listBox1.ItemsSource = fileList;
                            }
                        }
                        else
                        {
                            txtBlkMsg.Text = "No Pre set messages to delete. ";
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any storage error during listing is reported in the status text rather than in a
                // message box.
                txtBlkMsg.Text = "There is no pre set message to delete.";
            }
        }

        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Setting SelectedIndex to -1 below raises this event again with no selection;
                // this guard ends that call.
                if (listBox1.SelectedIndex == -1)
                    return;

                string s = listBox1.SelectedItem.ToString();
                CheckFilename(s);

                // Clearing the selection lets the same item be tapped again later, for example
                // after the user cancelled the delete.
                listBox1.SelectedIndex = -1;
            }
            catch (Exception aa)
            {
                MessageBox.Show("Please try agian. Error :" + aa.Message);
            }

        }

        public void CheckFilename(string strfn)
        {
            try
            {

                using (IsolatedStorageFile fileSys = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (fileSys.DirectoryExists("MessageStore"))
                    {
                        // The file is checked again at tap time; if it is already gone, nothing
                        // happens and no prompt appears.
                        if (fileSys.FileExists("MessageStore\\" + strfn))
                        {
                            MessageBoxResult rr = MessageBox.Show("Delete this file:  " + strfn, "Delete File", MessageBoxButton.OKCancel);
                            if (rr == MessageBoxResult.OK)
                            {
                                fileSys.DeleteFile("MessageStore\\" + strfn);
                                ReloadData();
                            }
                        }
                    }
                }
            }
            catch (Exception aa)
            {
                MessageBox.Show("Please Try Again. Error :" + aa.Message);
            }

        }

        /// <summary>
        /// Same listing as btnGetMsg but without the folder check; it is only called right after a
        /// delete from MessageStore, where the folder exists. When the last file is gone it both
        /// shows a message box and sets the status text.
        /// </summary>
        public void ReloadData()
        {
            try
            {
                using (IsolatedStorageFile fileSys = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (fileSys == null)
                    {
                        MessageBox.Show("No Pre set Messages to delete. ");
                        return;
                    }
                    else
                    {
                        strFileName = "MessageStore\\";
                        fileList = fileSys.GetFileNames(strFileName);
                        if (fileList.Length <= 0)
                        {
                            MessageBox.Show("No Pre set messages to delete. ");
                            txtBlkMsg.Text = "No Pre set messages to delete. ";
                            listBox1.ItemsSource = null;

                        }
                        else
                        {
                            listBox1.ItemsSource = fileList;
                        }

                    }
                }

            }
            catch (Exception)
            {
                txtBlkMsg.Text = "There is no pre set message to delete.";
            }
        }

    }
}
