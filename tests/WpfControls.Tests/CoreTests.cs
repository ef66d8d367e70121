/*
 * Tests the undo stack from EFCore and the bug tracker's fallback of writing a report file when
 * mailing an error fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EFCore;
using WpfControls.Properties;
using Xunit;

namespace WpfControls.Tests
{
    public class CoreTests
    {
        private class RecordingHandler : IUIHandler
        {
            public List<DataModification> Visited { get; } = new List<DataModification>();

            public void Goto(DataModification aModification)
            {
                Visited.Add(aModification);
            }
        }

        [Fact]
        public void ModificationsStack_UndoesNewestAndGoesToEach()
        {
            var lHandler = new RecordingHandler();
            var lList = new List<string> { "a" };
            // The oldest modification works on a list of its own, so leaving it on the stack after
            // Undo(2) is seen only in Modifications and never in lList.
            var lOldest = new DeleteObject("x", new List<string>(), 0) { UIHandler = lHandler };
            var lDeleteB = new DeleteObject("b", lList, 1) { UIHandler = lHandler };
            var lDeleteC = new DeleteObject("c", lList, 1) { UIHandler = lHandler };
            var lStack = new ModificationsStack();
            lStack.Modifications.Insert(0, lOldest);
            lStack.Modifications.Insert(0, lDeleteB);
            lStack.Modifications.Insert(0, lDeleteC);

            // Undo takes index 0 first: "c" goes back at index 1, giving a, c; then "b" goes back
            // at index 1, giving a, b, c, with the handler visited in that same order.
            lStack.Undo(2);

            Assert.Equal(new[] { "a", "b", "c" }, lList);
            Assert.Equal(new DataModification[] { lDeleteC, lDeleteB }, lHandler.Visited);
            Assert.Equal(new DataModification[] { lOldest }, lStack.Modifications);
        }

        [Fact]
        public void BugTracker_MailFails_SavesReport()
        {
            // Pointing SMTP at the loopback address is what the test relies on to make sending the
            // report by mail fail.
            Settings.Default.SmtpHost = "127.0.0.1";
            var lBugs = BugTracker.GetUserAppDataPath() + @"\bugs";
            var lBefore = DateTime.Now;

            BugTracker.HandleError(new InvalidOperationException("Broken on purpose"));

            // The report name carries the time only to the minute, so both the start and the end
            // minute are tried in case the call crosses a minute boundary.
            var lFiles = Array.ConvertAll(new[] { lBefore, DateTime.Now }, t => string.Format(@"{0}\{1}.txt", lBugs, t.ToString("ddMMyy_HHmm")));
            var lFile = Array.Find(lFiles, File.Exists);
            try
            {
                Assert.NotNull(lFile);
                Assert.Contains("Broken on purpose", File.ReadAllText(lFile));
            }
            finally
            {
                // Both candidate files are deleted, since only one of them exists; the folder must
                // then be empty for Directory.Delete to succeed.
                Array.ForEach(lFiles, File.Delete);
                Directory.Delete(lBugs);
            }
        }
    }
}
