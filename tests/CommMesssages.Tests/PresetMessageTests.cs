/*
 * These tests create, list, delete and reply with preset messages, which are files under
 * MessageStore in the test's own store. PHONE_STORE is set once per test, so every Run within a
 * test starts the app again on the same store, and what one Run saves the next one sees. Saved
 * reads a file straight from disk to check what was written. DeleteBeforePicking deletes a file
 * between two typed lines, because Typed asks for each line only when the phone wants it.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace CommMesssages.Tests
{
    public class PresetMessageTests : PhoneTest
    {
        /// <summary>
        /// These lines save "Late" and then "Home". The list later shows Home at index 0 and Late
        /// at 1, because the stub's GetFileNames sorts the names.
        /// </summary>
        private static readonly string[] CreateTwo =
        {
            "tap btnSMSAdmin", "tap btnCreate",
            "type txtTitle Late", "type txtPreSetMsg Running late", "tap btnSave",
            "type txtTitle Home", "type txtPreSetMsg On my way", "tap btnSave"
        };

        [Fact]
        public void Create_SavesEach_AndTheyStayAfterARestart()
        {
            // Both Runs in this test share one store, so the second Run, a fresh start of the app,
            // still lists the two messages.
            string screen = Run(CreateTwo);

            Assert.Contains("MessageBox: This Message has been saved. You can create a new one.", screen);
            // After a successful save, both boxes are empty again, ready for the next message.
            Assert.Contains("txtTitle [box, font 25.333]: \ntxtPreSetMsg [box, font 25.333]: \n", Last(screen));
            screen = Run("tap btnReplySMS", "tap btnGetMsg");
            Assert.Contains("listBox1 [list]:\n  0: Home\n  1: Late\n", Last(screen));
        }

        [Fact]
        public void Create_RefusesEmptyFieldsAndForbiddenCharacters_AndAsksBeforeOverwriting()
        {
            // The first save has a title but no text, so it is refused. The second has text, but
            // its title "a:b" holds a forbidden ':', so no file is written.
            string screen = Run("tap btnSMSAdmin", "tap btnCreate", "type txtTitle Late", "tap btnSave",
                "type txtPreSetMsg x", "type txtTitle a:b", "tap btnSave");
            Assert.Contains("MessageBox: Please enter message for both.", screen);
            Assert.Contains("MessageBox: Please Dont use these characters", screen);
            Assert.Null(Saved("a:b"));

            Run(CreateTwo);
            // "cancel" answers the overwrite question, so the file keeps its first text. The
            // checks below compare the whole file, including its trailing newline.
            screen = Run("tap btnSMSAdmin", "tap btnCreate", "type txtTitle Late", "type txtPreSetMsg Stuck", "tap btnSave", "cancel");
            Assert.Contains("MessageBox Same Filename: This filename has been used.Late", screen);
            Assert.Equal("Running late\n", Saved("Late"));
            Run("tap btnSMSAdmin", "tap btnCreate", "type txtTitle Late", "type txtPreSetMsg Stuck", "tap btnSave", "ok");
            Assert.Equal("Stuck\n", Saved("Late"));
        }

        [Fact]
        public void Delete_ListsThem_AsksBeforeDeleting_AndSaysWhenNoneAreLeft()
        {
            Assert.Contains("txtBlkMsg: No Pre set messages to delete.", Last(Run("tap btnSMSAdmin", "tap btnDel", "tap btnGetMsg")));
            Run(CreateTwo);

            // Index 1 is Late. The first dialog is answered "cancel" and keeps the file; the
            // second is answered "ok" and deletes it, leaving only Home in the list.
            string screen = Run("tap btnSMSAdmin", "tap btnDel", "tap btnGetMsg", "select listBox1 1", "cancel", "select listBox1 1", "ok");
            Assert.Contains("MessageBox Delete File: Delete this file:  Late", screen);
            Assert.EndsWith("listBox1 [list]:\n  0: Home\n", screen);
            Assert.Null(Saved("Late"));
            // Deleting the last message brings up the same "none left" notice as a dialog.
            screen = Run("tap btnSMSAdmin", "tap btnDel", "tap btnGetMsg", "select listBox1 0", "ok");
            Assert.Contains("MessageBox: No Pre set messages to delete.", screen);
            Assert.Null(Saved("Home"));
        }

        [Fact]
        public void Reply_OpensTheMessage_SetsItsFont_AndSendsItToTheChosenContacts()
        {
            Run(CreateTwo);

            // The chooser answers give "555-1234", then an empty line that cancels, then
            // "555-9876", so the send lists two numbers, each followed by ';'. "type txtMsg"
            // without text empties the box, so the last btnSMS is refused.
            string screen = Run("tap btnReplySMS", "tap btnGetMsg", "select listBox1 1", "tap btn30",
                "tap btnSelectCtc", "555-1234", "tap btnSelectCtc", "", "tap btnSelectCtc", "555-9876", "tap btnSMS", "type txtMsg", "tap btnSMS");
            Assert.Contains("== /QSMSPreSetMsg.xaml?fn=Late\ntxtMsg [box, font 25.333]: Running late\n", screen);
            Assert.Contains("txtMsg [box, font 30]: Running late\n", screen);
            Assert.Contains("txtFontSize: 30\n", screen);
            Assert.Contains("Messaging: SMS\n  To: 555-1234;555-9876;\n  Body: Running late\n", screen);
            // Everything shown before the final page dump ends with that refusal.
            Assert.EndsWith("MessageBox: Please enter some text before sending.\n", screen.Substring(0, screen.LastIndexOf("== ")));
        }

        [Fact]
        public void Reply_WithAMessageThatIsGone_SaysSo_AndGoesBackToTheMainPageBeforeIt()
        {
            Run(CreateTwo);

            // The file is deleted only when the phone asks for the third line, after the list has
            // been drawn with Late still in it.
            string screen = Run(DeleteBeforePicking());
            // Opening the missing file throws the stub's storage exception, whose message the app
            // shows before it returns to MainPage.
            Assert.EndsWith("MessageBox: Please Try Again.  Error :Operation not permitted on IsolatedStorageFileStream.\n" +
                "== /MainPage.xaml\nbtnMultiTasks [button]: Translate\nbtnReplySMS [button]: Reply\nbtnSMSAdmin [button]: Messages\n", screen);
        }

        // The message is deleted while the list shows it; then Back from the MainPage closes the app.
        private IEnumerable<string> DeleteBeforePicking()
        {
            yield return "tap btnReplySMS";
            yield return "tap btnGetMsg";
            File.Delete(SavedFile("Late"));
            yield return "select listBox1 1";
            yield return "back";
            // Back has closed the app, and Run reads no more lines once it is closed, so this line
            // is never asked for and the screen ends with MainPage.
            yield return "tap btnSMSAdmin";
        }
    }
}
