/*
 * Checks the translate page and the send page it leads to, with translation calls routed to a
 * local listener that each test starts in its constructor and stops in Dispose. Most tests first
 * run the same four steps to enter text, pick the first language and translate, then add their own
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace CommMesssages.Tests
{
    // The translator is the stand-in server, on a free loopback port, that the phone reaches as its proxy.
    public class TranslateTests : PhoneTest
    {
        private static readonly string[] Translate = { "tap btnMultiTasks", "type txtMsg Hello & bye", "select listBox1 0", "tap btnTranslate" };

        private readonly TcpListener translator = new TcpListener(IPAddress.Loopback, 0);

        public TranslateTests()
        {
            // Port 0 gets a free port only once Start binds it, so Start must come before
            // LocalEndpoint is read for the proxy address.
            translator.Start();
            // A background thread serves the listener without keeping the test process alive.
            new Thread(() => TranslatorServer.Serve(translator)) { IsBackground = true }.Start();
            // Web requests that have no proxy of their own now go to the listener, so the
            // translation call reaches it.
            WebRequest.DefaultWebProxy = new WebProxy("http://" + translator.LocalEndpoint);
        }

        // Translates "Hello & bye" to French, then types the lines on the send page.
        private static string Translated(params string[] lines)
        {
            var typed = new List<string>(Translate);
            typed.AddRange(lines);
            return Run(typed);
        }

        [Fact]
        public void Translate_ShowsTheTranslationAndItsLanguage_OnTheSendPage()
        {
            string screen = Last(Translated());

            Assert.StartsWith("== /SMSSendMsg.xaml\n", screen);
            Assert.Contains("txtMsgLan: Message in :French\n", screen);
            Assert.Contains("txtMsg [box, font 25.333]: [fr] Hello & bye\n", screen);
            Assert.Contains("txtEmailLan: Message in :French\n", screen);
            Assert.Contains("txtEmailMsg [box, font 25.333]: [fr] Hello & bye\n", screen);
        }

        [Fact]
        public void Translate_WantsTextAndALanguage_AndSaysWhenTheCallFails()
        {
            string screen = Run("tap btnMultiTasks", "tap btnTranslate", "type txtMsg Hello", "tap btnTranslate");
            Assert.Contains("MessageBox: Please enter some text to translate.", screen);
            Assert.Contains("MessageBox: Please select a language.", screen);

            // With the listener stopped, the proxy connection is refused, so the app reports the
            // error and stays on the language page.
            translator.Stop();
            screen = Translated();
            Assert.Contains("MessageBox: Try it again. Error :Connection refused", screen);
            Assert.StartsWith("== /BingTransLan.xaml\n", Last(screen));
        }

        [Fact]
        public void SendSms_ToTypedAndChosenNumbers_NotWithoutANumberOrText_NorACancelledChoice()
        {
            // The empty answer cancels the first contact choice, so that send has no number;
            // typing 555; and then choosing 777 builds 555;777;, and clearing the message blocks
            // the last send.
            string screen = Translated("tap btnSelectCtc", "", "tap btnSMSNow", "type txtContactList 555;", "tap btnSelectCtc", "777", "tap btnSMSNow", "type txtMsg", "tap btnSMSNow");

            Assert.Contains("MessageBox: Please select or enter contact's Mobile Number first.", screen);
            Assert.Contains("Messaging: SMS\n  To: 555;777;\n  Body: [fr] Hello & bye\n", screen);
            Assert.Contains("MessageBox: Please enter some message before sending.", screen);
        }

        [Fact]
        public void SendEmail_ToTheChosenAddress_NotWithoutAnAddressOrText()
        {
            string screen = Translated("tap btnSendEmail", "tap btnSelectEmail", "ann@example.com", "type txtSubject Hi", "tap btnSendEmail", "type txtEmailMsg", "tap btnSendEmail");

            Assert.Contains("MessageBox: Please select or enter email address.", screen);
            Assert.Contains("Email\n  To: ann@example.com;\n  Subject: Hi\n  Body: [fr] Hello & bye\n", screen);
            Assert.Contains("MessageBox: Please get the translation first.", screen);
        }

        public override void Dispose()
        {
            // Test 2 has already stopped the listener, so Stop can run twice.
            translator.Stop();
            base.Dispose();
        }
    }
}
