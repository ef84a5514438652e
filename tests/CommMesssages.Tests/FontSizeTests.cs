/*
 * These tests check the font-size page, which Open reaches by tapping btnSMSAdmin and then
 * btnSetSize ahead of each test's own lines. They set each message box's font with the fixed-size
 * buttons, or with a typed size that a button then applies. They check the warnings for a missing,
 * non-numeric or zero size, and the ok/cancel dialog for a large one. They also check that the
 * second box sends its own text.
 */
using System.Collections.Generic;
using Xunit;

namespace CommMesssages.Tests
{
    public class FontSizeTests : PhoneTest
    {
        private static string Open(params string[] lines)
        {
            var typed = new List<string> { "tap btnSMSAdmin", "tap btnSetSize" };
            typed.AddRange(lines);
            return Run(typed);
        }

        [Fact]
        public void Buttons26And30_AndATypedSize_SetEachBoxsFont()
        {
            // Last keeps only the final page dump, so these checks see the sizes after both taps
            // and not the screens in between.
            string screen = Last(Open("tap btn30", "tap btn26w"));
            Assert.Contains("txtMsgSMS [box, font 30]: \n", screen);
            Assert.Contains("txtFontSize: 30\n", screen);
            Assert.Contains("txtMsgSMS2 [box, font 26]: \n", screen);
            Assert.Contains("txtFontSize2: 26\n", screen);

            screen = Last(Open("type txtSize 40", "tap btnAnyNo", "type txtSize2 12", "tap btnAnyNo2"));
            Assert.Contains("txtMsgSMS [box, font 40]: \n", screen);
            Assert.Contains("txtFontSize: 40\n", screen);
            Assert.Contains("txtMsgSMS2 [box, font 12]: \n", screen);
            Assert.Contains("txtFontSize2: 12\n", screen);
        }

        [Fact]
        public void TypedSize_IsChecked_AndApplyWithoutOneAsksForIt()
        {
            Assert.Contains("MessageBox: Please enter a number for font size.", Open("tap btnAnyNo"));
            string screen = Open("type txtSize abc");
            Assert.Contains("MessageBox: You entered  abc     Please enter number for font size.", screen);
            // The rejected "abc" leaves txtSize's font at 25.333, the font that every Control
            // starts with in the stub.
            Assert.Contains("txtSize [box, font 25.333]: \n", Last(screen));
            Assert.Contains("MessageBox: Please enter number greater than 0 for FontSize.", Open("type txtSize2 0"));
            // "cancel" answers the dialog that typing 60 brings up, and the page stays as it was.
            Assert.Contains("txtSize2 [box, font 25.333]: \n", Last(Open("type txtSize2 60", "cancel")));
            // After "ok", tapping btnAnyNo2 sets txtMsgSMS2 to 60, while txtSize2 keeps its
            // default font and shows the typed 60.
            screen = Last(Open("type txtSize2 60", "ok", "tap btnAnyNo2"));
            Assert.Contains("txtMsgSMS2 [box, font 60]: \n", screen);
            Assert.Contains("txtSize2 [box, font 25.333]: 60\n", screen);
        }

        [Fact]
        public void SecondBox_SendsItsTextToTheChosenContacts_NotAnEmptyOne()
        {
            // The first btnSMS2 tap comes before any text and is refused. The empty line cancels
            // the first chooser, and the second chooser gives 555, which becomes the only
            // recipient.
            string screen = Open("tap btnSMS2", "type txtMsgSMS2 See you", "tap btnSelect", "", "tap btnSelect", "555", "tap btnSMS2");

            Assert.Contains("MessageBox: Please enter some text before sending.", screen);
            Assert.Contains("Messaging: SMS\n  To: 555;\n  Body: See you\n", screen);
        }
    }
}
