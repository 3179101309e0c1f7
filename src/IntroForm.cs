/*
 * A borderless splash form that paints an embedded intro image centred above a "Click to Enter"
 * caption. The timer is created disabled, so nothing fades until StartFadeTimer runs; after a
 * short delay the form then fades out and closes itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;

namespace QuickStart
{
	public class IntroForm : System.Windows.Forms.Form
	{
		#region Fields
		/// <summary>
		/// Starts above 1, so the first ticks only count down; fading begins once the value has
		/// dropped to 1.
		/// </summary>
		private float fadeTimerValue = 1.2f;
		#endregion
		#region Components Designer Generated Code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer fadeTimer;

		///<summary>
		/// Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(199, 158);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IntroForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "IntroForm";
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructors
		public IntroForm()
		{
			InitializeComponent();
			// Initialize the fade timer
			fadeTimer = new Timer();
			fadeTimer.Tick += new EventHandler(fadeTimer_Tick);
			fadeTimer.Interval = 100;
			fadeTimer.Enabled = false;
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			// Get client area
			Rectangle r = ClientRectangle;
			// Shrinks the area by one pixel for the centring maths. With the 199 by 158 client
			// size, r becomes 198 by 157.
			r.Width -= 1; r.Height -= 1;
			// Draw intro image in center
			Image img = Properties.Resources.TabControl_Intro;
			if (img != null)
			{
				// Centres the image. For a 100-pixel-wide image, x = (198 - 100) / 2 = 49. An
				// image larger than the form gets a negative offset and is clipped on both sides.
				e.Graphics.DrawImage(img, new Rectangle((r.X + (r.Width - img.Width) / 2), (r.Y + (r.Height - img.Height) / 2), img.Width, img.Height));
				// Each read of the resource gives a new image, so it is disposed after drawing.
				img.Dispose();
			}
			// Draw click text
			Rectangle rText = r;
			// The text box is the bottom 150 pixels of r, here y = 157 - 150 = 7. The text is
			// centred horizontally and starts at the top of that box.
			rText.Y = r.Y + r.Height - 150;
			rText.Height = 150;
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			Font fontClick = new Font("Verdana", 10);
			e.Graphics.DrawString("Click to Enter", fontClick, Brushes.Black, rText, stringFormat);
			fontClick.Dispose();
			stringFormat.Dispose();
		}
		#region Implementation

		protected void fadeTimer_Tick(object sender, EventArgs e)
		{
			// At the 100 ms interval, the value drops from 1.2 to about 1 in two ticks, giving a
			// brief pause before the fade begins.
			fadeTimerValue -= 0.10f;
			if (fadeTimerValue <= 1)
			{
				// Each later tick lowers Opacity by 0.1, so fading from full opacity takes about
				// ten ticks, roughly one second. Once Opacity is 0, the next tick stops the timer
				// and closes the form.
				if (this.Opacity > 0)
				{
					this.Opacity -= 0.10;
				}
				else
				{
					this.fadeTimer.Enabled = false;
					fadeTimer.Stop();
					this.Close();
				}
			}
		}
		internal void StartFadeTimer()
		{
			// Starts the timer only if it is not already running. fadeTimerValue is never reset,
			// so later calls do not restart the countdown.
			if (fadeTimer.Enabled == false)
			{
				fadeTimer.Start();
				fadeTimer.Enabled = true;
			}
		}
		#endregion
	}
}
