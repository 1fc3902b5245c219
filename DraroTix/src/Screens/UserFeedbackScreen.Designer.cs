namespace DraroTix.Screens
{
    partial class UserFeedbackScreen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserFeedbackScreen));
            this.gradientPanel1 = new DraroTix.Controls.GradientPanel();
            this.minimizeButton1 = new DraroTix.Controls.Buttons.MinimizeButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelLeftChars = new System.Windows.Forms.Label();
            this.labelTellUsMore = new System.Windows.Forms.Label();
            this.labelRateYourExperience = new System.Windows.Forms.Label();
            this.labelThankyou = new System.Windows.Forms.Label();
            this.buttonSendFeedback = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.buttonBackhome = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.comboBoxFeedbackTopic = new System.Windows.Forms.ComboBox();
            this.textBoxUserfeedback = new System.Windows.Forms.TextBox();
            this.star1 = new System.Windows.Forms.PictureBox();
            this.star2 = new System.Windows.Forms.PictureBox();
            this.star3 = new System.Windows.Forms.PictureBox();
            this.star4 = new System.Windows.Forms.PictureBox();
            this.star5 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.star1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.star2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.star3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.star4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.star5)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(240)))));
            this.gradientPanel1.ColorTo = System.Drawing.Color.White;
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(600, 26);
            this.gradientPanel1.TabIndex = 0;
            // 
            // minimizeButton1
            // 
            this.minimizeButton1.BackColor = System.Drawing.Color.Transparent;
            this.minimizeButton1.ImageHover = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageHover")));
            this.minimizeButton1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("minimizeButton1.ImageNormal")));
            this.minimizeButton1.ImageParentHover = null;
            this.minimizeButton1.LinkToParent = false;
            this.minimizeButton1.Location = new System.Drawing.Point(720, 13);
            this.minimizeButton1.Margin = new System.Windows.Forms.Padding(8);
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.PictureBackColor = System.Drawing.Color.White;
            this.minimizeButton1.Size = new System.Drawing.Size(22, 21);
            this.minimizeButton1.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.labelTitle.Location = new System.Drawing.Point(70, 94);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(598, 58);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTitle.AutoSize = true;
            // 
            // labelLeftChars
            // 
            this.labelLeftChars.BackColor = System.Drawing.Color.Transparent;
            this.labelLeftChars.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.labelLeftChars.Location = new System.Drawing.Point(70, 981);
            this.labelLeftChars.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelLeftChars.Name = "labelLeftChars";
            this.labelLeftChars.Size = new System.Drawing.Size(598, 58);
            this.labelLeftChars.TabIndex = 2;
            this.labelLeftChars.Text = "(0/0)";
            this.labelLeftChars.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTellUsMore
            // 
            this.labelTellUsMore.BackColor = System.Drawing.Color.Transparent;
            this.labelTellUsMore.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTellUsMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.labelTellUsMore.Location = new System.Drawing.Point(70, 543);
            this.labelTellUsMore.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelTellUsMore.Name = "labelTellUsMore";
            this.labelTellUsMore.Size = new System.Drawing.Size(608, 58);
            this.labelTellUsMore.TabIndex = 4;
            this.labelTellUsMore.Text = "Tell us more";
            this.labelTellUsMore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRateYourExperience
            // 
            this.labelRateYourExperience.BackColor = System.Drawing.Color.Transparent;
            this.labelRateYourExperience.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelRateYourExperience.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.labelRateYourExperience.Location = new System.Drawing.Point(70, 231);
            this.labelRateYourExperience.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelRateYourExperience.Name = "labelRateYourExperience";
            this.labelRateYourExperience.Size = new System.Drawing.Size(598, 58);
            this.labelRateYourExperience.TabIndex = 3;
            this.labelRateYourExperience.Text = "Rate your experience with Cytelio";
            this.labelRateYourExperience.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelThankyou
            // 
            this.labelThankyou.BackColor = System.Drawing.Color.Transparent;
            this.labelThankyou.Font = new System.Drawing.Font("Segoe UI", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelThankyou.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.labelThankyou.Location = new System.Drawing.Point(70, 423);
            this.labelThankyou.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelThankyou.Name = "labelThankyou";
            this.labelThankyou.Size = new System.Drawing.Size(600, 77);
            this.labelThankyou.TabIndex = 6;
            this.labelThankyou.Text = "Thank you!";
            this.labelThankyou.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSendFeedback
            // 
            this.buttonSendFeedback.BackColor = System.Drawing.Color.White;
            this.buttonSendFeedback.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(136)))), ((int)(((byte)(100)))));
            this.buttonSendFeedback.ButtonMouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(154)))), ((int)(((byte)(123)))));
            this.buttonSendFeedback.Enabled = false;
            this.buttonSendFeedback.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(136)))), ((int)(((byte)(100)))));
            this.buttonSendFeedback.LabelText = "Send";
            this.buttonSendFeedback.Location = new System.Drawing.Point(252, 1110);
            this.buttonSendFeedback.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSendFeedback.Name = "buttonSendFeedback";
            this.buttonSendFeedback.Size = new System.Drawing.Size(264, 75);
            this.buttonSendFeedback.TabIndex = 3;
            this.buttonSendFeedback.Click += new System.EventHandler(this.buttonSendFeedback_Click);
            // 
            // buttonBackhome
            // 
            this.buttonBackhome.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(136)))), ((int)(((byte)(100)))));
            this.buttonBackhome.ButtonForeColor = System.Drawing.Color.White;
            this.buttonBackhome.ButtonMouseOverForeColor = System.Drawing.Color.White;
            this.buttonBackhome.ForeColor = System.Drawing.Color.White;
            this.buttonBackhome.LabelText = global::DraroTix.Properties.Resources.user_feedback_back_btn;
            this.buttonBackhome.Location = new System.Drawing.Point(252, 725);
            this.buttonBackhome.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBackhome.Name = "buttonBackhome";
            this.buttonBackhome.Size = new System.Drawing.Size(264, 75);
            this.buttonBackhome.TabIndex = 4;
            this.buttonBackhome.Click += new System.EventHandler(this.buttonBackhome_Click);
            // 
            // comboBoxFeedbackTopic
            // 
            this.comboBoxFeedbackTopic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFeedbackTopic.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxFeedbackTopic.ForeColor = System.Drawing.Color.Black;
            this.comboBoxFeedbackTopic.FormattingEnabled = true;
            this.comboBoxFeedbackTopic.Items.AddRange(new object[] {
            global::DraroTix.Properties.Resources.user_feedback_topic_select_topic});
            this.comboBoxFeedbackTopic.Location = new System.Drawing.Point(70, 613);
            this.comboBoxFeedbackTopic.Margin = new System.Windows.Forms.Padding(6);
            this.comboBoxFeedbackTopic.Name = "comboBoxFeedbackTopic";
            this.comboBoxFeedbackTopic.Size = new System.Drawing.Size(610, 25);
            this.comboBoxFeedbackTopic.TabIndex = 5;
            this.comboBoxFeedbackTopic.SelectedIndexChanged += new System.EventHandler(this.ComboBoxFeedbackTopic_SelectedIndexChanged);
            this.comboBoxFeedbackTopic.MouseEnter += new System.EventHandler(this.ComboBoxFeedbackTopic_MouseEntered);
            this.comboBoxFeedbackTopic.MouseLeave += new System.EventHandler(this.ComboBoxFeedbackTopic_MouseLeave);
            // 
            // textBoxUserfeedback
            // 
            this.textBoxUserfeedback.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxUserfeedback.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textBoxUserfeedback.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.textBoxUserfeedback.Location = new System.Drawing.Point(70, 673);
            this.textBoxUserfeedback.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxUserfeedback.MaxLength = 280;
            this.textBoxUserfeedback.Multiline = true;
            this.textBoxUserfeedback.Name = "textBoxUserfeedback";
            this.textBoxUserfeedback.Size = new System.Drawing.Size(610, 306);
            this.textBoxUserfeedback.TabIndex = 7;
            this.textBoxUserfeedback.Text = "Add details..";
            this.textBoxUserfeedback.TextChanged += new System.EventHandler(this.TextBoxUserfeedback_TextChanged);
            this.textBoxUserfeedback.Enter += new System.EventHandler(this.textBoxUserfeedback_Enter);
            this.textBoxUserfeedback.Leave += new System.EventHandler(this.TextBoxUserfeedback_Leave);
            // 
            // star1
            // 
            this.star1.Image = ((System.Drawing.Image)(resources.GetObject("star1.Image")));
            this.star1.Location = new System.Drawing.Point(140, 346);
            this.star1.Margin = new System.Windows.Forms.Padding(6);
            this.star1.Name = "star1";
            this.star1.Size = new System.Drawing.Size(80, 77);
            this.star1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.star1.TabIndex = 8;
            this.star1.TabStop = false;
            this.star1.Tag = "1";
            this.star1.Click += new System.EventHandler(this.star_Click);
            this.star1.MouseEnter += new System.EventHandler(this.star_MouseEnter);
            this.star1.MouseLeave += new System.EventHandler(this.star_MouseLeave);
            // 
            // star2
            // 
            this.star2.Image = ((System.Drawing.Image)(resources.GetObject("star2.Image")));
            this.star2.Location = new System.Drawing.Point(240, 346);
            this.star2.Margin = new System.Windows.Forms.Padding(6);
            this.star2.Name = "star2";
            this.star2.Size = new System.Drawing.Size(80, 77);
            this.star2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.star2.TabIndex = 9;
            this.star2.TabStop = false;
            this.star2.Tag = "2";
            this.star2.Click += new System.EventHandler(this.star_Click);
            this.star2.MouseEnter += new System.EventHandler(this.star_MouseEnter);
            this.star2.MouseLeave += new System.EventHandler(this.star_MouseLeave);
            // 
            // star3
            // 
            this.star3.Image = ((System.Drawing.Image)(resources.GetObject("star3.Image")));
            this.star3.Location = new System.Drawing.Point(340, 346);
            this.star3.Margin = new System.Windows.Forms.Padding(6);
            this.star3.Name = "star3";
            this.star3.Size = new System.Drawing.Size(80, 77);
            this.star3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.star3.TabIndex = 10;
            this.star3.TabStop = false;
            this.star3.Tag = "3";
            this.star3.Click += new System.EventHandler(this.star_Click);
            this.star3.MouseEnter += new System.EventHandler(this.star_MouseEnter);
            this.star3.MouseLeave += new System.EventHandler(this.star_MouseLeave);
            // 
            // star4
            // 
            this.star4.Image = ((System.Drawing.Image)(resources.GetObject("star4.Image")));
            this.star4.Location = new System.Drawing.Point(440, 346);
            this.star4.Margin = new System.Windows.Forms.Padding(6);
            this.star4.Name = "star4";
            this.star4.Size = new System.Drawing.Size(80, 77);
            this.star4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.star4.TabIndex = 11;
            this.star4.TabStop = false;
            this.star4.Tag = "4";
            this.star4.Click += new System.EventHandler(this.star_Click);
            this.star4.MouseEnter += new System.EventHandler(this.star_MouseEnter);
            this.star4.MouseLeave += new System.EventHandler(this.star_MouseLeave);
            // 
            // star5
            // 
            this.star5.Image = ((System.Drawing.Image)(resources.GetObject("star5.Image")));
            this.star5.Location = new System.Drawing.Point(540, 346);
            this.star5.Margin = new System.Windows.Forms.Padding(6);
            this.star5.Name = "star5";
            this.star5.Size = new System.Drawing.Size(80, 77);
            this.star5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.star5.TabIndex = 12;
            this.star5.TabStop = false;
            this.star5.Tag = "5";
            this.star5.Click += new System.EventHandler(this.star_Click);
            this.star5.MouseEnter += new System.EventHandler(this.star_MouseEnter);
            this.star5.MouseLeave += new System.EventHandler(this.star_MouseLeave);
            // 
            // UserFeedbackScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonSendFeedback);
            this.Controls.Add(this.buttonBackhome);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelRateYourExperience);
            this.Controls.Add(this.labelLeftChars);
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.comboBoxFeedbackTopic);
            this.Controls.Add(this.labelTellUsMore);
            this.Controls.Add(this.labelThankyou);
            this.Controls.Add(this.textBoxUserfeedback);
            this.Controls.Add(this.star1);
            this.Controls.Add(this.star2);
            this.Controls.Add(this.star3);
            this.Controls.Add(this.star4);
            this.Controls.Add(this.star5);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "UserFeedbackScreen";
            this.Size = new System.Drawing.Size(760, 1250);
            ((System.ComponentModel.ISupportInitialize)(this.star1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.star2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.star3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.star4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.star5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.GradientPanel gradientPanel1;
        private Controls.Buttons.MinimizeButton minimizeButton1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelRateYourExperience;
        private System.Windows.Forms.Label labelTellUsMore;
        private System.Windows.Forms.Label labelLeftChars;
        private Controls.Buttons.CTA_SecondaryButton buttonSendFeedback;
        private Controls.Buttons.CTA_MainButton buttonBackhome;
        private System.Windows.Forms.ComboBox comboBoxFeedbackTopic;
        private System.Windows.Forms.TextBox textBoxUserfeedback;
        private System.Windows.Forms.PictureBox star1;
        private System.Windows.Forms.PictureBox star2;
        private System.Windows.Forms.PictureBox star3;
        private System.Windows.Forms.PictureBox star4;
        private System.Windows.Forms.PictureBox star5;
        private System.Windows.Forms.Label labelThankyou;
    }
}
