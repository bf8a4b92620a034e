using System.Collections.Generic;
using System.Drawing;

namespace MyVoiceConfTest
{
    partial class HorizontalScroller
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Timers.Timer t;
        private Graphics g;
        private float yScrollFactor = 1f;
        private double updateFrequency;
        private float scrollWidth;
        private List<string> rows;
        private float maxHeight;
        private float currentYPos;
        private float gradientPercent;
        private Brush scrollBrush;
        private string _message;
        private bool _scrollingEnabled = true;
        private float _verticalMargin = 5;
        private Color _frameColor;
        private Font _font;
        private float _scrollMargins;
        private Color _scrollTextColor;
        private Color _scrollBackgroundColor;
        private float _spacing;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (t != null) { t.Stop(); t.Dispose(); }
                if (g != null) g.Dispose();
                if (scrollBrush != null) scrollBrush.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
        	this.SuspendLayout();
        	// 
        	// HorizontalScroller
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Name = "HorizontalScroller";
        	this.Size = new System.Drawing.Size(871, 731);
        	this.ResumeLayout(false);

        }        
		#endregion
    }
}
