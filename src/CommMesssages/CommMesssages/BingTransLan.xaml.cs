/*
 * Lets the user pick a target language from a fixed list and sends the typed text to the Microsoft
 * Translator V2 HTTP Translate service through WebClient. When the reply arrives, the translation
 * and the language's name go into MessageStore, and the app moves to SMSSendMsg.xaml. The click
 * handler records the chosen Language before the request starts, because the completion handler
 * reads it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace CommMesssages
{
    public partial class BingTransLan : PhoneApplicationPage
    {
        /// <summary>
        /// Set on each click that sends a request and read when the reply arrives, so if two
        /// requests overlap, the later click's language is the one stored.
        /// </summary>
        private Language g_Language;

        // Constructor
        public BingTransLan()
        {
            InitializeComponent();

            // Code becomes the to= query value and Name becomes MessageStore.Language;
            // SelectedIndex 2, for example, sends to=es and stores "Spanish".
            listBox1.ItemsSource = new List<Language>
            {
                new Language { Code = "fr", Name = "French" },
                new Language { Code = "de", Name = "German" },
                new Language { Code = "es", Name = "Spanish" },
                new Language { Code = "it", Name = "Italian" },
                new Language { Code = "ja", Name = "Japanese" }
            };
        }

        private void btnTranslate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtMsg.Text == string.Empty)
                {
                    MessageBox.Show("Please enter some text to translate.");
                }
                else if (listBox1.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select a language.");
                }
                else
                {
                    g_Language = (Language)listBox1.SelectedItem;

                    WebClient client = new WebClient();
                    client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(client_DownloadStringCompleted);
                    // EscapeDataString keeps the text's spaces, & and = from splitting the query,
                    // for example "a&b" becomes "a%26b"; the reply comes later through
                    // client_DownloadStringCompleted.
                    client.DownloadStringAsync(new Uri("http://api.microsofttranslator.com/V2/Http.svc/Translate?text=" + Uri.EscapeDataString(txtMsg.Text) + "&to=" + g_Language.Code));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }

        private void client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    MessageBox.Show("Try it again. Error :" + e.Error.Message);
                }
                else
                {
                    // The reply is one XML element whose text content is the translation;
                    // malformed XML throws and is reported by the catch below.
                    MessageStore.MesssageContent = XElement.Parse(e.Result).Value;
                    MessageStore.Language = g_Language.Name;
                    // MessageStore is filled first so that SMSSendMsg can read it.
                    NavigationService.Navigate(new Uri("/SMSSendMsg.xaml", UriKind.Relative));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Try it again. Error :" + ex.Message);
            }
        }
    }
}
