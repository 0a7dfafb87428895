/*
 * Builds a form whose whole client area is a BorderPanel with a caption, a header fade, and inner
 * and border colours set, then runs that form as the application's message loop.
 */
namespace Syvetix.Controls.Example
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class Program
	{
		/// <summary>
		/// Windows Forms expects its UI thread to run in a single-threaded COM apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Form form = new Form();
			form.Text = "BorderPanel";
			form.ClientSize = new Size(320, 200);
			BorderPanel panel = new BorderPanel();
			panel.Dock = DockStyle.Fill;
			panel.MenuText = "Syvetix.Controls BorderPanel";
			panel.MenuFadeLeft = Color.SteelBlue;
			panel.MenuFadeRight = Color.LightSteelBlue;
			panel.MenuTextColor = Color.White;
			panel.InnerColor = Color.White;
			panel.BorderColor = Color.Navy;
			form.Controls.Add(panel);
			Application.Run(form);
		}
	}
}
