/*
 * Base Windows Forms view that a document object drives through IView and IActions. The document
 * calls the act* methods to push device lists, log rows, labels and menu check states into
 * controls. The form's grid, popup-menu and paint handlers read status from the document or call
 * back into it. None of the control fields is assigned in this class, so each act* method that
 * touches a control first returns early when that control is null. Status strip items are drawn by
 * hand from the document's status flags.
 */
using System;
using System.Drawing.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;

namespace Clock_Programmer
{
  /// <summary>
  /// ComVisible(false) keeps this form type hidden from COM clients.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class FormView : System.Windows.Forms.Form, IView, IActions
  {
    public FormView()
    {
      // Sets only DPI autoscaling, client size and name; no child controls are created here.
      InitializeComponent();
    }

    # region IView
    /// <summary>
    /// Must be called before IsViewActive runs or the log's popup menu is used, since they use doc
    /// without a null check; the status paint and log selection handlers wait for it.
    /// </summary>
    public void SetDoc(IDocument doc)
    {
      this.doc = doc;
    }

    public bool IsViewActive()
    {
      return (doc.GetActiveView() == this);
    }

    public enumViews GetViewName()
    {
      return viewName;
    }

    public void ConnectViewToForm(Form x)
    {
      // Reparents the content panel into another form, moving every control inside it along with
      // it; panelView must already be assigned.
      this.panelView.Parent = x;
    }

    public Form GetNativeForm()
    {
      return this;
    }

    /// <summary>
    /// Virtual, so a derived view can report a different minimum than 400 by 120.
    /// </summary>
    public virtual Size GetMinSize()
    {
      return new Size(400, 120);
    }

    public bool IsSizeable()
    {
      FormBorderStyle f = GetNativeForm().FormBorderStyle;
      // Only the two sizable border styles count; fixed and none styles return false.
      return (f == FormBorderStyle.Sizable || f == FormBorderStyle.SizableToolWindow);
    }

    public void RepaintStatusBar()
    {
      if (x_StatusStrip == null)
        return;
      x_StatusStrip.Invalidate();
    }

    /// <summary>
    /// deviceList and groupList are parallel: groupList[i] names the group of deviceList[i], and
    /// the loop runs over groupList, so deviceList must be at least as long.
    /// </summary>
    public virtual void actLoadDeviceList(string[] deviceList, string[] groupList)
    {
      if (x_DeviceList == null)
        return;
      // Clearing first makes every call rebuild the whole tree under a fresh root node.
      x_DeviceList.Nodes.Clear();
      TreeNode rootNode = x_DeviceList.Nodes.Add("Device List");
      for (int i = 0; i < groupList.Length; i++)
      {
        // Groups are matched by exact text and created on first appearance, so groups
        // ["A","B","A"] with devices ["d1","d2","d3"] give A holding d1 and d3, and B holding d2.
        TreeNode GroupNode = null;
        //look for an existing groupNode
        for (int j = 0; j < rootNode.Nodes.Count; j++)
          if (rootNode.Nodes[j].Text == groupList[i])
          {
            GroupNode = rootNode.Nodes[j];
            break;
          }
        //add a new node
        if (GroupNode == null)
          GroupNode = rootNode.Nodes.Add(groupList[i]);

        GroupNode.Nodes.Add(deviceList[i]);
      }
      x_DeviceList.ExpandAll();
    }

    public virtual void actSetActiveDevice(string device)
    {
    }

    public virtual int actSetActivePort(string port)
    {
      return -1;
    }

    public virtual int actDisconnectPort()
    {
      return -1;
    }

    /// <summary>
    /// Each entry is inserted at row 0, so the grid lists newest entries first.
    /// </summary>
    public virtual void actSetLogData(string Actions, string Results, bool ShowTime)
    {
      if (x_logGrid == null)
        return;

      // The time is appended in the current culture's long time format, for example "Read at
      // 10:15:02".
      if (ShowTime ) { Actions = Actions + " at " + DateTime.Now.ToLongTimeString(); }
      
      string[] rows = {Actions, Results};

      x_logGrid.Rows.Insert(0, rows);

      try
      {
        // The height check avoids setting the scroll index on a grid with no display area, and the
        // empty catch swallows any exception from scrolling or deselecting so that logging never
        // fails the caller.
        if (x_logGrid.Size.Height > 0)
          x_logGrid.FirstDisplayedScrollingRowIndex = 0;
        // Only the bottom row is deselected; rows above it keep their selection.
        x_logGrid.Rows[x_logGrid.Rows.Count - 1].Selected = false;
      }
      catch { }
    }

    /// <summary>
    /// Insertion is delegated to actSetLogData, so the new row sits at index 0 and only its Results
    /// cell takes the given text color.
    /// </summary>
    public virtual void actSetLogData1(string Actions, string Results, Color color, bool ShowTime)
    {
      if (x_logGrid == null)
        return;

      actSetLogData(Actions, Results, ShowTime);
      x_logGrid.Rows[0].Cells[1].Style.ForeColor = color;

      try
      {
        if (x_logGrid.Size.Height > 0)
          x_logGrid.FirstDisplayedScrollingRowIndex = 0;
        x_logGrid.Rows[x_logGrid.Rows.Count - 1].Selected = false;
      }
      catch { }
    }

    public virtual void actSetLogRange(string[][] rows)
    {
      if (x_logGrid == null)
        return;

      // i is both the insert position and the deselect threshold; every row index is at least 0,
      // so every selected row is deselected.
      int i = 0;
        // Clear All Selection
      foreach (DataGridViewRow gr in x_logGrid.SelectedRows)
      { if (gr.Index >= i) { gr.Selected = false; } }


      // TRows is sized for every input entry, and entries that are skipped leave null slots.
      DataGridViewRow[] TRows = new DataGridViewRow[rows.GetLength(0)];
     
      // Insert Formatted Log From Log File

      for (int j = 0; j < rows.GetLength(0); j++)
      {
        // Only entries with exactly two strings become rows. With three entries whose middle one
        // holds three strings, two rows are inserted.
        if (rows[j].GetLength(0) == 2)
        {
           TRows[j] = new DataGridViewRow();
           TRows[j].Height = x_logGrid.RowTemplate.Height;
           // Passing the grid lets CreateCells build cells that match the grid's columns, filled
           // with action then result.
           TRows[j].CreateCells(x_logGrid,rows[j][0],rows[j][1]);
        }
      }
      // Null slots are dropped, and the remaining rows go in at the top in input order, so rows[0]
      // ends up at grid index 0.
      x_logGrid.Rows.InsertRange(i, Array.FindAll(TRows, row => row != null));
    
    }

    public virtual void actSetlabel1(string data)
    {
      // Keeps only the text after the last backslash or slash. A name longer than 34 characters is cut to
      // 31 plus "...", so a 40-character name shows as 34 characters.
      if (x_label1 == null)
        return;
      string[] sBuff = data.Split('\\', '/');
      data = sBuff[sBuff.Length - 1];
      if (data.Length > 34)
        data = data.Substring(0, 31) + "...";

      x_label1.Text = "File Name : " + data;
    }
    /// <summary>
    /// Each label setter replaces the whole label text with a fixed caption plus the value, and
    /// does nothing when its label is absent.
    /// </summary>
    public virtual void actSetlabel2(string data)
    {
      if (x_label2 == null)
        return;
      x_label2.Text = "DB Type : " + data;
    }
    public virtual void actSetlabel4(string data)
    {
      if (x_label4 == null)
        return;
      x_label4.Text = "Chekcusm : " + data;
    }
    public virtual void actSetlabel6(string data)
    {
      if (x_label6 == null)
        return;
      x_label6.Text = "Device : " + data;
    }
    public virtual void actSetlabel7(string data)
    {
      if (x_label7 == null)
        return;
      x_label7.Text = "Package : " + data;
    }

    public virtual void actSetlabel8(string data)
    {
      if (x_label8 == null)
        return;
      x_label8.Text = "Supported Device : " + data;
    }
    /// <summary>
    /// Empty in this base class; because it is virtual, a derived view can supply behavior, and
    /// until then the document's call has no effect. The same holds for the other empty act*
    /// methods below.
    /// </summary>
    public virtual void actDisconnect()
    {

    }

    public virtual void actFileLoad()
    {

    }

    public virtual void actFileSave()
    {

    }

    public virtual void actUpgradeFirmware()
    {

    }

    public virtual void actChecksum()
    {

    }

    public virtual void actRead()
    {

    }

    public virtual void actVerify()
    {

    }

    public virtual void actProgram()
    {

    }

    public virtual void actConnect()
    {

    }

    /// <summary>
    /// Returns -1 unless overridden, as do the port and save counterparts.
    /// </summary>
    public virtual int actJedecLoad(string path)
    {
      return -1;
    }

    public virtual int actJedecSave(string path)
    {
      return -1;
    }

    public virtual void actCheckForUpdate()
    {

    }

    public virtual void actHelp()
    {

    }

    public virtual void actAboutBox()
    {

    }

    public virtual void actExit()
    {

    }

    public virtual void actToolBarShow(bool state)
    {
      // If the menu item is null, the method returns before touching the toolbar, so the toolbar
      // changes only when both controls exist.
      if (x_miToolBarShow == null)
        return;
      x_miToolBarShow.Checked = state;

      if (x_ToolStrip == null)
        return;
      x_ToolStrip.Visible = state;
    }

    public virtual void actStatusBarShow(bool state)
    {
      // Same order as the toolbar case: the status strip is shown or hidden only when its menu
      // item also exists.
      if (x_miStatusBarShow == null)
        return;
      x_miStatusBarShow.Checked = state;

      if (x_StatusStrip == null)
        return;
      x_StatusStrip.Visible = state;
    }

    public virtual void actSetView(enumViews view)
    {
      //clear radio button checks
      if (x_miViewClassic != null)
        x_miViewClassic.Checked = false;
      if (x_miViewModern != null)
        x_miViewModern.Checked = false;
      if (x_miViewSimple != null)
        x_miViewSimple.Checked = false;

      switch (view)
      {
        case enumViews.CLASSIC:
          if (x_miViewClassic != null)
          {
            x_miViewClassic.Checked = true;
          }
          break;
        case enumViews.MODERN:
          if (x_miViewModern != null)
          {
            x_miViewModern.Checked = true;
          }
          break;
        case enumViews.SIMPLE:
          if (x_miViewSimple != null)
          {
            x_miViewSimple.Checked = true;
          }
          break;
      } //switch
    }

    public virtual void actShowExecutionTime(int time)
    {

    }

    public virtual void actShowPowerStatus(string status)
    {

    }

    public virtual void actUpdateReminder()
    {

    }

    public virtual void actUpdateReminderMsg(string msg)
    {

    }


    public virtual void actSetLogColumnWidth(int column, int width)
    {
      if (x_logGrid == null)
        return;
      // An out-of-range column index throws inside the try, and the width is then not applied.
      try
      {
        x_logGrid.Columns[column].Width = width;
      }
      catch { }
    }

    public virtual void actLogGridSetSelection(int[] rows)
    {
      if (x_logGrid == null)
        return;

      // These programmatic selection changes raise SelectionChanged, whose handler reports back to
      // the document only while doc.IsDocActive() is false.
      x_logGrid.ClearSelection();
      for (int i = 0; i < rows.Length; i++)
        if (rows[i] < x_logGrid.Rows.Count)
          x_logGrid.Rows[rows[i]].Selected = true;
    }

    public virtual void actLogGridClear()
    {
      if (x_logGrid == null)
        return;
      x_logGrid.Rows.Clear();
    }

    public virtual void actLogGridCopy(string str)
    {

    }

    public virtual void actLogGridSave(string str)
    {

    }

    public virtual void actLogGridSaveAs(string str)
    {

    }

    public virtual void actEnableSave(bool state)
    {

    }

    public virtual void actEnableProgram(bool state)
    {

    }

    public virtual void actEnableRead(bool state)
    {

    }

    public virtual void actEnableChecksum(bool state)
    {

    }

    public virtual void actEnableVerify(bool state)
    {

    }

    public virtual void actEnableFileLoad(bool state)
    {

    }

    public virtual void actEnableConnect(bool state)
    {

    }

    public virtual void actEnableDisconnect(bool state)
    {

    }

    public virtual void actEnableDeviceList(bool state)
    {

    }

    public virtual void actEnableI2CAddress(bool state)
    {

    }
    public virtual void actSetI2CDeviceList(byte[] devices)
    {

    }
    public virtual void actSetI2CAddr(byte addr)
    {

    }
    #endregion //IView

    #region MainForm
    protected override void Dispose(bool disposing)
    {
      // components is disposed only when it exists; InitializeComponent here never creates it.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Windows Forms Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // FormView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(694, 537);
      this.Name = "FormView";
      this.Text = "FormView";
      this.ResumeLayout(false);

    }
    #endregion

    // Format For Status Strip Items
    // Due To BackgroundColor Selection At Design Time Bug We Need To Repaint Status Strip Items

    private Rectangle GetRepaintRectangleOfSB(object sender, Rectangle clipRect)
    {
      // Uses the label's full size at the origin so the whole item is repainted, not just the
      // clipped part.
      Rectangle r;
      try
      {
        int h, w;
        // If the sender is not a ToolStripStatusLabel, "as" yields null, the Size access throws,
        // and the catch falls back to the clip rectangle.
        w = (sender as ToolStripStatusLabel).Size.Width;
        h = (sender as ToolStripStatusLabel).Size.Height;
        r = new Rectangle(0, 0, w, h);
      }
      catch
      {
        r = clipRect;
      }
      return r;

    }
    private void DrawStatusBarButton(Graphics g, Rectangle r, Color c, Font f, string text)
    {
      // The fill runs from the origin to r's right and bottom edges, and the text is centered in
      // black.
      SolidBrush Bruch = new SolidBrush(c);
      g.FillRectangle(Bruch, 0, 0, r.Right, r.Bottom);
      SolidBrush txtBruch = new SolidBrush(Color.Black);
      StringFormat sf = new StringFormat();
      sf.Alignment = StringAlignment.Center;
      sf.LineAlignment = StringAlignment.Center;
      g.DrawString(text, f, txtBruch, r, sf);
      // Draws a bevel: colorTL on the top and left edges, then colorRB on the bottom and right
      // edges, one pixel inside r.
      Pen p = new Pen(colorTL);
      g.DrawLine(p, 0, 0, r.Right, 0);
      g.DrawLine(p, 0, 0, 0, r.Bottom);
      p = new Pen(colorRB);
      g.DrawLine(p, r.Right - 1, r.Bottom - 1, 0, r.Bottom - 1);
      g.DrawLine(p, r.Right - 1, r.Bottom - 1, r.Right - 1, 0);
    }
    
    // Color Of Connected Status Strip Item

    protected void tsConnected_Paint(object sender, PaintEventArgs e)
    {
      Color _color;
      string txt;
      // Without a document, painting is skipped and the item keeps its default look.
      if (doc == null)
        return;
      if (doc.GetStatus(enumStatusBar.CONNECTED))
      {
        _color = Color.Lime;
        txt = "Connected";
      }
      else
      {
        _color = Color.Red;
        txt = "Not Connected";
      }

      Rectangle _rect = GetRepaintRectangleOfSB(sender, e.ClipRectangle);
      DrawStatusBarButton(e.Graphics, _rect, _color, x_tsConnected.Font, txt);
    }

    // Color Of Power Status Strip Items

    protected void tsPower_Paint(object sender, PaintEventArgs e)
    {

      Color _color;
      string txt;
      if (doc == null)
        return;
      // POWERED is checked before POWER_DISABLED, so when both are set the item shows lime
      // "Connected"; when neither is set it shows red.
      if (doc.GetStatus(enumStatusBar.POWERED))
      {
        _color = Color.Lime;
        txt = "Connected";
      }
      else if (doc.GetStatus(enumStatusBar.POWER_DISABLED))
      {
        _color = Color.White;
        txt = "----------------";
      }
      else
      {
        _color = Color.Red;
        txt = "Not Connected";
      }

      Rectangle _rect = GetRepaintRectangleOfSB(sender, e.ClipRectangle);
      DrawStatusBarButton(e.Graphics, _rect, _color, x_tsPower.Font, txt);
    }

    // Color Of Status Strip Item 

    protected void tsStatus_Paint(object sender, PaintEventArgs e)
    {
      Color _color;
      string txt;
      if (doc == null)
        return;
      // Order of precedence is PASS, BUSY, FAIL; when PASS and FAIL are both set, PASS is shown,
      // and when none is set a white placeholder is drawn.
      if (doc.GetStatus(enumStatusBar.PASS))
      {
        _color = Color.Lime;
        txt = "PASS";
      }
      else if (doc.GetStatus(enumStatusBar.BUSY))
      {
        _color = Color.Yellow;
        txt = "BUSY";
      }
      else if (doc.GetStatus(enumStatusBar.FAIL))
      {
        _color = Color.Red;
        txt = "FAIL";
      }
      else
      {
        _color = Color.White;
        txt = "--------";
      }

      Rectangle _rect = GetRepaintRectangleOfSB(sender, e.ClipRectangle);
      DrawStatusBarButton(e.Graphics, _rect, _color, x_tsStatus.Font, txt);
    }

    # region PopupMenu Members

    //On RightMouseClick On The Log Window, Check If The Mouse Is Over A Row, Not Selected, 
    //If So; Make This Row Selected, Otherwise Clear Selection

    protected void logGrid_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        DataGridView.HitTestInfo hti = x_logGrid.HitTest(e.X, e.Y);
        if (hti.RowIndex >= 0)
        {
          // Right-clicking a row that is already selected keeps a multi-row selection intact, so
          // Copy can act on all of those rows.
          if (!x_logGrid.Rows[hti.RowIndex].Selected)
          {
            x_logGrid.ClearSelection();
            x_logGrid.Rows[hti.RowIndex].Selected = true;
          }
        }
        else
          x_logGrid.ClearSelection();
      }
    }

    //On Log Window ColumnWidthChanged Update The Document Hidden Variables

    protected void logGrid_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
    {
      if (doc == null)
        return;
      // Width changes are forwarded to the document only while IsDocActive is false.
      if (doc.IsDocActive())
        return;

      doc.actSetLogColumnWidth(e.Column.Index, e.Column.Width);
    }

    //On Log Window SelectionChanged Update The Document Hidden Variables

    protected void logGrid_SelectionChanged(object sender, EventArgs e)
    {
      if (doc == null)
        return;
      if (doc.IsDocActive())
        return;

      // Indexes are collected in SelectedRows order, which need not match grid order.
      int count = x_logGrid.SelectedRows.Count;
      int[] rows = new int[count];
      for (int i = 0; i < count; i++)
        rows[i] = x_logGrid.SelectedRows[i].Index;
      doc.actLogGridSetSelection(rows);
    }

    //Check Enable Status of All PoPupMenu Items; We Know The Grid States Here
    //So This Is Mush More Easy

    protected void popupMenuLog_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        // Clear, Save and SaveAs need rows, Copy needs a selection, and Save also needs the
        // document's log file to exist on disk.
        if (x_logGrid.Rows.Count > 0)
          x_pmiClear.Enabled = true;
        else
          x_pmiClear.Enabled = false;

        if (x_logGrid.SelectedRows.Count > 0)
          x_pmiCopy.Enabled = true;
        else
          x_pmiCopy.Enabled = false;

        if (x_logGrid.Rows.Count > 0)
        {
          // With no document set, this line throws. The catch then leaves this item and later ones
          // in their previous enabled state.
          if (File.Exists(doc.GetLogFile()))
            x_pmiSave.Enabled = true;
          else
            x_pmiSave.Enabled = false;
        }
        else
          x_pmiSave.Enabled = false;

        if (x_logGrid.Rows.Count > 0)
          x_pmiSaveAs.Enabled = true;
        else
          x_pmiSaveAs.Enabled = false;
      }
      catch { }

    }

    // PopupMenu "Clear" Feature

    protected void pmiClear_Click(object sender, EventArgs e)
    {
      doc.actLogGridClear(); //Will Update us Back
    }

    // PopupMenu "Copy" Feature

    protected void pmiCopy_Click(object sender, EventArgs e)
    {
      // Copy passes only selected rows. The menu disables Copy when nothing is selected, so the
      // text is normally non-null here.
      doc.actLogGridCopy(GetFormattedLog(true));
    }

    // PopupMenu "Save" Feature

    protected void pmiSave_Click(object sender, EventArgs e)
    {
      // Save and SaveAs pass every row, in grid order.
      doc.actLogGridSave(GetFormattedLog(false));
    }

    // PopupMenu "SaveAs" Feature

    protected void pmiSaveAs_Click(object sender, EventArgs e)
    {
      doc.actLogGridSaveAs(GetFormattedLog(false));
    }

    // Copy and  Save Feature ;Just Put the all the Value to longest left message(first row)
    // and to keep the first two column aligned. we put spaces between 

    private long GetRowMaxLength()
    {
      // Returns the longest first-column text in characters, or 0 for an empty grid; every
      // first-column cell must hold a value, since ToString is called on it.
      long Count_Now = 0;
      long Count_Max = 0;
      for (int i = 0; i < x_logGrid.Rows.Count; i++)
      { Count_Now = x_logGrid.Rows[i].Cells[0].Value.ToString().Length;
        if (Count_Max <= Count_Now)
        { Count_Max = Count_Now; }
      } //for
      return Count_Max;
    }
    /// <summary>
    /// Builds the padding by repeated concatenation; a count of zero or less returns an empty
    /// string.
    /// </summary>
    private string AddSpaces(long SpacesCount)
    {
      string BuffS = "";
      string Spacee = " ";
      for (int i = 1; i <= SpacesCount; i++)
      { BuffS += Spacee; }
      return BuffS;
    }
    /// <summary>
    /// selectedOnly true takes only selected rows, and false takes all rows, in grid order (newest first).
    /// Returns null when no row is taken.
    /// </summary>
    private string GetFormattedLog(bool selectedOnly)
    {
      // Padding is measured over all rows even when only selected rows are taken, so copied lines
      // align with the full log.
      long MaxCellLength = GetRowMaxLength();
      long Cell1Length = 0;
      string line = null;
      string text = null;
      for (int RowIndex = 0; RowIndex < x_logGrid.Rows.Count; RowIndex++)
      {
        Cell1Length = x_logGrid.Rows[RowIndex].Cells[0].Value.ToString().Length;

        // With first-column texts "Read" and "Verify", the maximum is 6, so the "Read" row becomes
        // "Read", two spaces, then a tab, "| ", the result and CRLF.
        line = x_logGrid.Rows[RowIndex].Cells[0].Value.ToString() //The First Column
                  + AddSpaces(MaxCellLength - Cell1Length) //The Space's
                  + "\t| " + x_logGrid.Rows[RowIndex].Cells[1].Value.ToString() //The Second One
                  + "\r\n"; //We Add a New Line
        // text starts null, and appending a string to null yields that string, so the result stays
        // null only when no row is taken.
        if ((selectedOnly == true) && (x_logGrid.Rows[RowIndex].Selected))
        { text += line; }
        else if (selectedOnly == false)
        { text += line; }
      }//for
      return text;
    }

    #endregion //PopupMenu Members

    #endregion //MainForm

    //flags

    protected enumViews viewName = enumViews.NONE;

    //colors

    private Color colorTL = Color.FromArgb(172, 168, 153);
    /// <summary>
    /// colorRB draws the bottom and right bevel edges; colorTL, the gray above, draws the top and
    /// left edges.
    /// </summary>
    private Color colorRB = Color.White;

    //GUI members

    protected DataGridView x_logGrid;
    /// <summary>
    /// None of these controls is assigned in this class, so code using them must allow for null, as
    /// the act* methods do.
    /// </summary>
    protected TreeView x_DeviceList;
    protected StatusStrip x_StatusStrip;
    protected ToolStripProgressBar x_ProgressBar;
    protected ToolStripStatusLabel x_tsConnected;
    protected ToolStripStatusLabel x_tsPower;
    protected ToolStripStatusLabel x_tsStatus;
    protected RadioButton x_AcquirePowerCycle;
    protected RadioButton x_AcquireReset;
    protected CheckBox x_VerificationOption;
    protected ContextMenuStrip x_PopupMenu;
    protected ToolStripMenuItem x_pmiClear;
    protected ToolStripMenuItem x_pmiCopy;
    protected ToolStripMenuItem x_pmiSave;
    protected ToolStripMenuItem x_pmiSaveAs;
    protected ToolStrip x_ToolStrip;
    protected ToolStripMenuItem x_miToolBarShow;
    protected ToolStripMenuItem x_miStatusBarShow;
    protected ToolStripMenuItem x_miViewClassic;
    protected ToolStripMenuItem x_miViewModern;
    protected ToolStripMenuItem x_miViewSimple;
    protected Label x_label1;
    protected Label x_label2;
    protected Label x_label4;
    protected Label x_label6;
    protected Label x_label7;
    protected Label x_label8;

    //members

    protected IDocument doc;
    /// <summary>
    /// Holds the view's content, and ConnectViewToForm moves it into a host form.
    /// </summary>
    protected System.Windows.Forms.Panel panelView;
    /// <summary>
    /// Only disposed when non-null; InitializeComponent in this class never creates it.
    /// </summary>
    private System.ComponentModel.IContainer components;
  }
}
