/*
 * An admin menu page with three buttons, each navigating to a separate page for deleting, creating
 * or resizing preset messages. A navigation exception shows a generic retry message and leaves the
 * user on this page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace CommMesssages
{
    public partial class SMSAdmin : PhoneApplicationPage
    {
        public SMSAdmin()
        {
            InitializeComponent();
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The URI is relative, so it resolves against the app's root pages.
                this.NavigationService.Navigate(new Uri("/SMSAdminDelPreSetMsg.xaml", UriKind.Relative));
            }
            catch(Exception)
            {
                MessageBox.Show("Try it again.");
            }
        }

        private void btnCreate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.NavigationService.Navigate(new Uri("/QSMSCreateMsg.xaml", UriKind.Relative));
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
            }
        }

        private void btnSetSize_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.NavigationService.Navigate(new Uri("/SMSAdminSetTextSize.xaml", UriKind.Relative));
            }
            catch (Exception)
            {
                MessageBox.Show("Try it again.");
            }
        }
    }
}
