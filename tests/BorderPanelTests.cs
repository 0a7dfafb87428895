/*
 * Renders a 200 by 120 BorderPanel with a LightGray back colour and a white inner colour into a
 * bitmap through DrawToBitmap, then checks single pixels or pixel counts against expected colours.
 * Each test builds its own panel and renders again for a second state, while one test shows the
 * panel on a live form and counts invalidations.
 */
namespace Syvetix.Controls.Tests
{
	using System.Drawing;
	using System.Windows.Forms;
	using Xunit;

	public class BorderPanelTests
	{
		private static BorderPanel NewPanel()
		{
			BorderPanel panel = new BorderPanel();
			panel.Size = new Size(200, 120);
			panel.BackColor = Color.LightGray;
			panel.InnerColor = Color.White;
			return panel;
		}

		private static Bitmap Render(BorderPanel panel)
		{
			Bitmap bitmap = new Bitmap(panel.Width, panel.Height);
			panel.DrawToBitmap(bitmap, new Rectangle(0, 0, panel.Width, panel.Height));
			return bitmap;
		}

		private static void AssertPixel(Color expected, Bitmap bitmap, int x, int y)
		{
			// Compares ARGB values because Color equality also compares names, so a named colour
			// never equals a pixel read back from the bitmap.
			Assert.Equal(expected.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
		}

		[Fact]
		public void PaintsBorderHeaderAndBody()
		{
			BorderPanel panel = NewPanel();
			panel.MenuFadeLeft = Color.Red;
			panel.MenuFadeRight = Color.Red;
			Bitmap bitmap = Render(panel);
			// The default border is one black pixel wide, inset 5.
			AssertPixel(Color.Black, bitmap, 100, 5);
			AssertPixel(Color.Black, bitmap, 5, 60);
			AssertPixel(Color.Black, bitmap, 195, 60);
			AssertPixel(Color.Black, bitmap, 100, 115);
			// Columns 4 and 6 flank the one-pixel border: outside shows BackColor, inside
			// InnerColor.
			AssertPixel(Color.LightGray, bitmap, 4, 60);
			AssertPixel(Color.White, bitmap, 6, 60);
			// The header runs down to MenuHeight + BorderWidth, the body below it.
			AssertPixel(Color.Red, bitmap, 100, 15);
			AssertPixel(Color.Red, bitmap, 100, 25);
			// Row 25 is the last header row and row 26 the first body row at default sizes.
			AssertPixel(Color.White, bitmap, 100, 26);
			AssertPixel(Color.White, bitmap, 100, 110);

			panel.BorderColor = Color.Blue;
			panel.BorderWidth = 3;
			bitmap = Render(panel);
			// A 3-pixel border covers both columns that flanked the one-pixel border.
			AssertPixel(Color.Blue, bitmap, 4, 60);
			AssertPixel(Color.Blue, bitmap, 6, 60);
		}

		[Fact]
		public void BodyMeetsBottomCorners()
		{
			BorderPanel panel = NewPanel();
			panel.BorderWidth = 3;
			Bitmap bitmap = Render(panel);
			AssertPixel(Color.White, bitmap, 8, 104);
			AssertPixel(Color.White, bitmap, 191, 104);

			panel.BorderWidth = 1;
			bitmap = Render(panel);
			// With a 1-pixel border this point lies outside the rounded bottom-left corner.
			AssertPixel(Color.LightGray, bitmap, 6, 113);
		}

		[Fact]
		public void EmptyColoursFollowBackColor()
		{
			BorderPanel panel = NewPanel();
			panel.InnerColor = Color.Empty;
			panel.MenuFadeRight = Color.Red;
			Bitmap bitmap = Render(panel);
			// One even fade from LightGray to red, the same in both header strips.
			Color middle = bitmap.GetPixel(100, 20);
			// LightGray is 211,211,211 and red is 255,0,0, so halfway across is about 233,105,105,
			// and the ranges allow for rounding.
			Assert.InRange(middle.R, 225, 240);
			Assert.InRange(middle.G, 98, 114);
			Assert.Equal(middle, bitmap.GetPixel(100, 12));
			Assert.Equal(Color.LightGray, panel.InnerColor);
		}

		[Fact]
		public void DrawsCaptionInMenuTextColor()
		{
			BorderPanel panel = NewPanel();
			panel.MenuFadeLeft = Color.Red;
			panel.MenuFadeRight = Color.Red;
			panel.MenuTextColor = Color.Blue;
			Assert.Equal(0, CountBlue(Render(panel)));
			panel.MenuText = "Caption";
			Assert.True(CountBlue(Render(panel)) > 20);
		}

		private static int CountBlue(Bitmap bitmap)
		{
			int count = 0;
			for (int x = 0; x < bitmap.Width; x++)
			{
				// Only rows 0 to 25, the header band, are scanned, and red fade pixels fail the R
				// below 100 test.
				for (int y = 0; y < 26; y++)
				{
					Color c = bitmap.GetPixel(x, y);
					if (c.B > 200 && c.R < 100)
						count++;
				}
			}
			return count;
		}

		[Fact]
		public void ZeroBorderWidthPaintsOnlyBackColor()
		{
			BorderPanel panel = NewPanel();
			panel.MenuFadeLeft = Color.Red;
			panel.MenuFadeRight = Color.Red;
			panel.MenuText = "Caption";
			panel.BorderWidth = 0;
			Bitmap bitmap = Render(panel);
			for (int x = 0; x < bitmap.Width; x++)
			{
				for (int y = 0; y < bitmap.Height; y++)
				{
					// At width 0 no border, header, caption or body is painted.
					AssertPixel(Color.LightGray, bitmap, x, y);
				}
			}
		}

		[Fact]
		public void UsedPathIsANewRoundedOutlineOfTheCurrentSize()
		{
			BorderPanel panel = NewPanel();
			using (System.Drawing.Drawing2D.GraphicsPath path = panel.UsedPath)
			{
				// Each read of UsedPath builds a new path, so each one is disposed by its own
				// using block.
				Assert.NotSame(path, panel.UsedPath);
				Assert.True(path.IsVisible(100, 60));
				Assert.False(path.IsVisible(6, 6));
				Assert.False(path.IsVisible(193, 113));
				// This point is outside the 200 by 120 panel but inside it after resizing to 300
				// by 200.
				Assert.False(path.IsVisible(250, 150));
			}
			panel.Size = new Size(300, 200);
			using (System.Drawing.Drawing2D.GraphicsPath path = panel.UsedPath)
			{
				Assert.True(path.IsVisible(250, 150));
			}
		}

		[Fact]
		public void CaptionAndResizeRepaintAtOnce()
		{
			using (Form form = new Form())
			{
				BorderPanel panel = NewPanel();
				form.Controls.Add(panel);
				form.Show();
				// Drains the paint messages from showing the form so that only later invalidations
				// are counted.
				Application.DoEvents();
				int whole = 0;
				panel.Invalidated += delegate(object sender, InvalidateEventArgs e)
				{
					if (e.InvalidRect == panel.ClientRectangle)
						whole++;
				};
				panel.MenuText = "Caption";
				// The count rises inside the setter itself, with no message pump running.
				Assert.Equal(1, whole);
				panel.Size = new Size(150, 100);
				Assert.Equal(2, whole);
			}
		}
	}
}
