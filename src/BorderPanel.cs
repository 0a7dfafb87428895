/*
 * Draws a panel with a rounded border inset from the control edges, a horizontal gradient header
 * band across the top with optional text, and a solid-filled body. All drawing happens in
 * OnPaintBackground. It first runs the base background paint, then draws the header fills, the
 * text, the border lines, the corner arcs and the body fill from the current property values.
 * Colors left at Color.Empty follow BackColor. Resizing and setting MenuText trigger a repaint,
 * while the other setters only store the value, so their change shows on the next paint.
 */
namespace Syvetix.Controls
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class BorderPanel : System.Windows.Forms.UserControl
	{
		
		/// <summary>
		/// Designer container; it is disposed in Dispose when it has been created.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Drawing.Color borderColor;
		private int borderWidth;
		private int borderPadding;
		/// <summary>
		/// Color.Empty marks "not set": InnerColor, MenuFadeLeft and MenuFadeRight then return the
		/// control's BackColor instead.
		/// </summary>
		private Color innerColor = Color.Empty;
		private string menuText = null;
		private Color menuTextColor = Color.Black;
		private Color menuFadeLeft = Color.Empty;
		private Color menuFadeRight = Color.Empty;
		/// <summary>
		/// Header height in pixels from the top of the control. The body fill starts at MenuHeight
		/// + BorderWidth, so with the defaults it starts at y 26.
		/// </summary>
		private int menuHeight = 25;
		public Color InnerColor
		{			
			get
			{
				if (innerColor == Color.Empty)
					return this.BackColor;
				else
					return innerColor;
			}
			set
			{
				innerColor = value;
			}
		}
		public string MenuText
		{
			get
			{
				return menuText;
			}
			set
			{
				menuText = value;
				Invalidate();
			}
		}
		public Color MenuTextColor
		{
			get
			{
				return menuTextColor;
			}
			set
			{
				menuTextColor = value;
			}
		}
		
		public Color MenuFadeLeft
		{
			get
			{
				if (menuFadeLeft == Color.Empty)
					return this.BackColor;
				else
					return menuFadeLeft;
			}
			set
			{
				menuFadeLeft = value;
			}
		}
		
		public Color MenuFadeRight
		{
			get
			{
				if (menuFadeRight == Color.Empty)
					return this.BackColor;
				else
					return menuFadeRight;
			}
			set
			{
				menuFadeRight = value;
			}
		}
		
		
		
		public int MenuHeight
		{
			get
			{
				return menuHeight;
			}
			set
			{
				menuHeight = value;
			}
		}
		
		public Color BorderColor
		{
			get
			{
				return borderColor;
			}
			set
			{
				borderColor = value;
			}
		}
		public int BorderWidth
		{
			get
			{
				return borderWidth;
			}
			set
			{
				borderWidth = value;
			}
		}

		public int BorderPadding
		{
			get
			{
				return borderPadding;
			}
			set
			{
				borderPadding = value;
			}
		}
		/// <summary>
		/// Outline path rebuilt on every background paint. The old one is disposed before it is
		/// replaced, and the last one is disposed in Dispose.
		/// </summary>
		System.Drawing.Drawing2D.GraphicsPath p;
		public BorderPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Defaults give a black 1-pixel border whose lines sit 5 pixels in from the sides and
			// whose corner arcs span 15-pixel boxes.
			borderColor = Color.Black;
			borderWidth = 1;
			borderPadding = 5;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Releases the path left over from the most recent paint, if the control was ever
				// painted.
				if (p != null)
					p.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "BorderPanel";
			this.Resize += new System.EventHandler(this.BorderPanel_Resize);

		}
		#endregion

	

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			// The base background is painted first, so everything below is drawn on top of it.
			base.OnPaintBackground (e);
			try
			{
				// A zero BorderWidth skips all custom drawing, including the header and body
				// fills, and leaves only the base background.
				if (borderWidth == 0)
					return;
				using (Pen BorderPen = new Pen(borderColor,BorderWidth))
				{
					using (SolidBrush BackBrush = new SolidBrush(InnerColor))
					{
						if (p != null)
							p.Dispose();
						p = new System.Drawing.Drawing2D.GraphicsPath();
						//fill the menu
						Rectangle r = new Rectangle(this.BorderPadding * 2 - this.BorderWidth / 2,  this.BorderPadding - this.BorderWidth / 2, this.Width - this.BorderPadding * 4, this.BorderPadding * 2);
						// Upper header band. With the defaults and Width 200, r is (10, 5, 180,
						// 10), which stays clear of the top corners drawn later.
						using (System.Drawing.Drawing2D.LinearGradientBrush lg = new System.Drawing.Drawing2D.LinearGradientBrush(r, this.MenuFadeLeft, this.MenuFadeRight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
						{
							e.Graphics.FillRectangle(lg,r);
						}

						// Lower, full-width header band. With the defaults and Width 200, r is (5,
						// 10, 190, 16), so the two bands together cover y 5 to 26.
						r = new Rectangle(this.BorderPadding, this.BorderPadding * 2, this.Width - this.BorderPadding * 2, menuHeight - borderPadding * 2 + borderWidth);
						using (System.Drawing.Drawing2D.LinearGradientBrush lg = new System.Drawing.Drawing2D.LinearGradientBrush(r, this.MenuFadeLeft, this.MenuFadeRight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
						{
							e.Graphics.FillRectangle(lg,r);
						}

						if (this.MenuText != null)
						{
							//draw menu text
							using (SolidBrush t = new SolidBrush(this.menuTextColor))
							{
								// With the defaults and Width 200, the text box is (15, 5, 190,
								// 21), which starts three paddings in so the text clears the
								// top-left corner.
								e.Graphics.DrawString(this.MenuText, this.Font, t, new Rectangle(borderPadding * 3, borderPadding, this.Width - borderPadding * 2, menuHeight - borderPadding + borderWidth));
							}
						}
						
						// top border
						e.Graphics.DrawLine(BorderPen,new Point(2 * BorderPadding,this.BorderPadding),new Point(this.Width-2 * BorderPadding,this.BorderPadding));//top of border
						// The path's segment is offset by one pixel from the stroked line, so path
						// and stroke are not identical.
						p.AddLine(new Point(2 * BorderPadding,this.BorderPadding),new Point(this.Width-2 * BorderPadding - 1,this.BorderPadding + 1));//top of border
						Rectangle rect = new Rectangle(BorderPadding,this.BorderPadding - this.BorderWidth / 2,this.BorderPadding * 3,this.BorderPadding * 3);//top, left corner
						{
							Rectangle rect2 = new Rectangle(rect.X,rect.Y,rect.Width,rect.Height);
							using (SolidBrush fillBrush = new SolidBrush(MenuFadeLeft))
							{
								using (SolidBrush fillBrush2 = new SolidBrush(MenuFadeRight))
								{
									// BorderWidth / 2 is integer division, so a 1-pixel border
									// shifts nothing and a 3-pixel border shifts by 1. The fill
									// wedge is also widened by 2 * BorderWidth.
									rect2.X -= BorderWidth / 2;
									rect2.Width += 2 * BorderWidth;
									e.Graphics.FillPie(fillBrush,rect2,-180,90);
									e.Graphics.DrawArc(BorderPen,rect,-180,90);
									p.AddArc(rect,-182,94);
									// The top-right corner box starts at Width - 4 * BorderPadding
									// and is 3 * BorderPadding wide, so its right edge lands on
									// the right side line at Width - BorderPadding.
									rect = new Rectangle(this.Width - 4 * BorderPadding,BorderPadding,BorderPadding * 3,BorderPadding * 3);//top, right corner
									rect2 = new Rectangle(rect.X,rect.Y,rect.Width,rect.Height);
									rect2.X -= BorderWidth / 2;
									rect2.Y += BorderWidth / 2;
									rect2.Width += BorderWidth;
									rect2.Y -= 1;
									e.Graphics.FillPie(fillBrush2,rect2,-90,90);
									rect.Y -= 1;
									e.Graphics.DrawArc(BorderPen,rect,-90,90);
									p.AddArc(rect,-91,92);
								}
								// The body fill starts just below the header band and stops 2 *
								// BorderPadding above the bottom edge, where the side lines end.
								// With MenuHeight 25, BorderWidth 1, BorderPadding 5 and Height 100,
								// it covers y 26 to 90, a height of 64.
								int y = MenuHeight + BorderWidth;
								{
									int bottom = this.Height - BorderPadding * 2;
									{
										int height = bottom - y;
										// Fills the body with InnerColor between the header and
										// the bottom strip, before the side lines are stroked over
										// its edges.
										e.Graphics.FillRectangle(BackBrush,borderPadding,y,this.Width - BorderPadding * 2,height);
										e.Graphics.DrawLine(BorderPen,new Point(this.Width - BorderPadding,2 * BorderPadding),new Point(this.Width - BorderPadding,this.Height - 2 * BorderPadding));//right side
										p.AddLine(new Point(this.Width - BorderPadding,2 * BorderPadding-1),new Point(this.Width - BorderPadding, 1 + this.Height - 2 * BorderPadding));//right side
										e.Graphics.DrawLine(BorderPen,new Point(this.BorderPadding,this.Height - 2 * BorderPadding - 1),new Point(this.BorderPadding,this.BorderPadding + this.BorderPadding + 1));//left side
										p.AddLine(new Point(this.BorderPadding, this.Height - 2 * BorderPadding),new Point(this.BorderPadding,BorderPadding+BorderPadding));//left side
										// Bottom strip between the bottom corners. With the
										// defaults and Width 200, Height 100, it is (10, 80, 180,
										// 15) and reaches the bottom line at y 95.
										e.Graphics.FillRectangle(BackBrush,2 * BorderPadding + BorderWidth / 2,this.Height - borderPadding * 4,this.Width - borderPadding * 4,borderPadding * 3);//bottom
										e.Graphics.DrawLine(BorderPen,new Point(this.Width - 2 * BorderPadding,this.Height - BorderPadding),new Point(BorderPadding * 2,this.Height - BorderPadding));//bottom 
										p.AddLine(new Point(this.Width - 2 * BorderPadding - 1,this.Height - BorderPadding),new Point(2 * BorderPadding + 1,this.Height - BorderPadding));//bottom 

										//fill bottom, right corner and stroke it too.
										rect = new Rectangle(this.Width - 4 * BorderPadding,this.Height - BorderPadding * 4,BorderPadding * 3,BorderPadding * 3);//bottom, right corner
										rect2 = new Rectangle(rect.X,rect.Y,rect.Width,rect.Height);
										// The bottom corners are filled with InnerColor to match
										// the body, unlike the top corners, which use the header
										// fade colors.
										e.Graphics.FillPie(BackBrush,rect2,0,90);
										e.Graphics.DrawArc(BorderPen,rect,0,90);
										p.AddArc(rect,-1,92);

										//fill bottom, left corner and stroke it too.
										rect = new Rectangle(BorderPadding - this.BorderWidth / 2,this.Height - BorderPadding * 4,BorderPadding * 3,BorderPadding * 3);//bottom, left corner
										rect2 = new Rectangle(rect.X,rect.Y,rect.Width,rect.Height);
										e.Graphics.FillPie(BackBrush,rect2,90,90);
										e.Graphics.DrawArc(BorderPen,rect,90,90);
										p.AddArc(rect,89,92);
									}
								}
							}
						}						
					}
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}
		public System.Drawing.Drawing2D.GraphicsPath UsedPath
		{
			get
			{
				// Each get builds a new GraphicsPath that the caller owns and must dispose. It
				// does not touch the field built during painting.
				System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
				//left edge
				int radius = 3 * BorderPadding / 2;
				// Integer math: with BorderPadding 5 and BorderWidth 1, radius is 7 and inset is
				// 5, so the left edge runs at x 5 from y 12 to Height - 12, and the first arc box
				// is (5, 5, 14, 14).
				int	inset = BorderPadding - this.BorderWidth / 2;
				p.AddLine(inset,BorderPadding + radius,inset,this.Height - borderPadding - radius);
				Rectangle rect = new Rectangle(inset,inset,2*radius,2*radius);
				p.AddArc(rect,180,90);
				
				//top edge
				p.AddLine(inset+radius,inset,this.Width - inset - radius, inset);
				// Top-right arc box with fixed one- and two-pixel adjustments. With the defaults
				// and Width 200, it is (183, 4, 13, 13).
				rect = new Rectangle(this.Width - BorderPadding - BorderWidth / 2 - 2 * radius + 2,inset - 1,2 * radius - 1,2 * radius - 1);
				p.AddArc(rect,-90,90);
				
				//right edge
				p.AddLine(Width-inset,inset + radius,this.Width - inset,this.Height-inset - radius);
				// Bottom-right arc box with the same horizontal offset. With the defaults, Width
				// 200 and Height 100, it is (183, 80, 14, 14).
				rect = new Rectangle(this.Width - BorderPadding - BorderWidth / 2 - 2 * radius + 2,this.Height-inset - 2 * radius - 1,radius*2,radius*2);
				p.AddArc(rect,0,90);

				
				//bottom edge
				p.AddLine(inset,this.Height-inset,this.Width-inset - radius,this.Height-inset);
				rect = new Rectangle(inset,this.Height-inset - 2 * radius,radius*2,radius*2);
				p.AddArc(rect,90,90);
				return p;
			}
		}
		private void BorderPanel_Resize(object sender, System.EventArgs e)
		{
			// The geometry is computed from Width and Height on each paint, so a resize only needs
			// a repaint.
			Invalidate();
		}
	}
}
