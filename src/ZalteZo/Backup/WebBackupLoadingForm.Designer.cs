using StringTable;

namespace ZalteZo.Backup
{
    partial class WebBackupLoadingForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Timer timer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebBackupLoadingForm));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            base.SuspendLayout();
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Name = StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -385963964);
            this.progressBar.Size = new System.Drawing.Size(384, 41);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 2;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(384, 41);
            base.ControlBox = false;
            base.Controls.Add(this.progressBar);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.Icon = (System.Drawing.Icon)resources.GetObject(StringLookup.WLwPSz9dCRr(-727851723 ^ -727861055));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringLookup.WLwPSz9dCRr(~1922915738 ^ -1922344199);
            this.Text = StringLookup.WLwPSz9dCRr(-236857424 ^ -236441736);
            base.Load += new System.EventHandler(this.WebBackupLoadingForm_Load);
            base.ResumeLayout(false);
        }
    }
}
