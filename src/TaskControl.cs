/*
 * A user control that holds a task list, a progress bar and a cancel button. Its button text can
 * be changed from any thread.
 */
using System.Windows.Forms;

namespace MangaZip
{
    public partial class TaskControl : UserControl
    {
        private delegate void SetCancelButtonTextHandler(string text);

        public TaskControl()
        {
            InitializeComponent();
        }

        public void SetCancelButtonText(string text)
        {
            // When called from a worker thread, it re-invokes itself on the UI thread and blocks
            // until that call finishes.
            if (btnCancel.InvokeRequired)
            {
                this.btnCancel.Invoke(new SetCancelButtonTextHandler(SetCancelButtonText), new object[] { text });
            }
            else
            {
                btnCancel.Text = text;
            }
        }
    }
}
