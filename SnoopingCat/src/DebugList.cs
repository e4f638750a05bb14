using System;
using System.Windows.Forms;
namespace Snooping_Cat
{
    public class DebugList : ListBox
    {
        public void addMessage(Exception e)
        {
            post(delegate { Items.Add(e.Message); });
        }
        /// <summary>
        /// Runs the action on the UI thread; one that comes while the window closes is dropped.
        /// </summary>
        public void post(MethodInvoker action)
        {
            try
            {
                BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
