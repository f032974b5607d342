/*
 * Reaches MainForm's private menu items and tray icon through reflection, clicks them, and closes
 * each modal box they open with a timer that ticks inside the box's own message loop. The
 * constructor makes a new temporary folder the current directory, so the relative data paths
 * resolve there, and Dispose undoes this. The tests call Unix tools (ln, touch, pgrep, chmod) and
 * watch for files that started programs leave behind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FireLauncherTray;
using Xunit;

// Drives MainForm as the program joins it: Load, then clicks on its menu items, answering the
// boxes they open. Each test runs in a new folder of its own, which holds data\launchlets.xml.
public sealed class MainFormTests : IDisposable
{
    /// <summary>
    /// One set of flags covers both the private instance fields and the static CheckInstance
    /// method.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// These are relative paths, so they point into the test folder only after the constructor has
    /// changed the current directory.
    /// </summary>
    const string Main = "data/launchlets.xml", Backup = "data/launchlets.xml_backup";
    /// <summary>
    /// Field initializers run before the constructor body, so this keeps the folder the tests
    /// started in, which the FireLauncher and help tests look into.
    /// </summary>
    readonly string output = Environment.CurrentDirectory;
    readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    /// <summary>
    /// The form is built but not shown; its Load runs at the first Show.
    /// </summary>
    MainForm form = new MainForm();

    public MainFormTests()
    {
        Directory.CreateDirectory(Path.Combine(folder, "data"));
        Environment.CurrentDirectory = folder;
    }

    public void Dispose()
    {
        // The form is disposed and the starting directory restored before the folder is deleted.
        form.Dispose();
        Environment.CurrentDirectory = output;
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Takes name/command pairs and writes nothing to escape them; Xml("Eyes", "xeyes") gives
    /// &lt;Launchlets&gt;&lt;Launchlet&gt;&lt;Name&gt;Eyes&lt;/Name&gt;&lt;Command&gt;xeyes&lt;/Command&gt;&lt;/Launchlet&gt;&lt;/Launchlets&gt;,
    /// and an odd count throws at i + 1.
    /// </summary>
    static string Xml(params string[] nameCommandPairs)
    {
        string rows = "";
        for (int i = 0; i < nameCommandPairs.Length; i += 2)
            rows += "<Launchlet><Name>" + nameCommandPairs[i] + "</Name><Command>" + nameCommandPairs[i + 1] + "</Command></Launchlet>";
        return "<Launchlets>" + rows + "</Launchlets>";
    }

    /// <summary>
    /// An unknown name makes GetField return null, so the GetValue call then throws.
    /// </summary>
    T Field<T>(string name) => (T)typeof(MainForm).GetField(name, Private).GetValue(form);

    ToolStripMenuItem Launchers => Field<ToolStripMenuItem>("MILaunchers");

    string[] Names => Launchers.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();

    // Clicks the item and gives each box it opens this answer; returns the boxes' titles.
    List<string> Click(ToolStripItem item, DialogResult answer = DialogResult.OK)
    {
        var titles = new List<string>();
        using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            // PerformClick does not return while a box is open, and this WinForms timer ticks on
            // the UI thread inside the box's loop; a box opened after another one closes is caught
            // on a later tick, so titles come back in order.
            timer.Tick += (s, e) =>
            {
                // The loop runs over a copy, because boxes close while it runs.
                foreach (Form box in new ArrayList(Application.OpenForms))
                    if (box.Modal) { titles.Add(box.Text); box.DialogResult = answer; }
            };
            timer.Start();
            // When no box opens, the click returns before the first tick and the list stays empty.
            item.PerformClick();
        }
        return titles;
    }

    List<string> Click(string menuItem, DialogResult answer = DialogResult.OK) => Click(Field<ToolStripItem>(menuItem), answer);

    /// <summary>
    /// Single throws unless exactly one item carries that text.
    /// </summary>
    List<string> ClickLaunchlet(string name, DialogResult answer) => Click(Launchers.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == name), answer);

    [Fact]
    public void LoadListsTheLaunchletsInAlphabeticalOrder()
    {
        File.WriteAllText(Main, Xml("Eyes", "xeyes", "Clock", "xclock -digital"));
        form.Show();
        Assert.Equal("Saved Launchlets", Launchers.Text);
        // Eyes is written first but comes second, so the order comes from sorting and not from the
        // file.
        Assert.Equal(new[] { "Clock", "Eyes" }, Names);
    }

    [Fact]
    public void UnreadableFileFallsBackToTheBackupAndRestoresFromIt()
    {
        File.WriteAllText(Main, "not xml");
        File.WriteAllText(Backup, Xml("Eyes", "xeyes"));
        form.Show();
        Assert.Equal(new[] { "Eyes" }, Names);
        // After falling back, the backup's content has been copied over the unreadable main file.
        Assert.Equal(File.ReadAllText(Backup), File.ReadAllText(Main));
    }

    [Fact]
    public void NeitherFileGivesNoLaunchlet()
    {
        form.Show();
        Assert.Equal("No Launchlet!", Launchers.Text);
        Assert.Equal("Start FireLauncher to add.", Launchers.ToolTipText);
        Assert.Empty(Names);
    }

    [Fact]
    public void RefreshShowsWhatTheFileHoldsNow()
    {
        File.WriteAllText(Main, Xml("Eyes", "xeyes"));
        form.Show();
        File.WriteAllText(Main, Xml("Clock", "xclock"));
        Click("MIReload");
        Assert.Equal(new[] { "Clock" }, Names);
    }

    /// <summary>
    /// The third case runs the program through a relative path with a folder in it, by way of a
    /// symlink; touch -a creates "marked" in the test folder.
    /// </summary>
    [Theory]
    [InlineData("touch", DialogResult.Yes, true)]
    [InlineData("touch", DialogResult.No, false)]
    [InlineData("my-tools/touch", DialogResult.Yes, true)]
    public void LaunchletRunsItsCommandWithArgumentsOnlyAfterYes(string program, DialogResult answer, bool runs)
    {
        Directory.CreateDirectory("my-tools");
        Process.Start("ln", "-s /usr/bin/touch my-tools/touch").WaitForExit();
        File.WriteAllText(Main, Xml("Mark", program + " -a marked"));
        form.Show();
        Assert.Equal(new[] { "Cmd forMark" }, ClickLaunchlet("Mark", answer));
        // The command runs as a separate process, so the test waits up to 50 × 100 ms; the No case
        // waits the whole five seconds.
        for (int i = 0; i < 50 && !File.Exists("marked"); i++) Thread.Sleep(100);
        Assert.Equal(runs, File.Exists("marked"));
    }

    [Fact]
    public void LaunchletWhoseProgramIsMissingShowsTheError()
    {
        File.WriteAllText(Main, Xml("Nothing", "no-such-program -x"));
        form.Show();
        Assert.Equal(new[] { "Cmd forNothing", "Error!" }, ClickLaunchlet("Nothing", DialogResult.Yes));
    }

    static string Pgrep(string pattern)
    {
        // -f matches against the full command line; the output holds one PID per line and is empty
        // when nothing matches.
        var pgrep = Process.Start(new ProcessStartInfo("pgrep", "-f " + pattern) { UseShellExecute = false, RedirectStandardOutput = true });
        string pids = pgrep.StandardOutput.ReadToEnd().Trim();
        pgrep.WaitForExit();
        return pids;
    }

    [Fact]
    public void StartFireLauncherStartsTheMainProgram()
    {
        // Runs from the starting folder so that FireLauncher.exe can be found; getting no box
        // means no error was shown.
        Environment.CurrentDirectory = output;
        Assert.Empty(Click("MIMainApp"));
        string pids = Pgrep("FireLauncher\\.exe");
        Assert.NotEmpty(pids);
        // Kills every match so the started program does not outlive the test.
        foreach (string pid in pids.Split('\n')) Process.GetProcessById(int.Parse(pid)).Kill();
    }

    [Fact]
    public void StartFireLauncherWithoutTheProgramShowsTheErrorAndKeepsRunning()
    {
        Assert.Equal(new[] { "Error!" }, Click("MIMainApp"));
        Assert.False(form.IsDisposed);
    }

    [Fact]
    public void HelpOpensPageZero()
    {
        // The script writes its first argument, which is expected to be the page path, to
        // "viewed".
        File.WriteAllText("viewer", "#!/bin/sh\necho \"$1\" > viewed\n");
        Process.Start("chmod", "+x viewer").WaitForExit();
        Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(folder, "viewer"));
        Assert.Empty(Click("MIHelp"));
        for (int i = 0; i < 50 && !File.Exists("viewed"); i++) Thread.Sleep(100);
        string page = File.ReadAllText("viewed").Trim();
        Assert.Equal(Path.Combine("help", "0.html"), page);
        Assert.True(File.Exists(Path.Combine(output, page)), "the page ships with the program");
    }

    [Fact]
    public void ExitEndsTheProgramOnlyAfterOk()
    {
        // The form made by the field initializer is replaced by one that lives on the new thread's
        // message loop.
        form.Dispose();
        bool keptAfterCancel = false, hidden = false;
        var program = new Thread(() =>
        {
            form = new MainForm();
            // BeginInvoke puts the clicks after Load, inside the running loop, so Exit can end
            // Application.Run.
            form.Load += (s, e) => form.BeginInvoke((Action)(() =>
            {
                Click("MIExit", DialogResult.Cancel);
                keptAfterCancel = !form.IsDisposed;
                hidden = !form.Visible;
                Click("MIExit", DialogResult.OK);
            }));
            Application.Run(form);
        });
        program.Start();
        // Waits at most 10 s for the loop to end after OK.
        Assert.True(program.Join(10000), "Application.Run ended");
        Assert.True(keptAfterCancel);
        Assert.True(hidden, "the run loop leaves the form hidden");
        Assert.False(Field<NotifyIcon>("notifyIconFLNI").Visible);
    }

    [Fact]
    public void ALoneCopyMayStart()
    {
        // CheckInstance is static and takes no parameters.
        Assert.True((bool)typeof(MainForm).GetMethod("CheckInstance", Private).Invoke(null, null));
    }
}
