using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using DrateNix;
using Snooping_Cat;
using Xunit;

public class Tests
{
    static void waitFor(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        Assert.True(done());
    }

    [Fact]
    public void FaintTextBoxShowsHintOnlyWhileEmptyAndUnfocused()
    {
        using (Form form = new Form())
        {
            Button other = new Button();
            FaintTextBox box = new FaintTextBox();
            box.FaintText = "hint";
            form.Controls.AddRange(new Control[] { other, box });
            form.Show();
            Application.DoEvents();
            Assert.Equal("hint", box.Text);
            Assert.Equal(Color.Gray, box.ForeColor);
            box.Focus();
            Assert.Equal("", box.Text);
            Assert.Equal(Color.Black, box.ForeColor);
            box.Text = "typed";
            other.Focus();
            Assert.Equal("typed", box.Text);
            box.Focus();
            box.Text = "";
            other.Focus();
            Assert.Equal("hint", box.Text);
            Assert.True(box.inFaintMode);
            box.Text = "set";
            box.Focus();
            Assert.Equal("set", box.Text);
        }
    }

    static MainForm showForm()
    {
        Program.form = new MainForm();
        Program.form.Show();
        return Program.form;
    }

    [Fact]
    public void ReportReachesLabel()
    {
        using (MainForm form = showForm())
        {
            Label performance = form.Controls.OfType<Label>().Single();
            waitFor(() => performance.Text.EndsWith(" %"));
            Assert.InRange(int.Parse(performance.Text.Replace(" %", "")), 0, 100);
            form.Close();
        }
    }

    [Fact]
    public void UnreachableComputerErrorGoesToDebug()
    {
        using (MainForm form = showForm())
        {
            FaintTextBox computerName = form.Controls.OfType<FaintTextBox>().Single();
            computerName.Focus();
            computerName.Text = "nosuchcomputer";
            form.Controls.OfType<Button>().Single().PerformClick();
            waitFor(() => form.debug.Items.Cast<string>().Any(m => m.Contains("nosuchcomputer")));
            form.Close();
        }
    }

    [Fact]
    public void NoReportAfterStop()
    {
        PerformanceReporter reporter = new PerformanceReporter(new ManagementScope(@"\\.\root\cimv2"), 300);
        int reports = 0;
        reporter.PerformanceReport += delegate { Interlocked.Increment(ref reports); };
        reporter.getPerformanceAsync();
        waitFor(() => reports > 0);
        reporter.stopGetPerformanceAsync();
        int atStop = reports;
        Thread.Sleep(1500);
        Assert.InRange(reports - atStop, 0, 1);
    }
}
