using System;
using System.Management;
using System.Windows.Forms;
using DrateNix;
namespace Snooping_Cat
{
    public class MainForm : Form
    {
        private Button snoop = new Button();
        private FaintTextBox computerName = new FaintTextBox();
        private Label performance = new Label();
        public DebugList debug = new DebugList();
        private PerformanceReporter reporter;
        public MainForm()
        {
            Text = "Snooping Cat";
            ClientSize = new System.Drawing.Size(320, 230);
            computerName.SetBounds(10, 10, 210, 20);
            computerName.FaintText = "Computer name";
            snoop.SetBounds(230, 9, 80, 23);
            snoop.Text = "Snoop";
            snoop.Click += new EventHandler(snoop_Click);
            performance.SetBounds(10, 40, 300, 20);
            debug.SetBounds(10, 65, 300, 155);
            // The button comes first so that the box keeps showing its hint when the window opens.
            Controls.AddRange(new Control[] { snoop, computerName, performance, debug });
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            reporter = new PerformanceReporter(new ManagementScope(@"\\.\root\cimv2"), 1000);
            reporter.PerformanceReport += new EventHandler<PerformanceEventArgs>(reporter_PerformanceReport);
            reporter.getPerformanceAsync();
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            reporter.stopGetPerformanceAsync();
            base.OnFormClosed(e);
        }
        private void snoop_Click(object sender, EventArgs e)
        {
            string name = computerName.inFaintMode ? "." : computerName.Text;
            reporter.Scope = new ManagementScope(@"\\" + name + @"\root\cimv2");
        }
        private void reporter_PerformanceReport(object sender, PerformanceEventArgs e)
        {
            debug.post(delegate { performance.Text = e.Performance + " %"; });
        }
    }
}
