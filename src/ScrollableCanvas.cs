using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// Hosts a CanvasPanel that shows a window onto a larger content area. contentBounds holds the
/// content size, and viewBounds holds the visible rectangle in content coordinates. The scrollbars
/// drive viewBounds.X and Y.
/// </summary>
internal class ScrollableCanvas : Control
{
	private EventHandler               evtDoubleClicked;
	private EventHandler               evtScrolled;
	private CanvasPanel                view;
	private System.Windows.Forms.HScrollBar   hsbHorizontal;
	private System.Windows.Forms.VScrollBar   vsbVertical;
	private BorderStyle                borderStyle;
	private int                        dragMode;
	private Point                      lastPoint;
	private Color                      backColor         = SystemColors.Window;
	private Rectangle                  contentBounds     = Rectangle.Empty;
	private Rectangle                  viewBounds        = Rectangle.Empty;
	private bool                       centerContent     = true;
	private bool                       scrollBarsVisible = true;

	public ScrollableCanvas() : base()
	{
		// Makes this control non-selectable so that keyboard focus goes to the view rather than
		// the outer control.
		SetStyle(ControlStyles.Selectable, false);
		
		this.view               = new CanvasPanel();
		this.view.TabIndex      = 0;
		this.view.TabStop       = true;
		this.view.Click        += new EventHandler(OnViewClickEvent);
		this.view.DoubleClick  += new EventHandler(OnViewDoubleClickEvent);
		this.view.GotFocus     += new EventHandler(OnViewGotFocusEvent);
		this.view.KeyDown      += new KeyEventHandler(OnViewKeyDownEvent);
		this.view.LostFocus    += new EventHandler(OnViewLostFocusEvent);
		this.view.MouseDown    += new MouseEventHandler(OnViewMouseDownEvent);
		this.view.MouseMove    += new MouseEventHandler(OnViewMouseMoveEvent);
		this.view.MouseUp      += new MouseEventHandler(OnViewMouseUpEvent);
		this.view.MouseWheel   += new MouseEventHandler(OnViewMouseWheelEvent);
		this.view.Paint        += new PaintEventHandler(OnViewPaintEvent);
		Controls.Add(this.view);

		// Create horizontal scrollbar
		this.hsbHorizontal             = new System.Windows.Forms.HScrollBar();
		this.hsbHorizontal.LargeChange = 10;
		this.hsbHorizontal.SmallChange = 1;
		this.hsbHorizontal.TabIndex    = 1;
		this.hsbHorizontal.TabStop     = false;
		this.hsbHorizontal.GotFocus   += new EventHandler(OnHorizontalScrollBarGotFocus);
		this.hsbHorizontal.Scroll     += new ScrollEventHandler(OnHorizontalScrollBarScroll);
		Controls.Add(this.hsbHorizontal);

		// Create vertical scrollbar
		this.vsbVertical             = new System.Windows.Forms.VScrollBar();
		this.vsbVertical.LargeChange = 10;
		this.vsbVertical.SmallChange = 1;
		this.vsbVertical.TabIndex    = 2;
		this.vsbVertical.TabStop     = false;
		this.vsbVertical.GotFocus   += new EventHandler(OnVerticalScrollBarGotFocus);
		this.vsbVertical.Scroll     += new ScrollEventHandler(OnVerticalScrollBarScroll);
		Controls.Add(this.vsbVertical);

		// Service callbacks
		SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
	}

