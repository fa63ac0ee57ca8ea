/*
 * Tests shared helpers: the EventLog file beside the program and its archiving, how
 * UserConsoleData merges saved results, ChunkBy, enum options with Description labels and parsing
 * them back, and FormTools.BlinkControlGreen restoring a control's colour. The file-based tests
 * start from deleted files and remove what they create.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLVONIX;
using SolvonixTools;
using SolvonixTools.Helpers.DataHelper;
using Xunit;

public class SolvonixToolsTests
{
    [Fact]
    public void EventLogWritesBesideProgramAndArchivesOldOrLargeLogs()
    {
        // The log path is the assembly location plus '.log.txt', and archives go to 'log-archive'
        // beside it. Both are cleared first, so the archive count below starts at zero.
        string log = SOLVONIX.EventLog.GetAssemblyLocation() + ".log.txt";
        string archive = Path.Combine(Path.GetDirectoryName(log), "log-archive");
        File.Delete(log);
        if (Directory.Exists(archive))
            Directory.Delete(archive, true);

        SOLVONIX.EventLog.Write("started");
        SOLVONIX.EventLog.Write("slow", type: SOLVONIX.EventLog.EventType.WARNING);
        // An exception with a context is written as 'ERROR: context: type: message'.
        SOLVONIX.EventLog.Write(new InvalidOperationException("boom"), "RunTask");
        SOLVONIX.EventLog.TryLogMaintenance();
        string text = File.ReadAllText(log);
        Assert.Contains("INFORMATION: started", text);
        Assert.Contains("WARNING: slow", text);
        Assert.Contains("ERROR: RunTask: System.InvalidOperationException: boom", text);

        // 5 MB of filler makes the next maintenance archive the log for its size.
        File.AppendAllText(log, new string('x', 5 * 1024 * 1024));
        SOLVONIX.EventLog.TryLogMaintenance();
        // A single line stamped 2000-01-01 makes the log old enough to be archived for its age.
        File.WriteAllText(log, "2000-01-01 00:00:00.000 #1 INFORMATION: old\n");
        SOLVONIX.EventLog.TryLogMaintenance();
        // Other tests' background work may log again at once; the archived lines must be gone from the log.
        Assert.DoesNotContain("INFORMATION: old", File.Exists(log) ? File.ReadAllText(log) : "");
        // One archive for size and one for age.
        Assert.Equal(2, Directory.GetFiles(archive, "*.log.txt").Length);
        Directory.Delete(archive, true);
    }

    [Fact]
    public void UserConsoleDataMergesResultsByFunction()
    {
        File.Delete(UserConsoleData.FileLocation);
        try
        {
            // Results are kept one per function: the second orders result replaces the first and
            // moves after products.
            UserConsoleData.SaveResult(new UserConsoleData.Result { function = UserConsoleData.Function.orders, state = UserConsoleData.State.OK, items_processed = 5 });
            UserConsoleData.SaveResult(new UserConsoleData.Result { function = UserConsoleData.Function.products, state = UserConsoleData.State.Warning | UserConsoleData.State.Error, items_failed = -2 });
            UserConsoleData.SaveResult(new UserConsoleData.Result { function = UserConsoleData.Function.orders, state = UserConsoleData.State.OK, items_processed = 7 });

            var results = UserConsoleData.GetAllResults().results;
            Assert.Equal(new[] { UserConsoleData.Function.products, UserConsoleData.Function.orders }, results.Select(r => r.function).ToArray());
            Assert.Equal(UserConsoleData.State.Warning | UserConsoleData.State.Error, results[0].state);
            // items_failed saved as -2 reads back as 0.
            Assert.Equal(0, results[0].items_failed);
            Assert.Equal(7, results[1].items_processed);
        }
        finally
        {
            File.Delete(UserConsoleData.FileLocation);
        }
    }

    [Fact]
    public void ChunkByKeepsOrderAndRemainder()
    {
        // Seven items in chunks of 3 give 3, 3 and a last chunk holding only 7.
        Assert.Equal(new[] { 3, 3, 1 }, Enumerable.Range(1, 7).ChunkBy(3).Select(c => c.Count));
        Assert.Equal(new[] { 7 }, Enumerable.Range(1, 7).ChunkBy(3).Last());
        // Six items divide evenly, with no empty third chunk.
        Assert.Equal(2, Enumerable.Range(1, 6).ChunkBy(3).Count());
    }

    public enum Mode
    {
        [Description("Pomiń")] Skip,
        SetSymbol
    }

    [Fact]
    public void EnumOptionsParseBackByNameOrLabel()
    {
        // A member with a Description shows as 'Name - Description', and one without shows as its
        // bare name.
        object[] options = EnumExtensions.GetOptionsWithLabels(typeof(Mode));
        Assert.Equal(new object[] { "Skip - Pomiń", "SetSymbol" }, options);
        // The labelled text parses back to its member.
        Assert.Equal(Mode.Skip, EnumExtensions.ParseEnum(options[0].ToString(), Mode.SetSymbol, false));
        Assert.Equal(Mode.SetSymbol, EnumExtensions.ParseEnum("setsymbol", Mode.Skip, true));
        // Unknown text and null both fall back to the given default.
        Assert.Equal(Mode.SetSymbol, EnumExtensions.ParseEnum("junk", Mode.SetSymbol, true));
        Assert.Equal(Mode.Skip, EnumExtensions.ParseEnum(null, Mode.Skip, true));
    }

    [Fact]
    public void BlinkControlGreenGivesBackTheColour()
    {
        using (var box = new CheckBox { BackColor = Color.White })
        {
            // A second blink during the first must still end at white, not at the green the first
            // blink set.
            FormTools.BlinkControlGreen(box);
            FormTools.BlinkControlGreen(box);
            Assert.Equal(Color.LightGreen, box.BackColor);
            var clock = Stopwatch.StartNew();
            // The colour comes back later, so events are pumped for up to 10 seconds.
            while (box.BackColor != Color.White && clock.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.Equal(Color.White, box.BackColor);
        }
    }
}
