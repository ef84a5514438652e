/*
 * Saves a titled pre-set message as a text file in isolated storage. The save button validates the
 * two text boxes and passes the trimmed title to CheckFilename, which picks one of three outcomes:
 * ask before overwriting an existing file, write straight into the existing MessageStore folder,
 * or create that folder and then write. Both writers store the message box text under
 * MessageStore, using the title as the file name, then clear both boxes for the next entry.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace CommMesssages
{
    public partial class QSMSCreateMsg : PhoneApplicationPage
    {
        /// <summary>
        /// Set from the trimmed title on each save; g_strFilename is the name that reaches storage.
        /// </summary>
        private string g_strTitle;
        private string g_strMsg;
        private string g_strFilename;

        // Constructor
        public QSMSCreateMsg()
        {
            InitializeComponent();

            
            
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            SupportedOrientations = SupportedPageOrientation.Portrait;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try 
            { 
                // A save needs text in both boxes; otherwise only a prompt is shown and nothing is
                // stored.
                if (txtTitle.Text == string.Empty || txtPreSetMsg.Text == string.Empty )
            {
                MessageBox.Show("Please enter message for both.");
                
            }
            else
            {
                // The title becomes a file name, so characters not allowed in paths are rejected:
                // for "a/b" IndexOfAny returns 1 and the warning shows, while "Notes" gives -1 and
                // the save goes on.
                if (txtTitle.Text.IndexOfAny("\\/:*?\"<>|".ToCharArray()) == -1)
                {

                    g_strTitle = txtTitle.Text.Trim();
                    g_strMsg = txtPreSetMsg.Text.Trim();
                    g_strFilename = g_strTitle;

                    CheckFilename(g_strFilename);
                    
                }
                else
                {
                    MessageBox.Show( "Please Dont use these characters :  \\ / : * ? '' < > | ");
                }
            }
            }
            catch (Exception aa)
            {
                MessageBox.Show("Please Try Again. Error :" + aa.Message);
            }
    }


        /// <summary>
        /// Calls SaveMessage only when the folder already exists, because SaveMessage does not
        /// create it; a missing folder goes to CreateAndSaveMessage instead.
        /// </summary>
        public void CheckFilename(string strfn)
        {
            try
            {

                using (IsolatedStorageFile fileSys = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (fileSys.DirectoryExists("MessageStore"))
                    {
                        if (fileSys.FileExists("MessageStore\\" + strfn))
                        {
                            // For an existing name the user must confirm first; Cancel returns
                            // without writing and leaves both boxes filled, so the title can be
                            // changed.
                            MessageBoxResult rr = MessageBox.Show("This filename has been used." + strfn + "    Do you want to override it?", "Same Filename", MessageBoxButton.OKCancel);

                            if (rr == MessageBoxResult.OK)
                            {
                                SaveMessage(strfn);
                            }

                        }
                        else
                        {
                            SaveMessage(strfn);
                        }
                    }
                    else
                    {
                        CreateAndSaveMessage(strfn);
                    }

                }
            }
            catch (Exception aa)
            {
                MessageBox.Show("Please Try Again. Error :" + aa.Message);
            }
        }

        public void CreateAndSaveMessage(string strFilenm)
        {
            try
            {
                using (IsolatedStorageFile fileSys = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (!fileSys.DirectoryExists("MessageStore"))
                    {
                        fileSys.CreateDirectory("MessageStore");
                    }

                    // FileMode.Create makes a new file or truncates an existing one, so an
                    // overwrite replaces the old message entirely.
                    StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream("MessageStore\\" + strFilenm, FileMode.Create, fileSys));
                    writer.WriteLine(txtPreSetMsg.Text);

                    // Close flushes the writer and closes the storage stream. The boxes are
                    // cleared only after the write succeeds; any exception above skips to the
                    // error prompt and leaves the text in place.
                    writer.Close();
                    txtTitle.Text = "";
                    txtPreSetMsg.Text = "";

                    MessageBox.Show("This Message has been saved. You can create a new one.");

                }
            }
            catch (Exception aa)
            {
                MessageBox.Show("Please Try Again. Error :" + aa.Message);
            }
        }

        public void SaveMessage(string strFilenm)
        {
            try
            {
                using (IsolatedStorageFile fileSys = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // Same write as CreateAndSaveMessage but without the folder check, relying on
                    // CheckFilename having already found MessageStore.
                    StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream("MessageStore\\" + strFilenm, FileMode.Create, fileSys));
                    writer.WriteLine(txtPreSetMsg.Text);

                    writer.Close();
                    txtTitle.Text = "";
                    txtPreSetMsg.Text = "";
                    MessageBox.Show("This Message has been saved.You can create a new one.");
                }
            }
            catch (Exception aa)
            {
                MessageBox.Show("Please Try Again. Error :" + aa.Message);
            }
        }

    }
}
