using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Controls
{
    public class ScrollablePanel : UserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RCPanel ScrollContainter;
        private RCPanel ScrollAt;
        private System.Windows.Forms.Panel ScrollPanel;

        /// <summary>
        /// Gets the the editablepanel that can be editable during run time.
        /// </summary>
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel EditablePanel
        {
            get
            {
                return ScrollPanel;
            }
        }

        /// <summary>
        /// Gets or sets the size the scroll bar widget
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the size the scroll bar widget")]
        public int ScrollBarSize
        {
            set 
            {
                ScrollAt.Height = value;
                CalculateScrollBar();
            }
            get
            {
                return ScrollAt.Height;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ScrollablePanel()
        {
            AssertsExtentions.RegisterAsserts(this);
            InitializeComponent();
        }
        #endregion

        #region Helper Methods

        private Point GetMousePosition()
        {
            return this.PointToScreen(Control.MousePosition);            
        }
        private void CalculateScrollBar()
        {
            float movedPercentage = (float)Math.Abs(ScrollPanel.Location.Y)
                / (float)(ScrollPanel.Height - this.Height) * 100;

            float ScrollMoveDistance = (float)ScrollContainter.Height - (float)ScrollAt.Height;            
            ScrollAt.Location = new Point(ScrollAt.Location.X, Convert.ToInt32(ScrollMoveDistance / 100 * movedPercentage) + ScrollContainter.Location.Y);
        }
        private void CalculateScrollPanel()
        {
            float ScrollMoveDistance = (float)ScrollContainter.Height - (float)ScrollAt.Height;
            float scrollPercentage = (ScrollAt.Location.Y - ScrollContainter.Location.Y) / ScrollMoveDistance * 100;
            float PanelMoveDistance = ScrollPanel.Height - this.Height;
            ScrollPanel.Location = new Point(ScrollPanel.Location.X, Convert.ToInt32(PanelMoveDistance / 100 * scrollPercentage) * -1);
        }

        #endregion

        #region Private Method(s)

        private Point _LastMouseMove;
        private bool _IsMouseVDown = false;
        private bool _DisableScrolling = false;
        private void ScrollAt_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_IsMouseVDown && !_DisableScrolling)
            {
                _IsMouseVDown = true;
                _LastMouseMove = GetMousePosition();
            }
        }

        private void ScrollAt_MouseUp(object sender, MouseEventArgs e)
        {
            _IsMouseVDown = false;
        }

        private void MouseScroll(int delta)
        {
            if (_DisableScrolling)
                return;
            if (delta < ScrollContainter.Location.Y)
            	ScrollAt.Location = new Point(ScrollContainter.Location.X, ScrollContainter.Location.Y);
            else if (delta > ScrollContainter.Height + ScrollContainter.Location.Y - ScrollAt.Height)
            	ScrollAt.Location = new Point(ScrollContainter.Location.X, ScrollContainter.Height + ScrollContainter.Location.Y - ScrollAt.Height);            	
            else
            	ScrollAt.Location = new Point(ScrollContainter.Location.X, delta);
            CalculateScrollPanel();
        }
        
		private void ScrollAt_MouseMove(object sender, MouseEventArgs e)
        {
        	Point p = GetMousePosition();
            if (_IsMouseVDown && _LastMouseMove.Y != p.Y)
            {
            	MouseScroll(ScrollAt.Location.Y + (p.Y - _LastMouseMove.Y));
            	_LastMouseMove = p;
            }
        }
        
        private void HandleMouseEnter(object sender, EventArgs e) {
            this.Cursor = Cursors.Hand;
        }

        private void HandleMouseLeave(object sender, EventArgs e) {
            this.Cursor = Cursors.Default;
        }

        private void ScrollContainter_MouseUp(object sender, MouseEventArgs e)
        {
			MouseScroll(e.Y);
		}

        private void HandleMouseWheelEvent(object sender, MouseEventArgs e)
        {
            MouseScroll(ScrollAt.Location.Y - e.Delta);
        }

        private void ScrollPanel_SizeChanged(object sender, EventArgs e)
        {
            ScrollContainter.Height = this.Height - ScrollContainter.Location.Y * 2;
            if (ScrollPanel.Height < this.Height)
            {
                _DisableScrolling = true;
                ScrollAt.Enabled = false;
                ScrollAt.Visible = false;
                ScrollContainter.Visible = false;
                ScrollContainter.Enabled = false;
                return;
            }
            _DisableScrolling = false;
            ScrollAt.Enabled = true;
            ScrollAt.Visible = true;
            ScrollContainter.Visible = true;
            ScrollContainter.Enabled = true;

            ScrollAt.Location = new Point(ScrollContainter.Location.X, ScrollContainter.Height + ScrollContainter.Location.Y - ScrollAt.Height);
            CalculateScrollPanel();
        }

        /// <summary>
        /// Scroll all the way up if scrolling is enabled
        /// </summary>
        public void ScrollToTop()
        {
            if (_DisableScrolling)
                return;
            
            ScrollAt.Location = new Point(ScrollContainter.Location.X, ScrollContainter.Location.Y);
            CalculateScrollPanel();
        }

        /// <summary>
        /// Adds a control to the editable panel; the caller places it and sizes the panel.
        /// </summary>
        public void Add(Control value)
        {
            ScrollPanel.Controls.Add(value);
        }

        private void ScrollablePanel_Load(object sender, EventArgs e)
        {
            ScrollAt.Location = ScrollContainter.Location;
            CalculateScrollPanel();
        }


        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ScrollPanel = new System.Windows.Forms.Panel();
            this.ScrollAt = new DraroTix.Controls.RCPanel();
            this.ScrollContainter = new DraroTix.Controls.RCPanel();
            this.SuspendLayout();
            // 
            // ScrollPanel
            // 
            this.ScrollPanel.Location = new System.Drawing.Point(0, 0);
            this.ScrollPanel.Name = "ScrollPanel";
            this.ScrollPanel.Size = new System.Drawing.Size(355, 1);
            this.ScrollPanel.TabIndex = 2;
            this.ScrollPanel.SizeChanged += new System.EventHandler(this.ScrollPanel_SizeChanged);
            // 
            // ScrollAt
            // 
            this.ScrollAt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(163)))), ((int)(((byte)(173)))));
            this.ScrollAt.Location = new System.Drawing.Point(361, 0);
            this.ScrollAt.Name = "ScrollAt";
            this.ScrollAt.Radius = 5;
            this.ScrollAt.Size = new System.Drawing.Size(7, 30);
            this.ScrollAt.TabIndex = 1;
            this.ScrollAt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScrollAt_MouseDown);
            this.ScrollAt.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ScrollAt_MouseMove);
            this.ScrollAt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScrollAt_MouseUp);
            this.ScrollAt.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
            this.ScrollAt.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
            // 
            // ScrollContainter
            // 
            this.ScrollContainter.Dock = System.Windows.Forms.DockStyle.Right;
            this.ScrollContainter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(232)))));
            this.ScrollContainter.Location = new System.Drawing.Point(361, 0);
            this.ScrollContainter.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ScrollContainter.Name = "ScrollContainter";
            this.ScrollContainter.Radius = 5;
            this.ScrollContainter.Size = new System.Drawing.Size(7, 520);
            this.ScrollContainter.TabIndex = 0;
            this.ScrollContainter.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
            this.ScrollContainter.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
            this.ScrollContainter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScrollContainter_MouseUp);
            // 
            // ScrollablePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ScrollPanel);
            this.Controls.Add(this.ScrollAt);
            this.Controls.Add(this.ScrollContainter);
            this.Name = "ScrollablePanel";
            this.Size = new System.Drawing.Size(368, 520);
            this.Load += new System.EventHandler(this.ScrollablePanel_Load);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.HandleMouseWheelEvent);
            this.ResumeLayout(false);

        }

        #endregion
    }
        #endregion
}
