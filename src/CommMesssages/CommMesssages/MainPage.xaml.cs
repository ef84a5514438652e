/*
 * Main menu page whose three buttons each navigate the frame by relative URI: to the translation
 * page, the SMS admin page and the pre-set message picker. All three handlers share the same
 * structure.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System;

namespace CommMesssages
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();
        }

        private void btnMultiTasks_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from Navigate is caught here and turned into a retry prompt, so it
            // never reaches the app-wide unhandled-exception handler; the other two handlers
            // repeat this pattern.
            try
            {
                NavigationService.Navigate(new Uri("/BingTransLan.xaml", UriKind.Relative));
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
                
            }
        }

        private void btnSMSAdmin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NavigationService.Navigate(new Uri("/SMSAdmin.xaml", UriKind.Relative));
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
                
            }
        }

        private void btnReplySMS_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NavigationService.Navigate(new Uri("/SMSAdminGetPreSetMsg.xaml", UriKind.Relative));
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
               
            }
        }

    }
}
