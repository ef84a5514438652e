/*
 * A preview page for SMS font sizes with two independent message boxes. Each box has fixed 26 and
 * 30 buttons plus a typed size that is checked on every keystroke. A valid typed size is stored in
 * FontSz or FontSz2 and is applied only when the matching apply button is pressed. The second box
 * can also be sent as an SMS to numbers gathered with a phone number chooser, which is created and
 * hooked up in the constructor.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace CommMesssages
{
    public partial class SMSAdminSetTextSize : PhoneApplicationPage
    {
       /// <summary>
       /// Last size parsed from txtSize, starting at 33. The apply button uses this value rather
       /// than reading the text again.
       /// </summary>
       int FontSz=33;
        /// <summary>
        /// Same role as FontSz, but fed by txtSize2 and used by the second preview box.
        /// </summary>
        int FontSz2 = 33;
        PhoneNumberChooserTask PhoneCtc;
        public SMSAdminSetTextSize()
        {
            InitializeComponent();
            PhoneCtc = new PhoneNumberChooserTask();
            PhoneCtc.Completed += new EventHandler<PhoneNumberResult>(PhoneCtc_Complete);
        }

        private void btn26_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtMsgSMS.FontSize = 26;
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
                txtMsgSMS.FontSize = 30;
                txtFontSize.Text = "30";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        /// <summary>
        /// Returns whether int.Parse succeeds. For example, "12" and "-3" return true, while "1.5",
        /// "abc" and values outside the int range return false. Negative numbers are rejected later
        /// by the caller's range check.
        /// </summary>
        public bool IsNumeric(string s)
        {
            try
            {
                int.Parse(s);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void txtSize_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The handler itself clears the box after a rejection, which raises this event
                // again with empty text. Returning here prevents a second prompt.
                if(txtSize.Text == String.Empty)
                {
                    return;
                }
                else if(!IsNumeric(txtSize.Text))
                {
                    MessageBox.Show("You entered  "+txtSize.Text + "     Please enter number for font size.");
                    txtSize.Text = "";
                    return;
                }
                else
                {
                    // The value is stored before the range checks. A rejected entry such as 0
                    // stays in FontSz, but the box is cleared, so the apply button refuses it.
                    FontSz = int.Parse(txtSize.Text);

                    if(FontSz <=0)
                    {
                        MessageBox.Show("Please enter number greater than 0 for FontSize.");
                        txtSize.Text = "";
                    }                    
                    else if(FontSz > 50)
                    {
                        // Sizes above 50 are allowed only after the user confirms with OK. Cancel
                        // clears the entry.
                        MessageBoxResult rsltFontSize = MessageBox.Show("The FontSize looks too big. " + txtFontSize.Text + "  See result first to decide. Do you want to use it anyway?", "Font Size", MessageBoxButton.OKCancel);

                        if(rsltFontSize == MessageBoxResult.OK)
                        {
                            txtSize.Text = FontSz.ToString();
                            
                        }
                        else
                        {
                            txtSize.Text = "";
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Changing FontSize error. Try Again. " + ex.Message);
            }
        }

        private void btnAnyNo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if(txtSize.Text != String.Empty)
                { 
                    // For example, typing "40" and pressing this button sets the preview font to
                    // 40 and the label to "40".
                    txtMsgSMS.FontSize = FontSz;
                    txtFontSize.Text = FontSz.ToString();
                }
                else
                {
                    MessageBox.Show("Please enter a number for font size.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        /// <summary>
        /// The same fixed sizes as the first pair of buttons, but applied to the second preview box
        /// and its label.
        /// </summary>
        private void btn26w_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtMsgSMS2.FontSize = 26;
                txtFontSize2.Text = "26";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        private void btn30w_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtMsgSMS2.FontSize = 30;
                txtFontSize2.Text = "30";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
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
                if (e.TaskResult == TaskResult.OK)
                {
                    // Each chosen number is appended with a trailing semicolon, so several picks
                    // form one recipient list.
                    txtContacts.Text += e.PhoneNumber + ";";
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
            }
        }

        private void btnSMS2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the second box's text is sent, and an empty body is refused before the
                // compose task opens.
                if(txtMsgSMS2.Text == string.Empty)
                {
                    MessageBox.Show("Please enter some text before sending.");
                }
                else
                {
                    SmsComposeTask smsComposeTask = new SmsComposeTask();

                    smsComposeTask.To = txtContacts.Text;
                    smsComposeTask.Body = txtMsgSMS2.Text;
                    smsComposeTask.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        private void btnAnyNo2_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtSize2.Text != String.Empty)
                {
                    // Uses the value stored by txtSize2_TextChanged, which has already passed the
                    // positive-number check or been confirmed when over 50.
                    txtMsgSMS2.FontSize = FontSz2;
                    txtFontSize2.Text = FontSz2.ToString();
                }
                else
                {
                    MessageBox.Show("Please enter a number for font size.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        private void txtSize2_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (txtSize2.Text == String.Empty)
                {
                    return;
                }
                else if (!IsNumeric(txtSize2.Text))
                {
                    MessageBox.Show("You entered  " + txtSize2.Text + "     Please enter number for font size.");
                    txtSize2.Text = "";
                    return;
                }
                else
                {
                    // This mirrors the first box's validation: empty input returns early,
                    // non-numbers and values of 0 or less are cleared, and values above 50 need
                    // confirmation.
                    FontSz2 = int.Parse(txtSize2.Text);

                    if (FontSz2 <= 0)
                    {
                        MessageBox.Show("Please enter number greater than 0 for FontSize.");
                        txtSize2.Text = "";
                    }
                    else if (FontSz2 > 50)
                    {
                        MessageBoxResult rsltFontSize = MessageBox.Show("The FontSize looks too big. " + txtFontSize2.Text + "  See result first to decide. Do you want to use it anyway?", "Font Size", MessageBoxButton.OKCancel);

                        if (rsltFontSize == MessageBoxResult.OK)
                        {
                            txtSize2.Text = FontSz2.ToString();

                        }
                        else
                        {
                            txtSize2.Text = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Changing FontSize error. Try Again. " + ex.Message);
            }
        }
    }
}
