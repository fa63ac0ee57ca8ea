/*
 * Tests the updater against throwaway product folders created under a unique temp directory, which
 * Dispose deletes. It checks what a backup contains, that an install proceeds only if the
 * confirmation callback agrees, and that a refused update check leaves the files alone. It also
 * checks that the VelneBex window process stays up.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using ObroRia.Model;
using Xunit;
using Updater = ObroRia.VelneBex;

public class UpdaterTests : IDisposable
{
    readonly string temp = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));

    public void Dispose() => Directory.Delete(temp, true);

    // A product folder: SymSync has no services to stop (Mono's ServiceController can't); any exe with a file version stands for it.
    string ProductDir()
    {
        string dir = Path.Combine(temp, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        File.Copy(typeof(Newtonsoft.Json.JsonConvert).Assembly.Location, Path.Combine(dir, "SymSync.exe"));
        // sub/a.txt holds "old", so a test can tell whether an install replaced it.
        File.WriteAllText(Path.Combine(dir, "sub", "a.txt"), "old");
        return dir;
    }

    [Fact]
    public void BackupLeavesOutLogsAndArchives()
    {
        string dir = ProductDir();
        File.WriteAllText(Path.Combine(dir, "sync.log.txt"), "log");
        Directory.CreateDirectory(Path.Combine(dir, "log-archive"));
        File.WriteAllText(Path.Combine(dir, "log-archive", "old.txt"), "log");
        File.WriteAllText(Path.Combine(dir, "sub", "b c.txt"), "spaced");

        // The folder is recognised as SymSync by its exe.
        Assert.Equal(SOLVONIX.ProductName.SymSync, Updater.IdentifyProduct(dir).name);
        string zip = Updater.CreateBackup(dir);
        Assert.Equal(Updater.GetBackupDir(dir), Path.GetDirectoryName(zip));
        // Entries are sorted ordinally for the comparison; the log file and log-archive must be
        // absent, and a name with a space must survive.
        using (var archive = ZipFile.OpenRead(zip))
            Assert.Equal(new[] { "SymSync.exe", "sub/a.txt", "sub/b c.txt" }, archive.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal));
    }

    [Fact]
    public async Task InstallAsksWhenTheSignatureFails()
    {
        string dir = ProductDir();
        string package = Path.Combine(temp, "package.zip");
        using (var archive = ZipFile.Open(package, ZipArchiveMode.Create))
        using (var writer = new StreamWriter(archive.CreateEntry("sub/a.txt").Open()))
            writer.Write("new");
        // The package is a plain unsigned zip served from a file URI.
        var details = new UpdateDetails { version = "99.0", downloadUrl = new Uri(package).AbsoluteUri };

        // A callback answering false declines, so nothing is replaced.
        Assert.False(await Updater.GetUpdate(details, dir, () => false));
        Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "sub", "a.txt")));
        Assert.True(await Updater.GetUpdate(details, dir, () => true));
        Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "sub", "a.txt")));
    }

    [Fact]
    public async Task CheckIsRefusedAndNothingInstalled()
    {
        string dir = ProductDir();
        using (var server = new StandIns.Server(0, null))
        using (new TempConfig(("UpdateServerUrl", server.BaseUrl + "/updates")))
        {
            var e = await Assert.ThrowsAsync<Exception>(() => Updater.CheckForUpdatesAsync(dir));
            Assert.Contains("403", e.Message);
        }
        Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "sub", "a.txt")));
    }

    [Fact]
    public void WindowOpensUnderXvfb()
    {
        string dir = ProductDir();
        foreach (var file in new[] { "VelneBex.exe", "ObroRia.dll", "Newtonsoft.Json.dll" })
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(UpdaterTests).Assembly.Location), file), Path.Combine(dir, file));
        using (var server = new StandIns.Server(0, null))
        {
            File.WriteAllText(Path.Combine(dir, "VelneBex.exe.config"), "<configuration><appSettings><add key=\"UpdateServerUrl\" value=\"" + server.BaseUrl + "/updates\" /></appSettings></configuration>");
            using (var process = Process.Start(new ProcessStartInfo("mono", "VelneBex.exe /__elevated__") { WorkingDirectory = dir, UseShellExecute = false }))
            {
                // Staying alive for the full 5 seconds counts as success; the process is then
                // killed and waited for so the folder can be deleted.
                bool exited = process.WaitForExit(5000);
                if (!exited)
                { process.Kill(); process.WaitForExit(); }
                Assert.False(exited, "VelneBex.exe ended early");
            }
        }
        // A crash log would mean the window failed even though the process kept running.
        Assert.False(File.Exists(Path.Combine(dir, "VelneBex_crashlog.txt")));
    }
}
