using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DraroTix.Controls;
using DraroTix.Properties;
using Proto.Ipc;

namespace DraroTix.Screens
{
    /// <summary>
    /// One quarantined file in the Protection screen list: a file icon, the file name and its
    /// full path. ProtectionScreen stacks these 110 pixels apart.
    /// </summary>
    public class QuarantineGuiElement : UserControl
    {
        public QuarantineGuiElement(QuarantinedFileEntry file)
        {
            InitializeComponent();
            labelFileName.Text = Path.GetFileName(file.FilePath);
            labelFilePath.Text = file.FilePath;
        }

        private void InitializeComponent()
        {
            this.fileIcon = new PictureBox();
            this.labelFileName = new Label();
            this.labelFilePath = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.fileIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // fileIcon
            // 
            this.fileIcon.Image = Resources.file_icon;
            this.fileIcon.Location = new Point(35, 12);
            this.fileIcon.Name = "fileIcon";
            this.fileIcon.Size = new Size(32, 32);
            this.fileIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.fileIcon.TabStop = false;
            // 
            // labelFileName
            // 
            this.labelFileName.AutoEllipsis = true;
            this.labelFileName.Font = new Font("Segoe UI", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelFileName.ForeColor = CytelioColors.DarkBlue2;
            this.labelFileName.Location = new Point(75, 12);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new Size(270, 24);
            // 
            // labelFilePath
            // 
            this.labelFilePath.AutoEllipsis = true;
            this.labelFilePath.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelFilePath.ForeColor = CytelioColors.DarkBlue3;
            this.labelFilePath.Location = new Point(75, 40);
            this.labelFilePath.Name = "labelFilePath";
            this.labelFilePath.Size = new Size(270, 54);
            // 
            // QuarantineGuiElement
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.fileIcon);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.labelFilePath);
            this.Name = "QuarantineGuiElement";
            this.Size = new Size(355, 110);
            ((System.ComponentModel.ISupportInitialize)(this.fileIcon)).EndInit();
            this.ResumeLayout(false);
        }

        private PictureBox fileIcon;
        private Label labelFileName;
        private Label labelFilePath;
    }
}
