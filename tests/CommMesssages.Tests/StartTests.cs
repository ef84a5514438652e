/*
 * Drives the app from its main page through the Messages menu into message creation and back,
 * checking every screen the run prints.
 */
using Xunit;

namespace CommMesssages.Tests
{
    public class StartTests : PhoneTest
    {
        [Fact]
        public void StartsOnMainPage_MessagesOpensTheMenu_BackReturns()
        {
            string screen = Run("tap btnSMSAdmin", "tap btnCreate", "back");

            // Each screen starts with a "== " header, so the main page plus three steps gives four
            // screens, and Split adds the piece before the first header, which makes 5.
            string[] pages = screen.Split("== ");
            Assert.Equal(5, pages.Length);
            Assert.StartsWith("/MainPage.xaml", pages[1]);
            Assert.Contains("btnMultiTasks [button]: Translate", pages[1]);
            Assert.Contains("btnReplySMS [button]: Reply", pages[1]);
            Assert.Contains("btnSMSAdmin [button]: Messages", pages[1]);
            Assert.StartsWith("/SMSAdmin.xaml", pages[2]);
            Assert.Contains("btnCreate [button]: Create", pages[2]);
            Assert.Contains("btnDel [button]: Delete", pages[2]);
            Assert.Contains("btnSetSize [button]: Font Size", pages[2]);
            Assert.StartsWith("/QSMSCreateMsg.xaml", pages[3]);
            Assert.StartsWith("/SMSAdmin.xaml", pages[4]);
        }
    }
}
