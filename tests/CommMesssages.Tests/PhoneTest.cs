using System;
using System.Collections.Generic;
using System.IO;
using CommMesssages;
using WindowsPhoneStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommMesssages.Tests
{
    // Each test starts the app as the phone does, with a store of its own, types lines and reads the screen.
    public abstract class PhoneTest : IDisposable
    {
        /// <summary>
        /// Each test object gets a fresh directory, so saved messages never carry over from one
        /// test to another.
        /// </summary>
        private readonly string store = Path.Combine(Path.GetTempPath(), "CommMesssages.Tests", Guid.NewGuid().ToString());

        protected PhoneTest()
        {
            // The variable is process-wide, so tests run at the same time would share one store;
            // the assembly turns off parallel runs for this reason.
            Environment.SetEnvironmentVariable("PHONE_STORE", store);
        }

        protected static string Run(params string[] lines)
        {
            return Run((IEnumerable<string>)lines);
        }

        protected static string Run(IEnumerable<string> lines)
        {
            var screen = new StringWriter();
            StandInPhone.Run(() => new App(), new Typed(lines.GetEnumerator()), screen);
            return screen.ToString();
        }

        // What the screen showed last: the page, and what came up after it.
        protected static string Last(string screen)
        {
            // Every page starts with "== "; if no page was shown, LastIndexOf gives -1 and
            // Substring throws.
            return screen.Substring(screen.LastIndexOf("== "));
        }

        protected string SavedFile(string title)
        {
            return Path.Combine(store, "MessageStore", title);
        }

        // The text saved under a title, or null.
        protected string Saved(string title)
        {
            return File.Exists(SavedFile(title)) ? File.ReadAllText(SavedFile(title)) : null;
        }

        public virtual void Dispose()
        {
            if (Directory.Exists(store))
            {
                Directory.Delete(store, true);
            }
        }
    }

    // What the user types, a line at a time, as the phone asks for it.
    internal class Typed : TextReader
    {
        private readonly IEnumerator<string> lines;

        public Typed(IEnumerator<string> lines)
        {
            this.lines = lines;
        }

        public override string ReadLine()
        {
            // Null tells the reader that input has ended, once every line has been used.
            return lines.MoveNext() ? lines.Current : null;
        }
    }
}
