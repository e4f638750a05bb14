using System;
using System.Management;
using System.Threading;
namespace Snooping_Cat
{
    public class PerformanceReporter
    {
        private ManagementScope scope;
        private ObjectQuery query;
        private ManagementObjectSearcher searcher;
        private Thread performanceThread;
        private Thread mainThread;
        public PerformanceReporter(ManagementScope _scope, int Frequency)
        {
            mainThread = Thread.CurrentThread;
            scope = _scope;
            query = new ObjectQuery("SELECT LoadPercentage FROM Win32_Processor");
            searcher = new ManagementObjectSearcher(scope, query);
            frequency = Frequency;
        }
        ~PerformanceReporter()
        {
            if (performanceThread != null)
                performanceThread.Abort();
        }
        public ManagementScope Scope
        {
            get { return scope; }
            set
            {
                scope = value;
                // The searcher is bound to a scope at construction, so it must be rebuilt for a
                // new scope to take effect.
                searcher = new ManagementObjectSearcher(scope, query);
            }
        }
        public int Performance
        {
           
             get
            {
                try
                {
                    // Only the first processor instance is read; a multi-socket machine reports
                    // just that one.
                    foreach (ManagementObject obj in searcher.Get())
                        return int.Parse(obj["LoadPercentage"].ToString());

                    // Zero means no processor rows came back or the query failed, so a real idle
                    // reading and a failure look the same.
                    return 0;
                }
                catch (Exception e)
                {
                    Program.form.debug.addMessage(e);
                }
                return 0;
            }
        }
        int frequency;

        Timer timer;

        public event EventHandler<PerformanceEventArgs> PerformanceReport;
        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread, so handlers updating Windows Forms
        /// controls must marshal back themselves.
        /// </summary>
        protected void timerCompleted(object arg)
        {
            try
            {
                PerformanceEventArgs args = new PerformanceEventArgs("Performance Received", Performance);
                // Copying the event to a local keeps a listener that unsubscribes between the null
                // check and the call from causing a null invocation.
                EventHandler<PerformanceEventArgs> handler = this.PerformanceReport;
                if (handler != null)
                {
                    handler(this, args);
                }
            }
            catch (Exception e)
            {
                Program.form.debug.addMessage(e);
            }
        }
        public void getPerformanceAsync()
        {
            try
            {
                // Both the first tick and the interval are frequency milliseconds, so with
                // frequency 1000 the first report arrives one second after this call. Calling
                // again replaces the field without disposing the earlier timer.
                timer = new Timer(timerCompleted, null, frequency, frequency);
            }
            catch (Exception e)
            {
                Program.form.debug.addMessage(e);
            }


        }
        public void stopGetPerformanceAsync()
        {
            if (timer != null)
                timer.Dispose();
        }

    }
    public class PerformanceEventArgs : EventArgs
    {
        private String msg;
        private int performance;
        public PerformanceEventArgs(String s, int per)
        {
            msg = s;
            performance = per;
        }

        public String Message
        {
            get { return msg; }
        }
        public int Performance
        {
            get { return performance; }
        }

    }





}
