/*
 * Shows a multi-line message that moves upward inside a framed box, with the text fading near the
 * top and bottom edges. reset wraps the message into rows that fit the control width minus both
 * horizontal margins, records the tallest row height, picks the starting vertical position and
 * builds a texture brush that holds the colouring. start runs reset once and creates a timer. On
 * each tick, updateScroll draws the rows that are in view into an off-screen bitmap with that
 * brush, adds the frame, copies the result to the control and moves the text up one step. stop
 * drops the timer so that a later start builds a new one and runs reset again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;


namespace MyVoiceConfTest
{
	///<summary>
	/// Create a text display panel that scrolls up
	///</summary>
	public partial class HorizontalScroller : UserControl
	{
		
		/// <summary>
		/// The Graphics in g is obtained once here and reused for measuring text in reset and for
		/// drawing on every tick.
		/// </summary>
		public HorizontalScroller()
		{
			InitializeComponent();
			
			// This is the timer interval in milliseconds, so 20 gives about 50 ticks per second.
			updateFrequency = 20;
			g = this.CreateGraphics();
			_spacing = 0.6f;
			// Each fading band is this fraction of the control height; 0.2 on a 100 px control
			// gives 20 px bands.
			gradientPercent = 0.2f;
			scrollBrush = null;
			rows = new List<string>();
		}
		
		
		/// set the text which displays in the scroll panel
		public string MessageText
		{
			get
			{
				return _message;
			}
			
			set
			{
				_message = value;
			}
		}
		
		
		public bool ScrollingEnabled
		{
			get
			{
				return _scrollingEnabled;
			}
			
			set
			{
				_scrollingEnabled = value;
			}
		}
		
		
		public Color FrameColor
		{
			get
			{
				return _frameColor;
			}
			
			set
			{
				_frameColor = value;
			}
		}
		
		
		/// the font of the scroll text
		public Font ScrollFont
		{
			get
			{
				return _font;
			}
			
			set
			{
				_font = value;
			}
		}
		
		
		public float VerticalMargin
		{
			get
			{
				return _verticalMargin;
			}
			
			set
			{
				_verticalMargin = value;
			}
		}
		
		
		/// the horizontal margins of the text
		public float ScrollMargins
		{
			get
			{
				return _scrollMargins;
			}
			
			set
			{
				_scrollMargins = value;
        		// Text width left between both margins, e.g. Width 300 and margin 10 give 280.
        		scrollWidth = this.Width - 2 * value;
			}
		}
		
		
		/// the color of the scroll text
		public Color ScrollTextColor
		{
			get
			{
				return _scrollTextColor;
			}
			
			set
			{
				_scrollTextColor = value;
			}
		}
		
		
		/// the color of the scroll background - also of the cover rectangles
		public Color ScrollBackgroundColor
		{
			get
			{
				return _scrollBackgroundColor;
			}
			
			set
			{
				_scrollBackgroundColor = value;
			}
		}
		
		
		/// the distance between the repetitions of text
		public float ScrollLineSpacing
		{
			get
			{
				return _spacing;
			}
			
			set
			{
				// Rows are placed maxHeight * spacing apart, so 0.6 with 20 px text puts row tops
				// 12 px apart.
				_spacing = value;
			}
		}
		
		
		/// break the text into rows, start scrolling from the bottom again
		public void reset()
		{
			lock (this)
			{
			rows.Clear();
			
			/*
			 * When using the AutoWordWrap property, hyphenation seems to
			 * be used sometimes (whenever the string length exceeds a 
			 * certain number of characters). To make the text exactly fit
			 * the container area, split it up into its original (at least
			 * for the most part) rows, break these rows up separately,
			 * and add them up again.*/
			string fixedMessage = this._message;
			// MessageText must be set before reset, since a null message makes Split fail; each
			// '\n' line is wrapped on its own.
			List<string> textRows = new List<string>(fixedMessage.Split('\n'));
			
			maxHeight = 0;
			
			foreach (string nextRow in textRows)
			{
				//Split the next row into words
				string oldStr = string.Empty;
				string str = string.Empty;
				string nextWord = string.Empty;
				
				Queue<string> words = new Queue<string>(nextRow.Split(' '));
				
				//a new word is continually added to the last - if the word
				//size exceeds the container size, the last word is added to the
				//words list, and the newly added word is used to initialize a
				//new string
				while (words.Count > 0)
				{
					oldStr = str;
					
					nextWord = words.Dequeue();
					
					str += nextWord;
					
					SizeF stringSize = g.MeasureString(str, ScrollFont);
					
					// A word that would push the row past the usable width closes the previous row
					// and starts the next one; if the first word alone is too wide, oldStr is
					// still empty and an empty row is added.
					if (stringSize.Width > this.Width - 2*_scrollMargins)
					{
						rows.Add(oldStr);
						str = nextWord + ' ';
					}
					else
					{
						str = str + ' ';
					}
					
					// One height, the tallest of all measured candidates, is used as the step for
					// every row.
					if (maxHeight < stringSize.Height)
						maxHeight = stringSize.Height;
				}
				
				// The leftover text, trailing space included, becomes the last row, so every
				// original line gives at least one row.
				rows.Add(str);
			}
			
			//set the Ypos low enough so as to hide the text if it doesn't
			//fit in the container immediately
			if (_scrollingEnabled)
				currentYPos = this.Height - _verticalMargin - maxHeight - 1;
			else
				currentYPos = _verticalMargin;
			
			
			//create the scroll brush
			Bitmap bmp = new Bitmap(this.Width, this.Height);
			
			Graphics scrollBrushGraphics = Graphics.FromImage(bmp);
			
			//fill the text scroll rectangle
			int gradientHeight = Convert.ToInt32(this.Height * gradientPercent);
			
			// The brush bitmap covers the whole control and is used in control coordinates, so
			// text takes the colour of the pixel at its screen position; that is what makes rows
			// fade as they pass the bands.
			using (SolidBrush textBrush = new SolidBrush(ScrollTextColor))
				scrollBrushGraphics.FillRectangle(textBrush,
				                                  new Rectangle(0, 0, this.Width, this.Height - 1));
			
			// The fading bands are added only while scrolling: the top band goes from background
			// to text colour (angle 90) and the bottom band the reverse (270).
			if (_scrollingEnabled)
			{
				//create upper gradient
				using (LinearGradientBrush upperBrush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, gradientHeight),
				                                                          ScrollBackgroundColor, ScrollTextColor, 90))
					scrollBrushGraphics.FillRectangle(upperBrush,
					                                  new Rectangle(0, 0, this.Width, gradientHeight));
				
				//create lower gradient
				using (LinearGradientBrush lowerBrush = new LinearGradientBrush(new Rectangle(0, this.Height - gradientHeight - 1, this.Width, gradientHeight + 1),
				                                                          ScrollBackgroundColor, ScrollTextColor, 270))
					scrollBrushGraphics.FillRectangle(lowerBrush,
					                                  new Rectangle(0, this.Height - gradientHeight, this.Width, gradientHeight));
			}

			//create the brush
			if (scrollBrush != null)
				scrollBrush.Dispose();
			scrollBrush = new TextureBrush(bmp);
			scrollBrushGraphics.Dispose();
			bmp.Dispose();
			}
		}
		
		
		/// start the scroller event timer
		public void start()
		{
			// Repeated calls do nothing while a timer exists, so a changed message shows only
			// after an explicit reset or a stop followed by start.
			if (t == null)
			{
				reset();
				t = new System.Timers.Timer(updateFrequency);
				t.Elapsed += updateScroll;
				t.Enabled = true;
			}
		}
		
		
		/// stop the scroller event timer
		public void stop()
		{
			if (t == null)
				return;
			
			t.Stop();
			// Clearing t lets the next start create a new timer and run reset again.
			t = null;
		}
		
		
		///draw the text rectangles, update the text position.
		void updateScroll(object sender, System.Timers.ElapsedEventArgs e)
		{
			bool
				hasRendered = false;

			// The lock keeps ticks that overlap from interleaving their drawing and their updates
			// to currentYPos.
			lock (this)
			{
				// yPos walks down through the rows from currentYPos, which changes only after the
				// frame is drawn.
				float yPos = currentYPos;
				
				Bitmap bmp = new Bitmap(this.Width, this.Height);
				
				Graphics scrollGraphics = Graphics.FromImage(bmp);
				
				scrollGraphics.Clear(_scrollBackgroundColor);
				
				foreach (string row in rows)
				{
					// A row is drawn only when its top is inside the margins; with Height 100,
					// margin 5 and maxHeight 20 that means -15 < y < 75, and the start position 74
					// from reset is just inside.
					if (yPos > -maxHeight + _verticalMargin 
						&& yPos < this.Height - _verticalMargin - maxHeight)
					{
						scrollGraphics.DrawString(row,
						                          this._font, scrollBrush,
						                          _scrollMargins, yPos);
						hasRendered = true;
					}
					
					// The position advances for hidden rows too, so the spacing between visible
					// rows stays constant.
					yPos += maxHeight * _spacing;
				}
				
				Pen framePen = new Pen(this._frameColor);
				
				scrollGraphics.DrawRectangle(framePen, 1, 1, this.Width - 2, this.Height - 2);
				
				framePen.Dispose();
				
				// The whole picture is built off-screen and then copied to the control in one
				// call.
				g.DrawImage(bmp, 0, 0);
				
				//reset to bottom - if hasRendered is false
				if (!hasRendered)
				{
					// Once every row has left the visible band, the text starts again from the
					// bottom, so the message loops.
					currentYPos = this.Height - _verticalMargin - maxHeight - 1;
				}
				else
				{
					// With scrolling off, the position stays at the top margin set by reset.
					if (_scrollingEnabled)
						currentYPos -= yScrollFactor;
				}
				
				scrollGraphics.Dispose();
				
				bmp.Dispose();
			}
		}
	}
}