	/// <summary>
	/// Synchronized locks on this instance, so adding and removing handlers from other threads
	/// cannot lose an update to the delegate field.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddDoubleClicked(EventHandler value)
	{
		this.evtDoubleClicked += value;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveDoubleClicked(EventHandler value)
	{
		this.evtDoubleClicked -= value;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddScrolled(EventHandler value)
	{
		this.evtScrolled += value;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveScrolled(EventHandler value)
	{
		this.evtScrolled -= value;
	}

	protected override void OnEnter(EventArgs e)
	{
		// Pass on focus to view
		this.view.Focus();

		base.OnEnter(e);
	}

	protected override void OnGotFocus(EventArgs e)
	{
		// Pass on focus to view
		this.view.Focus();

		base.OnGotFocus(e);
	}

	protected override void OnResize(EventArgs e)
	{
		// Update stored values for virtual size and view bounds
		UpdateLayout();
		
		// Pass onto base class
		base.OnResize(e);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		// Pass paint onto base class
		base.OnPaint(e);

		// The border is drawn after the base paint so that it lies on top. Any other style draws
		// nothing.
		switch(this.borderStyle)
		{
			case BorderStyle.FixedSingle:
				// Draw windows border
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
				break;
			case BorderStyle.Fixed3D:
				// Draw windows border
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
				break;
		}
	}

	protected virtual void OnDoubleClicked(EventArgs e)
	{
		this.evtDoubleClicked?.Invoke(this, e);
	}
    
	protected virtual void OnScrolled(EventArgs e)
	{
		this.evtScrolled?.Invoke(this, e);
	}

	private void OnViewClickEvent(object sender, EventArgs e)
	{
		// Click does not carry a position, so the current mouse position is mapped into this
		// control's client coordinates.
		Point pt = PointToClient(Control.MousePosition);
	
		OnClickAt(pt.X, pt.Y);
	}

	private void OnViewDoubleClickEvent(object sender, EventArgs e)
	{
		Point pt = PointToClient(Control.MousePosition);
	
		// A double-click goes through OnDoubleClickAt, which decides whether DoubleClicked is
		// raised.
		OnDoubleClickAt(pt.X, pt.Y);
	}

	private void OnViewGotFocusEvent(object sender, EventArgs e)
	{
		// Calls the base implementation directly, so this control's GotFocus listeners are raised
		// without going through the override, which would call view.Focus() again.
		base.OnGotFocus(e);

		// Raise event
		OnCanvasGotFocus();
	}

	private void OnViewKeyDownEvent(object sender, KeyEventArgs e)
	{
		OnKeyNavigate(e.KeyCode, e.Alt, e.Control, e.Shift);
	}

	private void OnViewLostFocusEvent(object sender, EventArgs e)
	{
		OnCanvasLostFocus();
	}

	private void OnViewMouseDownEvent(object sender, MouseEventArgs e)
	{
		// Give focus to the view
		this.view.Focus();
		
		OnCanvasMouseDownAt(e.Button, e.X, e.Y);
	}

	private void OnViewMouseMoveEvent(object sender, MouseEventArgs e)
	{
		// Mouse moves are routed to OnCanvasMouseMoveAt, which refreshes the cursor and continues a
		// drag scroll.
		OnCanvasMouseMoveAt(e.Button, e.X, e.Y);
	}

	private void OnViewMouseUpEvent(object sender, MouseEventArgs e)
	{
		OnCanvasMouseUpAt(e.Button, e.X, e.Y);
	}

	private void OnViewMouseWheelEvent(object sender, MouseEventArgs e)
	{
		OnMouseWheelScroll(e.Delta);
	}

	/// <summary>
	/// The whole view is filled with backColor before OnDrawCanvas runs, so overrides draw on a
	/// cleared surface.
	/// </summary>
	private void OnViewPaintEvent(object sender, PaintEventArgs e)
	{
		// Draw background using owner colors over whole client area
		using(SolidBrush backBrush = new SolidBrush(this.backColor))
			e.Graphics.FillRectangle(backBrush, this.view.ClientRectangle);

		// Give the derived type a chance to draw visible elements.
		OnDrawCanvas(e.Graphics);
	}

	private void OnHorizontalScrollBarGotFocus(object sender, EventArgs e)
	{
		// Give focus to the view
		this.view.Focus();
	}

	private void OnHorizontalScrollBarScroll(object sender, ScrollEventArgs e)
	{
		// Scroll is raised before the bar's Value takes NewValue, so comparing the two tells
		// whether the position really moves. A no-op Scroll therefore causes no repaint and no
		// Scrolled notification.
		if (this.hsbHorizontal.Value != e.NewValue)
		{
			// Update bounds
			this.viewBounds.X = e.NewValue;
			
			// Force repaint of entire view
			this.view.Invalidate();

			// Derived class needs to know of change
			OnScrolled(new EventArgs());
		}
	}
	
	private void OnVerticalScrollBarGotFocus(object sender, EventArgs e)
	{
		// Give focus to the view
		this.view.Focus();
	}

	private void OnVerticalScrollBarScroll(object sender, ScrollEventArgs e)
	{
		if (this.vsbVertical.Value != e.NewValue)
		{
			// Update bounds
			this.viewBounds.Y = e.NewValue;
			
			// Force repaint of entire view
			this.view.Invalidate();

			// Derived class needs to know of change
			OnScrolled(new EventArgs());
		}
	}

	private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
	{
		OnWindowPreferenceChanged(e.Category);
	}

	#region Can Override
	/// <summary>
	/// Pass on OnPaint event to the view control. 
	/// </summary>
	/// <param name="g">Graphics for drawing.</param>
	protected virtual void OnDrawCanvas(Graphics g)
	{                                                          
	}

	/// <summary>
	/// Process a key down event that occurred on the view control.
	/// </summary>
	/// <param name="keyData">Key code.</param>
	/// <param name="alt">Was alt key pressed.</param>
	/// <param name="control">Was control key pressed.</param>
	/// <param name="shift">Was shift key pressed.</param>
	protected virtual void OnKeyNavigate(Keys keyData, bool alt, bool control, bool shift)
	{   
		// Update the view bounds depending on keypress
		bool movedX = false;
		bool movedY = false;
		
		// Each arrow moves one SmallChange and each page key moves one LargeChange. Home and End
		// move only the vertical bar.
		switch(keyData)
		{
			case Keys.Up:
				movedY = UiHelper.AdjustScrollValue(this.vsbVertical, -this.vsbVertical.SmallChange);
				break;
			case Keys.Down:
				movedY = UiHelper.AdjustScrollValue(this.vsbVertical, this.vsbVertical.SmallChange);
				break;
			case Keys.Left:
				movedX = UiHelper.AdjustScrollValue(this.hsbHorizontal, -this.hsbHorizontal.SmallChange);
				break;
			case Keys.Right:
				movedX = UiHelper.AdjustScrollValue(this.hsbHorizontal, this.hsbHorizontal.SmallChange);
				break;
			case Keys.PageUp:
				movedY = UiHelper.AdjustScrollValue(this.vsbVertical, -this.vsbVertical.LargeChange);
				break;
			case Keys.PageDown:
				movedY = UiHelper.AdjustScrollValue(this.vsbVertical, this.vsbVertical.LargeChange);
				break;
			case Keys.Home:
				if (this.vsbVertical.Value != this.vsbVertical.Minimum)
				{
					this.vsbVertical.Value = this.vsbVertical.Minimum;
					movedY = true;
				}
				break;
			case Keys.End:
				// This is the last position at which a full page still fits. For example, content
				// 500 high gives Maximum 499, and a view 200 high gives LargeChange 200, so End
				// goes to 300 and shows rows 300 to 499.
				int newEndPos = this.vsbVertical.Maximum - this.vsbVertical.LargeChange + 1;
				if (this.vsbVertical.Value != newEndPos)
				{
					this.vsbVertical.Value = newEndPos;
					movedY = true;
				}
				break;
		}
		
		// Update bounds
		if (movedX)
			this.viewBounds.X = this.hsbHorizontal.Value;
		
		if (movedY)
			this.viewBounds.Y = this.vsbVertical.Value;

		// Repaints and notifies only when a bar position actually changed.
		if (movedX || movedY)
		{
			// Force repaint of entire view
			this.view.Invalidate();

			// Derived class needs to know of change
			OnScrolled(new EventArgs());
		}
	}

	/// <summary>
	/// Process a click that occurred on the view control.
	/// </summary>
	/// <param name="x">X position.</param>
	/// <param name="y">Y position.</param>
	protected virtual void OnClickAt(int x, int y)
	{                                                          
	}

	/// <summary>
	/// Raises the double-clicked notification unless drag mode is active and the
	/// position lies inside the content area.
	/// </summary>
	/// <param name="x">X position.</param>
	/// <param name="y">Y position.</param>
	protected virtual void OnDoubleClickAt(int x, int y)
	{
		// In a non-zero drag mode, a double-click inside the content does not raise DoubleClicked.
		// Adding the viewport offset converts view coordinates to content coordinates.
		if (this.dragMode != 0)
		{
			Rectangle bounds = GetContentBounds();

			if (bounds.Contains(GetViewportX() + x, GetViewportY() + y))
				return;
		}

		OnDoubleClicked(new EventArgs());
	}

	/// <summary>
	/// Notification of receiving input focus.
	/// </summary>
	protected virtual void OnCanvasGotFocus()
	{                                                          
	}

	/// <summary>
	/// Notification of losing input focus.
	/// </summary>
	protected virtual void OnCanvasLostFocus()
	{                                                          
	}

	/// <summary>
	/// Process a mouse press event that occurred on the view control.
	/// </summary>
	/// <param name="button">Mouse button that caused event.</param>
	/// <param name="x">X position of mouse.</param>
	/// <param name="y">Y position of mouse.</param>
	protected virtual void OnCanvasMouseDownAt(MouseButtons button, int x, int y)
	{   
		// Cursor changes when left button is pressed
		bool leftButton = (button == MouseButtons.Left);

		// Inform view that cursor has changed
		this.view.Cursor = GetCursorFor(leftButton);

		// Drag scroll?
		if (leftButton && this.dragMode == 1)
			BeginDrag(x, y);
	}

	/// <summary>
	/// Process a mouse move event that occurred on the view control.
	/// </summary>
	/// <param name="button">Mouse button pressed during the move.</param>
	/// <param name="x">X position of mouse.</param>
	/// <param name="y">Y position of mouse.</param>
	protected virtual void OnCanvasMouseMoveAt(MouseButtons button, int x, int y)
	{   
		// Cursor changes when left button is pressed
		bool leftButton = (button == MouseButtons.Left);

		// Inform view that cursor has changed
		this.view.Cursor = GetCursorFor(leftButton);

		// Drag scroll?
		if (leftButton && this.dragMode == 1)
			DragTo(x, y);
	}

	/// <summary>
	/// Process a mouse release event that occurred on the view control.
	/// </summary>
	/// <param name="button">Mouse button that caused event.</param>
	/// <param name="x">X position of mouse.</param>
	/// <param name="y">Y position of mouse.</param>
	protected virtual void OnCanvasMouseUpAt(MouseButtons button, int x, int y)
	{   
		// Only releasing the left button restores the non-dragging cursor.
		if (button == MouseButtons.Left)
			this.view.Cursor = GetCursorFor(false);
	}

	/// <summary>
	/// Process a mouse wheel event that occurred on the view control.
	/// </summary>
	/// <param name="delta">Amount of roller wheel scrolling.</param>
	protected virtual void OnMouseWheelScroll(int delta)
	{   
		// Closes an open context menu first, so the menu is not left floating over content that
		// has moved.
		if (ContextMenuStrip != null && ContextMenuStrip.Visible)
			ContextMenuStrip.Visible = false;
		
		// Cannot do scrolling if a mouse button is pressed
		if (Control.MouseButtons == MouseButtons.None)
		{
			// Do we have a vertical scrollbar?
			if (this.vsbVertical.Visible)
			{
				// Multiplies before dividing so that partial wheel notches are not truncated to
				// zero. With SmallChange 1 and 3 scroll lines, one notch (delta 120) gives 3.
				// Delta 40 gives 1 rather than 0. The -1 makes a forward (positive) roll scroll
				// up.
				if (UiHelper.AdjustScrollValue(this.vsbVertical, this.vsbVertical.SmallChange * SystemInformation.MouseWheelScrollLines * delta / 120 * -1))
				{
					// Update position with change
					this.viewBounds.Y = this.vsbVertical.Value;
			
					// Update view with updated scroll position
					this.view.Invalidate();

					// Derived class needs to know of change
					OnScrolled(new EventArgs());
				}
			}
		}         
	}

	/// <summary>
	/// Process a change of the user preferences.
	/// </summary>
	/// <param name="category">Preferences category.</param>
	protected virtual void OnWindowPreferenceChanged(UserPreferenceCategory category)
	{
		// Force recalculation of all visible elements.
		if (category == UserPreferenceCategory.Window)
			UpdateLayout();
	}

	/// <summary>
	/// Determines the appropriate cursor to display for a specified drag mode.
	/// </summary>
	/// <param name="dragging">Is user dragging right now.</param>
	/// <returns>Cursors instance.</returns>
	protected virtual Cursor GetCursorFor(bool dragging)
	{    
		// The default cursor is kept unless drag mode 1 is active and the content overflows the
		// view in at least one direction.
		Cursor newCursor = Cursors.Default;
		
		// Can we scroll?
		if (GetContentHeight() > GetViewportHeight() || GetContentWidth() > GetViewportWidth())
		{
			// Drag scrolling
			if (this.dragMode == 1)
			{
				// Is scrolling possible?
				if ((GetContentHeight() > GetViewportHeight()) || (GetContentWidth() > GetViewportWidth()))
					newCursor = dragging ? AppCursors.PanDragCursor : AppCursors.PanCursor;
			}
		}
		
		return newCursor;
	}

	/// <summary>
	/// Update the layout unless the owning form is minimized.
	/// </summary>
	protected virtual void UpdateLayout()
	{
		// A minimized form has a collapsed client area, and arranging against it would clamp the
		// scroll positions. Skipping the arrange keeps them for the restore.
		Form form = TopLevelControl as Form;

		if (form != null && form.WindowState == FormWindowState.Minimized)
			return;

		ArrangeContents();
		InvalidateCanvas();
	}
	#endregion

	#region Protected
	/// <summary>
	/// Position the view and scrollbars for the current content size.
	/// </summary>
	protected void ArrangeContents()
	{
		// Layout is suspended while the view and both bars are resized, so one layout pass follows
		// at ResumeLayout.
		SuspendLayout();

		Rectangle clientBounds = UiHelper.GetClientBounds(this, this.borderStyle);
		// With scrollbars hidden, the bar size is 0, so the view fills the client area. The bar
		// ranges and values are still kept up to date, so keys, wheel and drag keep scrolling.
		int scrollWidth  = this.scrollBarsVisible ? SystemInformation.VerticalScrollBarWidth : 0;
		int scrollHeight = this.scrollBarsVisible ? SystemInformation.HorizontalScrollBarHeight : 0;

		bool needHorizontal;
		bool needVertical;

		// When one direction overflows, the bar it needs takes space from the other direction, so
		// the other direction is tested against the reduced size. For example, a client area
		// 300x200 with content 400x190 and a 17 px bar needs a horizontal bar. Because 190 > 200 -
		// 17, it then needs a vertical bar as well.
		if (this.contentBounds.Width > clientBounds.Width && this.contentBounds.Height > clientBounds.Height)
		{
			needHorizontal = true;
			needVertical   = true;
		}
		else if (this.contentBounds.Width > clientBounds.Width)
		{
			needHorizontal = true;
			needVertical   = this.contentBounds.Height > clientBounds.Height - scrollHeight;
		}
		else if (this.contentBounds.Height > clientBounds.Height)
		{
			needVertical   = true;
			needHorizontal = this.contentBounds.Width > clientBounds.Width - scrollWidth;
		}
		else
		{
			needHorizontal = false;
			needVertical   = false;
		}

		int usedHeight = needHorizontal ? scrollHeight : 0;
		int usedWidth  = needVertical ? scrollWidth : 0;

		this.view.SetBounds(clientBounds.Left, clientBounds.Top, clientBounds.Width - usedWidth, clientBounds.Height - usedHeight);
		this.viewBounds.Width  = this.view.ClientSize.Width;
		this.viewBounds.Height = this.view.ClientSize.Height;

		if (needHorizontal)
		{
			this.hsbHorizontal.Visible = this.scrollBarsVisible;

			if (this.hsbHorizontal.Visible)
				this.hsbHorizontal.SetBounds(clientBounds.Left, clientBounds.Bottom - scrollHeight, clientBounds.Width - usedWidth, scrollHeight);

			// The range is 0 to width-1 with LargeChange set to the visible width, so the thumb
			// size matches the visible fraction of the content.
			this.hsbHorizontal.Maximum     = this.contentBounds.Width - 1;
			this.hsbHorizontal.LargeChange = this.viewBounds.Width;

			int posX = this.viewBounds.X;
			// Keeps the offset between Minimum and the last full-page position, so a grown view or
			// shrunk content never leaves empty space past the right edge.
			NumericHelper.Clamp(ref posX, this.hsbHorizontal.Minimum, this.hsbHorizontal.Maximum - this.hsbHorizontal.LargeChange + 1);
			this.viewBounds.X         = posX;
			this.hsbHorizontal.Value  = posX;
		}
		else
		{
			// When the content fits, a negative offset centres it. For example, content 100 wide
			// in a view 300 wide gives X = (100-300)/2 = -100, so the content is drawn 100 px in
			// from the left.
			this.viewBounds.X             = this.centerContent ? (this.contentBounds.Width - this.viewBounds.Width) / 2 : 0;
			this.hsbHorizontal.Value      = 0;
			this.hsbHorizontal.Maximum    = 0;
			this.hsbHorizontal.Visible    = false;
		}

		if (needVertical)
		{
			this.vsbVertical.Visible = this.scrollBarsVisible;

			if (this.vsbVertical.Visible)
				this.vsbVertical.SetBounds(clientBounds.Right - scrollWidth, clientBounds.Top, scrollWidth, clientBounds.Height - usedHeight);

			this.vsbVertical.Maximum     = this.contentBounds.Height - 1;
			this.vsbVertical.LargeChange = this.viewBounds.Height;

			int posY = this.viewBounds.Y;
			// Same clamp as the horizontal case: the offset stays between Minimum and Maximum -
			// LargeChange + 1.
			NumericHelper.Clamp(ref posY, this.vsbVertical.Minimum, this.vsbVertical.Maximum - this.vsbVertical.LargeChange + 1);
			this.viewBounds.Y       = posY;
			this.vsbVertical.Value  = posY;
		}
		else
		{
			// Centres vertically in the same way as the horizontal case; the offset is negative
			// whenever the content is shorter than the view.
			this.viewBounds.Y          = this.centerContent ? (this.contentBounds.Height - this.viewBounds.Height) / 2 : 0;
			this.vsbVertical.Value     = 0;
			this.vsbVertical.Maximum   = 0;
			this.vsbVertical.Visible   = false;
		}

		ResumeLayout();
	}

	/// <summary>
	/// Gets access to the underlying view control.
	/// </summary>
	protected CanvasPanel GetCanvas()
	{
		return this.view;
	}
	
	/// <summary>
	/// Gets access to the horizontal scrollbar.
	/// </summary>
	protected System.Windows.Forms.HScrollBar GetHorizontalScrollBar()
	{
		return this.hsbHorizontal;
	}                 

	/// <summary>
	/// Gets access to the vertical scrollbar.
	/// </summary>
	protected System.Windows.Forms.VScrollBar GetVerticalScrollBar()
	{
		return this.vsbVertical;
	}                                            
	#endregion

	#region Private
	private void BeginDrag(int x, int y)
	{
		this.lastPoint = new Point(x, y);
	}

	private void DragTo(int x, int y)
	{
		if (GetContentWidth() > GetViewportWidth())
		{
			// The offset is the previous point minus the current one, so the content follows the
			// pointer: dragging down moves the viewport up.
			int offsetX = this.lastPoint.X - x;

			if (UiHelper.AdjustScrollValue(this.hsbHorizontal, offsetX))
			{
				SetViewportX(this.hsbHorizontal.Value);
				GetCanvas().Invalidate();
				OnScrolled(new EventArgs());
			}
		}

		if (GetContentHeight() > GetViewportHeight())
		{
			int offsetY = this.lastPoint.Y - y;

			if (UiHelper.AdjustScrollValue(this.vsbVertical, offsetY))
			{
				SetViewportY(this.vsbVertical.Value);
				GetCanvas().Invalidate();
				OnScrolled(new EventArgs());
			}
		}

		// The last point is updated on every move, even when nothing scrolled, so each offset is
		// measured only from the previous event.
		this.lastPoint = new Point(x, y);
	}
	#endregion

	#region Public
	/// <summary>
	/// Update the display properties.
	/// </summary>
	public virtual void RefreshLayout()
	{
		UpdateLayout();
	}

	/// <summary>
	/// Retrieve graphics object for drawing.
	/// </summary>
	/// <returns>Graphics Interface.</returns>
	public Graphics CreateCanvasGraphics()
	{
		// The caller owns the returned Graphics and must dispose it.
		return this.view.CreateGraphics();
	}

	/// <summary>
	/// Invalidate the entire component.
	/// </summary>
	public void InvalidateCanvas()
	{
		// Invalidate entire control display
		Invalidate();
		
		// Invalidate view
		this.view.Invalidate();
	}

	/// <summary>
	/// Gets the background color.
	/// </summary>
	public Color GetBackColor()
	{                  
		return this.backColor;
	}

	/// <summary>
	/// Sets the background color.
	/// </summary>
	public void SetBackColor(Color value)
	{
		this.backColor = value;
		 
		// Before the handle is created there is nothing to repaint, so only the field is stored.
		if (Created)
			this.view.Invalidate();
	}
	
	/// <summary>
	/// Gets the border style.
	/// </summary>
	public BorderStyle GetBorderStyle()
	{                    
		return this.borderStyle;
	}

	/// <summary>
	/// Sets the border style.
	/// </summary>
	public void SetBorderStyle(BorderStyle value)
	{                                       
		this.borderStyle = value;
		
		// A border change alters the client bounds, so the view and bars are rearranged.
		if (Created)
			UpdateLayout();
	}

	/// <summary>
	/// Gets whether content smaller than the view is centred.
	/// </summary>
	public bool GetCenterContent()
	{                         
		return this.centerContent;
	}

	/// <summary>
	/// Sets whether content smaller than the view is centred.
	/// </summary>
	public void SetCenterContent(bool value)
	{
		// Takes effect at the next layout, for example after RefreshLayout.
		this.centerContent = value;
	}

	/// <summary>
	/// Gets the visibility of the scrollbars.
	/// </summary>
	public bool GetScrollBarsVisible()
	{
		return this.scrollBarsVisible;
	}

	/// <summary>
	/// Sets the visibility of the scrollbars.
	/// </summary>
	public void SetScrollBarsVisible(bool value)
	{                                       
		this.scrollBarsVisible = value;
		
		if (Created)
			UpdateLayout();
	}

	/// <summary>
	/// Gets a value indicating if the view control has input focus.
	/// </summary>
	public override bool Focused
	{                           
		// Reports the view's focus, because focus is always passed on to the view.
		get { return this.view.Focused; }
	}

	/// <summary>
	/// Gets the drag mode.
	/// </summary>
	public int GetDragMode()
	{                 
		return this.dragMode;
	}

	/// <summary>
	/// Sets the drag mode.
	/// </summary>
	public void SetDragMode(int value)
	{
		// Mode 1 turns on drag scrolling and its cursors. Any non-zero mode also suppresses
		// DoubleClicked for double-clicks inside the content.
		this.dragMode = value;
	}

	/// <summary>
	/// Gets the virtual area bounds.
	/// </summary>
	public Rectangle GetContentBounds()
	{  
		return this.contentBounds;
	}

	/// <summary>
	/// Gets the virtual area width.
	/// </summary>
	public int GetContentWidth()
	{              
		return this.contentBounds.Width;
	}

	/// <summary>
	/// Sets the virtual area width.
	/// </summary>
	public void SetContentWidth(int value)
	{
		// The content size setters do not relayout; call RefreshLayout afterwards to update the
		// scrollbars and the view.
		this.contentBounds.Width = value;
	}

	/// <summary>
	/// Gets the virtual area height.
	/// </summary>
	public int GetContentHeight()
	{              
		return this.contentBounds.Height;
	}

	/// <summary>
	/// Sets the virtual area height.
	/// </summary>
	public void SetContentHeight(int value)
	{
		this.contentBounds.Height = value;
	}

	/// <summary>
	/// Gets the virtual area size.
	/// </summary>
	public Size GetContentSize()
	{  
		return new Size(this.contentBounds.Width, this.contentBounds.Height);
	}

	/// <summary>
	/// Sets the virtual area size.
	/// </summary>
	public void SetContentSize(Size value)
	{
		this.contentBounds.Width  = value.Width;	
		this.contentBounds.Height = value.Height;	
	}

	/// <summary>
	/// Gets the visible area bounds.
	/// </summary>
	public Rectangle GetViewport()
	{
		return this.viewBounds;
	}
	
	/// <summary>
	/// Gets the visible area x position.
	/// </summary>
	public int GetViewportX()
	{                 
		return this.viewBounds.X;
	}

	/// <summary>
	/// Sets the visible area x position.
	/// </summary>
	public void SetViewportX(int value)
	{
		// Sets only the stored offset; the scrollbar value is not changed here.
		this.viewBounds.X = value;
	}
	
	/// <summary>
	/// Gets the visible area y position.
	/// </summary>
	public int GetViewportY()
	{                 
		return this.viewBounds.Y;
	}

	/// <summary>
	/// Sets the visible area y position.
	/// </summary>
	public void SetViewportY(int value)
	{
		this.viewBounds.Y = value;
	}
	
	/// <summary>
	/// Gets the visible area width.
	/// </summary>
	public int GetViewportWidth()
	{                 
		return this.viewBounds.Width;
	}
	
	/// <summary>
	/// Gets the visible area height.
	/// </summary>
	public int GetViewportHeight()
	{                 
		return this.viewBounds.Height;
	}
	
	/// <summary>
	/// Gets the visible area right hand side.
	/// </summary>
	public int GetViewportRight()
	{                 
		return this.viewBounds.Right;
	}

	/// <summary>
	/// Gets the visible area bottom side.
	/// </summary>
	public int GetViewportBottom()
	{                 
		return this.viewBounds.Bottom;
	}
	#endregion
}
