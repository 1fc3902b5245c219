namespace DraroTix.MessageBoxes
{
    partial class SplitTunnelConfigurationForm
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.multilineLabel1 = new MultilineLabel();
            this.btnCANCEL = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.btnGotIt = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.buttonESC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.Location = new System.Drawing.Point(44, 48);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(291, 29);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Split tunnel configuration";
            // 
            // multilineLabel1
            // 
            this.multilineLabel1.BackColor = System.Drawing.Color.White;
            this.multilineLabel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.multilineLabel1.Location = new System.Drawing.Point(47, 94);
            this.multilineLabel1.Margin = new System.Windows.Forms.Padding(4);
            this.multilineLabel1.Multiline = true;
            this.multilineLabel1.Name = "multilineLabel1";
            this.multilineLabel1.NextControl = this.btnCANCEL;
            this.multilineLabel1.ReadOnly = true;
            this.multilineLabel1.Size = new System.Drawing.Size(372, 81);
            this.multilineLabel1.TabIndex = 2;
            this.multilineLabel1.TabStop = false;
            this.multilineLabel1.Text = "The file ‘Test.ccst’ will be used to configure Prinorix split tunnel";
            // 
            // btnCANCEL
            // 
            this.btnCANCEL.Enabled = true;
            this.btnCANCEL.LabelText = "CANCEL";
            this.btnCANCEL.Location = new System.Drawing.Point(200, 183);
            this.btnCANCEL.Margin = new System.Windows.Forms.Padding(4);
            this.btnCANCEL.Name = "btnCANCEL";
            this.btnCANCEL.Size = new System.Drawing.Size(130, 44);
            this.btnCANCEL.TabIndex = 3;
            this.btnCANCEL.Click += new System.EventHandler(this.btnCANCEL_Click);
            // 
            // btnGotIt
            // 
            this.btnGotIt.Enabled = true;
            this.btnGotIt.LabelText = "GOT IT";
            this.btnGotIt.Location = new System.Drawing.Point(352, 183);
            this.btnGotIt.Margin = new System.Windows.Forms.Padding(4);
            this.btnGotIt.Name = "btnGotIt";
            this.btnGotIt.Size = new System.Drawing.Size(92, 44);
            this.btnGotIt.TabIndex = 4;
            this.btnGotIt.Click += new System.EventHandler(this.btnGotIt_Click);
            // 
            // buttonESC
            // 
            this.buttonESC.BackColor = System.Drawing.Color.Transparent;
            this.buttonESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonESC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonESC.ForeColor = System.Drawing.Color.Transparent;
            this.buttonESC.Location = new System.Drawing.Point(364, 197);
            this.buttonESC.Margin = new System.Windows.Forms.Padding(4);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new System.Drawing.Size(13, 12);
            this.buttonESC.TabIndex = 11;
            this.buttonESC.TabStop = false;
            this.buttonESC.UseVisualStyleBackColor = false;
            this.buttonESC.Click += new System.EventHandler(this.buttonESC_Click);
            // 
            // SplitTunnelConfigurationForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new System.Drawing.Size(493, 277);
            this.Controls.Add(this.btnCANCEL);
            this.Controls.Add(this.btnGotIt);
            this.Controls.Add(this.multilineLabel1);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonESC);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "SplitTunnelConfigurationForm";
            this.Text = "SplitTunnelConfigurationForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelTitle;
        private MultilineLabel multilineLabel1;
        private DraroTix.Controls.Buttons.CTA_MainButton btnGotIt;
        private DraroTix.Controls.Buttons.CTA_SecondaryButton btnCANCEL;
        private System.Windows.Forms.Button buttonESC;
    }
}
