namespace DraroTix.MessageBoxes
{
    partial class ShadowMessageForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShadowMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(230, 186);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ShadowMessageForm";
            this.ShowInTaskbar = false;
            this.Text = "ShadowMessageForm";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShadowMessageForm_MouseDown);
            this.Load += new System.EventHandler(this.ShadowMessageForm_Load);
            this.ResumeLayout(false);
        }
    }
}
