/*
 * Builds one of three window layouts for the programmer document and sends user input to the
 * document's act* methods. The constructor fills panelView with a log grid, a left panel, an
 * optional tool bar, a menu and a status bar. The left panel holds the device tree and the port
 * and I2C address lists. Every tool bar button and menu item for a file or device action is
 * registered under an action name in actionItems. A click on one of them runs DoAction, and each
 * actEnable* override switches all the items of one action at once. The other overrides carry
 * state from the document back into the tree and the two lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Clock_Programmer
{
  /// <summary>
  /// The concrete layouts. All three hold the menu, the probe, I2C address and device choice, the
  /// log and the status bar; CLASSIC adds the tool bar and the labels, MODERN the tool bar, and
  /// SIMPLE is a small window of fixed size.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class FormViewLayout : FormView
  {
    /// <summary>
    /// Maps an action name to every tool bar button and menu item that runs it. It is filled only
    /// through AddActionItem, and EnableAction expects the name to be present.
    /// </summary>
    private Dictionary<string, List<ToolStripItem>> actionItems = new Dictionary<string, List<ToolStripItem>>();
    private ComboBox cbPort;
    private ComboBox cbI2CAddr;

    public FormViewLayout(enumViews view)
    {
      viewName = view;
      Text = "Clock Programmer";
      // The simple layout gets a fixed border and a 560 by 380 client area; the other two keep the
      // form's default size and can be resized.
      if (view == enumViews.SIMPLE)
      {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        ClientSize = new Size(560, 380);
      }

      panelView = new Panel();
      panelView.Dock = DockStyle.Fill;
      // Layout is held off while the docked children are added and resumed at the end, so the
      // panel lays out once. Docked children are placed in reverse order of adding: the last one
      // added takes the outermost edge. That is why the fill-docked log goes in first and the menu
      // goes in after the tool bar.
      panelView.SuspendLayout();

      // log with its popup menu
      x_logGrid = new DataGridView();
      x_logGrid.Dock = DockStyle.Fill;
      x_logGrid.ReadOnly = true;
      x_logGrid.AllowUserToAddRows = false;
      x_logGrid.AllowUserToDeleteRows = false;
      x_logGrid.RowHeadersVisible = false;
      x_logGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      // Two columns, Actions and Results, set to 220 and 400 pixels wide.
      x_logGrid.Columns.Add("Actions", "Actions");
      x_logGrid.Columns.Add("Results", "Results");
      x_logGrid.Columns[0].Width = 220;
      x_logGrid.Columns[1].Width = 400;
      x_logGrid.MouseDown += logGrid_MouseDown;
      x_logGrid.ColumnWidthChanged += logGrid_ColumnWidthChanged;
      x_logGrid.SelectionChanged += logGrid_SelectionChanged;
      x_PopupMenu = new ContextMenuStrip();
      x_pmiClear = new ToolStripMenuItem("Clear", null, pmiClear_Click);
      x_pmiCopy = new ToolStripMenuItem("Copy", null, pmiCopy_Click);
      x_pmiSave = new ToolStripMenuItem("Save", null, pmiSave_Click);
      x_pmiSaveAs = new ToolStripMenuItem("Save As...", null, pmiSaveAs_Click);
      x_PopupMenu.Items.AddRange(new ToolStripItem[] { x_pmiClear, x_pmiCopy, x_pmiSave, x_pmiSaveAs });
      x_PopupMenu.Opening += popupMenuLog_Opening;
      // The grid's right-click menu offers Clear, Copy, Save and Save As, and its Opening handler
      // runs each time before the menu shows.
      x_logGrid.ContextMenuStrip = x_PopupMenu;
      panelView.Controls.Add(x_logGrid);

      // Only the classic layout creates the row of labels; in the other layouts this constructor
      // leaves the six x_label fields unset.
      if (view == enumViews.CLASSIC)
      {
        FlowLayoutPanel labels = new FlowLayoutPanel();
        labels.Dock = DockStyle.Top;
        labels.Height = 40;
        x_label1 = AddLabel(labels);
        x_label2 = AddLabel(labels);
        x_label4 = AddLabel(labels);
        x_label6 = AddLabel(labels);
        x_label7 = AddLabel(labels);
        x_label8 = AddLabel(labels);
        panelView.Controls.Add(labels);
      }

      // probe, I2C address and device
      Panel left = new Panel();
      left.Dock = DockStyle.Left;
      left.Width = 200;
      x_DeviceList = new TreeView();
      x_DeviceList.Dock = DockStyle.Fill;
      x_DeviceList.HideSelection = false;
      x_DeviceList.AfterSelect += DeviceList_AfterSelect;
      left.Controls.Add(x_DeviceList);
      // Added after the tree, so it docks above it. With the port list added next, the left panel
      // reads from the top: Port caption, port list, I2C Address caption, address list, then the
      // tree filling the rest.
      cbI2CAddr = AddCombo(left, "I2C Address");
      cbI2CAddr.SelectionChangeCommitted += I2CAddr_SelectionChangeCommitted;
      cbPort = AddCombo(left, "Port");
      // The port list is refilled each time it drops down, and only a choice the user commits is
      // passed to the document.
      cbPort.DropDown += Port_DropDown;
      cbPort.SelectionChangeCommitted += Port_SelectionChangeCommitted;
      panelView.Controls.Add(left);

      // Classic and modern get a tool bar with eight buttons, one per action; the simple layout
      // reaches the same actions only through the menu.
      if (view != enumViews.SIMPLE)
      {
        x_ToolStrip = new ToolStrip();
        foreach (string action in new string[] { "Load", "Save", "Connect", "Disconnect", "Checksum", "Read", "Verify", "Program" })
          AddActionItem(x_ToolStrip.Items, new ToolStripButton(action), action);
        // Added before the menu, so the menu docks above the tool bar.
        panelView.Controls.Add(x_ToolStrip);
      }

      // menu
      MenuStrip menu = new MenuStrip();
      ToolStripMenuItem miFile = new ToolStripMenuItem("File");
      AddActionItem(miFile.DropDownItems, new ToolStripMenuItem("Load JEDEC..."), "Load");
      AddActionItem(miFile.DropDownItems, new ToolStripMenuItem("Save JEDEC..."), "Save");
      // Exit, Close Port and the View and Help items call the document directly and are not in
      // actionItems, so no actEnable* method touches them.
      miFile.DropDownItems.Add(new ToolStripMenuItem("Exit", null, delegate { doc.actExit(); }));
      ToolStripMenuItem miDevice = new ToolStripMenuItem("Device");
      foreach (string action in new string[] { "Connect", "Disconnect", "Checksum", "Read", "Verify", "Program" })
        AddActionItem(miDevice.DropDownItems, new ToolStripMenuItem(action), action);
      miDevice.DropDownItems.Add(new ToolStripMenuItem("Close Port", null, delegate { doc.actDisconnectPort(); }));
      ToolStripMenuItem miView = new ToolStripMenuItem("View");
      // A click asks the document for the opposite of the current check mark. The item does not
      // check itself, so its mark changes only when code sets Checked.
      x_miToolBarShow = new ToolStripMenuItem("Tool Bar", null, delegate { doc.actToolBarShow(!x_miToolBarShow.Checked); });
      x_miStatusBarShow = new ToolStripMenuItem("Status Bar", null, delegate { doc.actStatusBarShow(!x_miStatusBarShow.Checked); });
      x_miViewClassic = new ToolStripMenuItem("Classic", null, delegate { doc.actSetView(enumViews.CLASSIC); });
      x_miViewModern = new ToolStripMenuItem("Modern", null, delegate { doc.actSetView(enumViews.MODERN); });
      x_miViewSimple = new ToolStripMenuItem("Simple", null, delegate { doc.actSetView(enumViews.SIMPLE); });
      miView.DropDownItems.AddRange(new ToolStripItem[] { x_miToolBarShow, x_miStatusBarShow, new ToolStripSeparator(),
        x_miViewClassic, x_miViewModern, x_miViewSimple });
      ToolStripMenuItem miHelp = new ToolStripMenuItem("Help");
      miHelp.DropDownItems.Add(new ToolStripMenuItem("Check for Update", null, delegate { doc.actCheckForUpdate(); }));
      miHelp.DropDownItems.Add(new ToolStripMenuItem("Help", null, delegate { doc.actHelp(); }));
      miHelp.DropDownItems.Add(new ToolStripMenuItem("About", null, delegate { doc.actAboutBox(); }));
      menu.Items.AddRange(new ToolStripItem[] { miFile, miDevice, miView, miHelp });
      panelView.Controls.Add(menu);

      // status bar
      x_StatusStrip = new StatusStrip();
      x_StatusStrip.AutoSize = false;
      x_StatusStrip.Height = 24;
      // Three fixed-size status cells whose content is drawn by their Paint handlers.
      x_tsConnected = AddStatusLabel(tsConnected_Paint);
      x_tsPower = AddStatusLabel(tsPower_Paint);
      x_tsStatus = AddStatusLabel(tsStatus_Paint);
      panelView.Controls.Add(x_StatusStrip);

      panelView.ResumeLayout();
      Controls.Add(panelView);
    }

    private Label AddLabel(Control parent)
    {
      Label label = new Label();
      label.AutoSize = true;
      parent.Controls.Add(label);
      return label;
    }

    /// <summary>
    /// Adds the list first and then its caption, both docked to the top; because the later control
    /// docks outermost, the caption ends up above the list. DropDownList lets the user pick only an
    /// existing entry.
    /// </summary>
    private ComboBox AddCombo(Control parent, string caption)
    {
      ComboBox combo = new ComboBox();
      combo.Dock = DockStyle.Top;
      combo.DropDownStyle = ComboBoxStyle.DropDownList;
      parent.Controls.Add(combo);
      Label label = new Label();
      label.Text = caption;
      label.Dock = DockStyle.Top;
      label.Height = 18;
      parent.Controls.Add(label);
      return combo;
    }

    private ToolStripStatusLabel AddStatusLabel(PaintEventHandler paint)
    {
      ToolStripStatusLabel label = new ToolStripStatusLabel();
      label.AutoSize = false;
      // 110 by 20 pixels, with AutoSize off so the size stays fixed whatever is painted.
      label.Size = new Size(110, 20);
      label.Paint += paint;
      x_StatusStrip.Items.Add(label);
      return label;
    }

    /// <summary>
    /// Adds a menu item or tool bar button for one of the device and file actions; the
    /// actEnable* methods enable every item of an action together.
    /// </summary>
    private void AddActionItem(ToolStripItemCollection items, ToolStripItem item, string action)
    {
      items.Add(item);
      // Each item keeps its own closure over the action name. A name's list is created on first
      // use; for example, "Load" collects the tool bar button and the File menu item.
      item.Click += delegate { DoAction(action); };
      if (!actionItems.ContainsKey(action))
        actionItems[action] = new List<ToolStripItem>();
      actionItems[action].Add(item);
    }

    private void DoAction(string action)
    {
      // An action name not in the switch does nothing.
      switch (action)
      {
        case "Load": doc.actFileLoad(); break;
        case "Save": doc.actFileSave(); break;
        case "Connect": doc.actConnect(); break;
        case "Disconnect": doc.actDisconnect(); break;
        case "Checksum": doc.actChecksum(); break;
        case "Read": doc.actRead(); break;
        case "Verify": doc.actVerify(); break;
        case "Program": doc.actProgram(); break;
      }
    }

    private void EnableAction(string action, bool state)
    {
      // Throws KeyNotFoundException for a name never passed to AddActionItem. Every name the
      // actEnable* overrides use is registered through the menu, in all three layouts.
      foreach (ToolStripItem item in actionItems[action])
        item.Enabled = state;
    }

    private void DeviceList_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Only level-2 nodes are sent to the document, that is, devices under a group under the
      // root. They go only while a document is set and not active; root and group nodes are
      // ignored.
      if (doc != null && !doc.IsDocActive() && e.Node.Level == 2)
        doc.actSetActiveDevice(e.Node.Text);
    }

    private void Port_DropDown(object sender, EventArgs e)
    {
      cbPort.Items.Clear();
      // Refilled on every drop-down, so the list shows the ports the document reports at that
      // moment.
      cbPort.Items.AddRange((doc as Document).GetPortList());
    }

    private void Port_SelectionChangeCommitted(object sender, EventArgs e)
    {
      doc.actSetActivePort((string)cbPort.SelectedItem);
    }

    private void I2CAddr_SelectionChangeCommitted(object sender, EventArgs e)
    {
      // Entries read "0x" plus two hex digits, so the prefix is cut and the rest parsed as hex:
      // "0x68" gives 104.
      doc.actSetI2CAddr(byte.Parse(((string)cbI2CAddr.SelectedItem).Substring(2), NumberStyles.HexNumber));
    }

    public override void actSetActiveDevice(string device)
    {
      // Walks the root's groups and their devices, and setting SelectedNode raises AfterSelect,
      // which runs DeviceList_AfterSelect again. There is no break, so a name found in more than
      // one group leaves the last match selected. With no match the selection is unchanged.
      foreach (TreeNode group in x_DeviceList.Nodes[0].Nodes)
        foreach (TreeNode node in group.Nodes)
          if (node.Text == device)
            x_DeviceList.SelectedNode = node;
    }

    /// <summary>
    /// Comes when a probe is opened: the port list shows it, the address list its bus.
    /// </summary>
    public override void actSetI2CDeviceList(byte[] devices)
    {
      // The port list is cut down to the single name the document reports, and that entry is
      // selected, so index 0 always exists here.
      cbPort.Items.Clear();
      cbPort.Items.Add(doc.GetPortName());
      cbPort.SelectedIndex = 0;
      // The current address is kept across the refill and selected again if it is in the new list.
      // Otherwise nothing is selected, because clearing the items dropped the selection.
      string address = (string)cbI2CAddr.SelectedItem;
      cbI2CAddr.Items.Clear();
      foreach (byte device in devices)
        cbI2CAddr.Items.Add("0x" + device.ToString("X2"));
      cbI2CAddr.SelectedItem = address;
    }

    public override void actSetI2CAddr(byte addr)
    {
      // Uses the same "0x" plus two hex digits form as the list entries, so 5 gives "0x05". An
      // address not in the list is added so that it can be selected.
      string address = "0x" + addr.ToString("X2");
      if (!cbI2CAddr.Items.Contains(address))
        cbI2CAddr.Items.Add(address);
      cbI2CAddr.SelectedItem = address;
    }

    public override void actEnableSave(bool state) { EnableAction("Save", state); }
    public override void actEnableProgram(bool state) { EnableAction("Program", state); }
    public override void actEnableRead(bool state) { EnableAction("Read", state); }
    public override void actEnableChecksum(bool state) { EnableAction("Checksum", state); }
    public override void actEnableVerify(bool state) { EnableAction("Verify", state); }
    public override void actEnableFileLoad(bool state) { EnableAction("Load", state); }
    public override void actEnableConnect(bool state) { EnableAction("Connect", state); }
    public override void actEnableDisconnect(bool state) { EnableAction("Disconnect", state); }
    /// <summary>
    /// The tree and the address list are switched directly, not through actionItems.
    /// </summary>
    public override void actEnableDeviceList(bool state) { x_DeviceList.Enabled = state; }
    public override void actEnableI2CAddress(bool state) { cbI2CAddr.Enabled = state; }
  }
}
