/*
 * Borderless splash window that starts fully transparent and fades in once shown, drawing an
 * embedded image at its top-left corner. White pixels are see-through because of TransparencyKey.
 * Close waits until the fade has finished before closing.
 */
namespace Caldalix.Host.SuiteManager
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Reflection;

	using Caldalix.UI;
	using Caldalix.Suite;
    using Caldalix.Suite.Net;

	/// <summary>
	/// This is the splash form shown while the application starts.
	/// </summary>
	public class SplashForm : System.Windows.Forms.Form, ISplashForm
	{
		private System.ComponentModel.IContainer components;
		private Caldalix.UI.ChamTimer appearTimer;

		public SplashForm()
		{
			this.InitializeComponent();
		}

		private void appearTimer_Tick(object sender, EventArgs e)
		{
			// A step of 0.05 every 50 ms makes 20 ticks, so the fade takes about one second. The
			// timer stops itself once opacity reaches 1.
			this.Opacity += 0.05;
            this.appearTimer.Enabled = this.Opacity < 1.0;
		}

		public new void Close()
		{
			// Messages keep being pumped so the timer can finish the fade. Because this method
			// hides Form.Close with new, only calls made through a SplashForm reference wait.
			while (this.Opacity < 1 || this.appearTimer.Enabled)
				Application.DoEvents();
			base.Close();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (System.IO.Stream imgStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Host.SuiteManager.Galsator-shadow.gif"))
			using (Image imgImage = new Bitmap(imgStream))
			{
				e.Graphics.DrawImageUnscaled(imgImage, Point.Empty);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			// The fade timer starts only when the form is first shown.
			this.appearTimer.Enabled = true;
			base.OnShown(e);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.appearTimer = new Caldalix.UI.ChamTimer(this.components);
			this.SuspendLayout();
			// 
			// appearTimer
			// 
			this.appearTimer.Interval = 50;
			this.appearTimer.Tick += new System.EventHandler(this.appearTimer_Tick);
			// 
			// SplashForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.ClientSize = new System.Drawing.Size(501, 281);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "SplashForm";
			this.Opacity = 0D;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Galsator Suite Manager";
			this.TransparencyKey = System.Drawing.Color.White;
			this.UseWaitCursor = true;
			this.ResumeLayout(false);
		}
	}
}
