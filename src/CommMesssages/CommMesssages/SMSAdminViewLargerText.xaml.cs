/*
 * Shows a message text in a font size chosen by the user. Two buttons apply fixed sizes directly.
 * txtSize validates typed input on every change, and btnAnyNo applies the typed value to txtMsgSMS
 * and echoes it in txtFontSize.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Microsoft.Phone.Controls;

namespace CommMesssages
{
    public partial class SMSAdminViewLargerText : PhoneApplicationPage
    {
        /// <summary>
        /// Last custom size applied through btnAnyNo; the fixed-size buttons set the font without
        /// changing this field.
        /// </summary>
        int FontSz = 33;

        // Constructor
        public SMSAdminViewLargerText()
        {
            InitializeComponent();
        }

        private void btn26_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtMsgSMS.FontSize = 26;
                txtFontSize.Text = "26";
            }
            catch (Exception aa)
            {
                MessageBox.Show("Try it again. Error :" + aa.Message);
            }
        }

        private void btn30_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtMsgSMS.FontSize = 30;
                txtFontSize.Text = "30";
            }
            catch (Exception aa)
            {
                MessageBox.Show("Try it again. Error :" + aa.Message);
            }
        }

        /// <summary>
        /// True when int.Parse succeeds: "12" and "-3" pass, while "12a" fails, and so does
        /// "99999999999", which overflows int.
        /// </summary>
        public bool IsNumeric(string s)
        {
            try
            {
                int.Parse(s);
                return true;
            }
            catch (System.Exception)
            {
                return false;

            }

        }

        private void txtSize_TextChanged(object sender, TextChangedEventArgs e)
        {
            int i;
            // Clearing the box, including the clears done below after a rejection, raises this
            // event again; returning on empty keeps those calls from prompting.
            if (txtSize.Text == string.Empty) { return; }

            if (IsNumeric(txtSize.Text) == false)
            {
                MessageBox.Show("You entered  " + txtSize.Text + "     Please enter number for font size.");
                txtSize.Text = "";
                return;
            }

            i = int.Parse(txtSize.Text);

            // Negative numbers pass IsNumeric, so zero and below are rejected here; "-3" clears
            // the box.
            if (i <= 0)
            {
                MessageBox.Show("Please enter number greater than 0 for FontSize.");
                txtSize.Text = "";
                return;
            }
            // Values above 50 are allowed only after confirmation; Cancel clears the box, so
            // btnAnyNo then finds it empty.
            if (i > 50)
            {
                MessageBoxResult rr = MessageBox.Show("The Line thickness looks too big. " + txtFontSize.Text + "  See result first to decide. Do you want to use it anyway?", "Font Size", MessageBoxButton.OKCancel);

                if (rr == MessageBoxResult.OK)
                {
                    txtSize.Text = i.ToString();
                }
                else
                {
                    txtSize.Text = "";
                }
            }
        }

        private void btnAnyNo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtSize.Text != string.Empty)
                {
                    // The text was already checked while typing, so this parse normally succeeds;
                    // for "40" the font size becomes 40 and txtFontSize shows "40".
                    FontSz = int.Parse(txtSize.Text);
                    txtMsgSMS.FontSize = FontSz;
                    txtFontSize.Text = FontSz.ToString();
                }
                else
                {
                    MessageBox.Show("Please enter a number for font size.");
                }
            }
            catch (Exception aa)
            {
                MessageBox.Show("Try it again. Error :" + aa.Message);
            }
        }
    }
}
