using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ToolWindows
{
    /// <summary>
    /// Lets the user pick the queue template whose settings a queue is reset to.
    /// </summary>
    public class DefaultQueueConfiguration : TransSelection
    {
        private readonly QueueConfiguration[] mTemplates;

        public DefaultQueueConfiguration()
        {
            mTemplates = ((ServiceWse)RISDataStore.getInstance()).GetQueues().Where(queue => queue.IsTemplate).ToArray();
            lstEvents.SelectionMode = SelectionMode.One;
            lstEvents.Items.AddRange(mTemplates.Select(queue => (object)queue.Name).ToArray());
            Name = "DefaultQueueConfiguration";
            Text = GUIIntercept.ApplyTranslation("Default to a Template");
        }

        /// <summary>The picked template; null when none is picked.</summary>
        public QueueConfiguration Selection
        {
            get { return mTemplates.FirstOrDefault(queue => Equals(queue.Name, lstEvents.SelectedItem)); }
        }

        /// <summary>OK closes the dialog only once a template is picked.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = DialogResult == DialogResult.OK && Selection == null;
            base.OnFormClosing(e);
        }
    }
}
