using System.Drawing;
using System.Windows.Forms;

namespace MangaZip
{
	/// <summary>
	/// Holds one row's icon, message and progress, plus its owning list.
	/// </summary>
	public class TaskData
	{
		public Image icon;
		public string message;
		public int progress;
		public ListBoxEx target;
	}
}
