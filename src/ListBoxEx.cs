/*
 * Shows a list of tasks, each drawn as a row with a 16-pixel icon, an optional progress bar and a
 * message. AppendTask builds a TaskData that points back at this list, adds it and scrolls to it.
 * RemoveTask takes a task out, and RefreshLine repaints only the row holding a given item after
 * its fields change. All three hand the call to the UI thread with Invoke when called from another
 * thread. OnDrawItem paints each row into an off-screen bitmap, then copies it to the screen in
 * one step.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MangaZip
{
	public class ListBoxEx : ListBox
	{
		// Win32API
		[DllImport("user32.dll")]
		private static extern bool InvalidateRect(
			IntPtr hWnd,
			[In]ref RECT lpRect,
			bool bErase
		);
		/// <summary>
		/// The field order left, top, right, bottom matches the Win32 RECT layout passed by
		/// reference to InvalidateRect.
		/// </summary>
		private struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
		
		// コンストラクタ
		public ListBoxEx()
		{
			// Owner drawing makes OnDrawItem paint every row, and the 16-pixel height fits the
			// icon. With no selection, the rows are for display only.
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.IntegralHeight = false;
			this.ItemHeight = 16;
			this.SelectionMode = SelectionMode.None;
		}
		
		// 任意の行を更新するメソッド
		private delegate void RefreshLineHandle(object o);
		public void RefreshLine(object o)
		{
			if(this.InvokeRequired){
				this.Invoke(new RefreshLineHandle(RefreshLine), new object[]{o});
			}else{
				int i = this.Items.IndexOf(o);
				if(i!=-1){
					Rectangle r = this.GetItemRectangle(i);
					RECT rc = new RECT();
					rc.left   = r.Left;
					rc.top    = r.Top;
					rc.right  = r.Right;
					rc.bottom = r.Bottom;
					// Only this row's area is invalidated, without erasing the background, so
					// OnDrawItem repaints it on the next paint. An item that is not in the list is
					// ignored.
					ListBoxEx.InvalidateRect(this.Handle, ref rc, false);
				}
			}
		}
		
		// タスクを追加するメソッド
		private delegate void TaskDataHandler(TaskData data);
		private void AppendTask(TaskData data)
		{
			if(this.InvokeRequired){
				try{
					this.Invoke(new TaskDataHandler(AppendTask), new object[]{data});
				}catch(Exception){}
			}else{
				Items.Add(data);
				// Scrolls so the newest row is in view.
				this.TopIndex = Items.Count-1;
			}
		}
		public TaskData AppendTask(Image icon)
		{
			TaskData data = new TaskData();
			data.icon = icon;
			data.message = string.Empty;
			data.progress = 0;
			data.target = this;
			this.AppendTask(data);
			return data;
		}
		
		// タスクを削除するメソッド
		public void RemoveTask(TaskData data)
		{
			if(this.InvokeRequired){
				try{
					this.Invoke(new TaskDataHandler(RemoveTask), new object[]{data});
				}catch(Exception){}
			}else{
				Items.Remove(data);
			}
		}
		
		// 表示する内容
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			if(this.DesignMode){
				return;
			}
			if(e.Index < 0 || e.Index >= this.Items.Count){
				return;
			}
			
			Graphics  graphics = e.Graphics;
			TaskData  data     = this.Items[e.Index] as TaskData;
			if(data!=null){
				// 背景
				Bitmap bitmap = new Bitmap(
					e.Bounds.Width,
					e.Bounds.Height,
					System.Drawing.Imaging.PixelFormat.Format32bppRgb
				);
				Graphics  bitmapGraphics = Graphics.FromImage(bitmap);
				bitmapGraphics.Clear(SystemColors.Window);
				
				// アイコン
				int x = 0;
				Rectangle iconDestRect = new Rectangle(x, (bitmap.Height-16)/2, 16, 16);
				bitmapGraphics.DrawImage(
					data.icon,
					iconDestRect,
					new Rectangle(0, 0, 16, 16),
					GraphicsUnit.Pixel
				);
				x += 16 + 1;
				
				// 進捗バー
				if(data.progress >= 0){
					// Progress is in thousandths of an 80-pixel bar, so 500 fills 40 pixels and
					// 1000 fills all of it. A negative value hides the bar, and the text then
					// starts right after the icon.
					int progressWidth = 80 * data.progress / 1000;
					bitmapGraphics.FillRectangle(SystemBrushes.GradientActiveCaption, x, 1, progressWidth, bitmap.Height-2);
					bitmapGraphics.DrawRectangle(SystemPens.WindowText, x, 1, 80, bitmap.Height-2);
					x += 80 + 2;
				}
				
				// テキスト
				StringFormat stringFormat = StringFormat.GenericDefault;
				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.Alignment = StringAlignment.Near;
				stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
				bitmapGraphics.DrawString(
					data.message,
					this.Font,
					SystemBrushes.WindowText,
					new Rectangle(x, 0, bitmap.Width-x, bitmap.Height),
					stringFormat
				);
				
				// 描画とクリーンナップ
				bitmapGraphics.Dispose();
				// The finished row is copied to the screen in one draw.
				graphics.DrawImage(
					bitmap,
					e.Bounds,
					new Rectangle(0, 0, bitmap.Width, bitmap.Height),
					GraphicsUnit.Pixel
				);
				bitmap.Dispose();
			}
		}
	}
}
