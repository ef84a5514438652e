// Stand-in for WindowsPhoneRecipes' NonLinearNavigationService (outside code), written from its caller:
// navigating to a page that is already in the back stack goes back to it instead of stacking a second one.
using System;
using System.Linq;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace WindowsPhoneRecipes
{
    public class NonLinearNavigationService
    {
        private PhoneApplicationFrame frame;

        public static NonLinearNavigationService Instance { get; } = new NonLinearNavigationService();

        public void Initialize(PhoneApplicationFrame rootFrame)
        {
            frame = rootFrame;
            frame.Navigating += Frame_Navigating;
        }

        private void Frame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            if (!frame.BackStack.Any(entry => entry.Source.OriginalString == e.Uri.OriginalString))
            {
                return;
            }
            e.Cancel = true;
            while (frame.BackStack.First().Source.OriginalString != e.Uri.OriginalString)
            {
                frame.RemoveBackEntry();
            }
            frame.GoBack();
        }
    }
}
