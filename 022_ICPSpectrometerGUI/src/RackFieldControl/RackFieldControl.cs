/*
 * Shows a field of racks and tubes in a picture box through a backend, which draws it, and turns
 * mouse input into tube selection and rack or tube settings. Left clicks with Ctrl and/or Shift
 * change which tubes are selected, and a Shift range grows from an anchor tube kept in
 * rangeStartRack/rangeStartTube. Right clicks store the clicked rack and tube, set up the context
 * menu for them, and show it. The menu handlers then act on those stored objects or on the
 * selected tubes. SetField hands the field to the backend, and every selection helper walks
 * backend.RackField. Changes are reported through the SelectionChanged, TubesSettingsChanged,
 * MoveOrderChanged and MoveToTubeCommand events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AutoSampler2D;


namespace RackFieldControl
{
  public partial class RackFieldControl : System.Windows.Forms.UserControl
  {
    public event EventHandler SelectionChanged;
    public event EventHandler TubesSettingsChanged;
    public event EventHandler MoveOrderChanged;
    /// <summary>
    /// Raised only by the "move here" menu item, with the IDs of the right-clicked rack and tube.
    /// </summary>
    public event MoveToTubeCommandHandler MoveToTubeCommand;

    private RackFieldControlBackend backend = new RackFieldControlBackend();

    /// <summary>
    /// Set by Picture_RightMouseClick and read by the context menu handlers; the tube is null when
    /// the click missed a tube or the rack is not used.
    /// </summary>
    private Rack rightClickedRack = null;
    private Tube rightClickedTube = null;

    /// <summary>
    /// Anchor for Shift ranges, set by a plain click, by a Shift click with no usable anchor, and
    /// by a Ctrl click that leaves the tube selected.
    /// </summary>
    private Rack rangeStartRack = null;
    private Tube rangeStartTube = null;
    /// <summary>
    /// Remembers the tube under the cursor, so the tooltip is not rebuilt on every mouse move over
    /// the same tube.
    /// </summary>
    private Tube lastTooltipTube = null;
    /// <summary>
    /// Blocks the menu handlers and the showing of the context menu; left-click selection does not
    /// check it.
    /// </summary>
    private bool editAllowed = true;

    public RackFieldControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Clears the stored rack and tube references so they cannot point into a field that is no
    /// longer shown.
    /// </summary>
    public void SetField(Field rack_field)
    {
      rightClickedRack = null;
      rightClickedTube = null;

      rangeStartRack = null;
      rangeStartTube = null;

      backend.Init(picField, rack_field);
    }

    internal void SetEditAllowed(bool allowed)
    {
      editAllowed = allowed;
    }

    public void UpdateDevicePosition(AutoSampler2D.DecimalPoint new_device_position, bool device_dropped)
    {
      backend.UpdateDevicePosition(new_device_position, device_dropped);
    }

    private void RackFieldControl_Load(object sender, EventArgs e)
    {
      UpdateImage();
    }

    private void picField_SizeChanged(object sender, EventArgs e)
    {
      UpdateImage();
    }

    #region context menus and dialogs

    /// <summary>
    /// Shared by the submenu items that Picture_RightMouseClick builds; each item's Tag holds the
    /// ID of a move order of the right-clicked rack.
    /// </summary>
    private void ItemMoveOrder_Click(object sender, EventArgs e)
    {
      if(!editAllowed) return;

      if(rightClickedRack == null) return;
      ToolStripItem strip_item = sender as ToolStripItem;
      if(strip_item == null || strip_item.Tag == null) return;

      string item_tag = strip_item.Tag as string;

      if(String.IsNullOrEmpty(item_tag)) return;

      rightClickedRack.CurrentMoveOrderID = item_tag;
      if(MoveOrderChanged != null) MoveOrderChanged(this, new EventArgs());
    }

    private void itemAboutRack_Click(object sender, EventArgs e)
    {
      if(!editAllowed) return;

      backend.ShowAboutRack(rightClickedRack);
    }

    private void itemWashingTube_Click(object sender, EventArgs e)
    {
      if(!editAllowed) return;

      // With CheckOnClick, Checked has already been toggled when Click fires, so it holds the new
      // state. The event is raised only when the backend call returns true.
      if(backend.SetWashingToSelectedTubes(itemWashingTube.Checked))
      {
        if(TubesSettingsChanged != null) TubesSettingsChanged(this, new EventArgs());
      }
    }

    private void itemSkipTube_Click(object sender, EventArgs e)
    {
      if(!editAllowed) return;

      if(backend.SetSkippedToSelectedTubes(itemSkipTube.Checked))
      {
        if(TubesSettingsChanged != null) TubesSettingsChanged(this, new EventArgs());
      }
    }

    private void itemSkipRack_Click(object sender, EventArgs e)
    {
      if(!editAllowed) return;

      // The item is checked when the rack is not used, so the negated value is the new "used"
      // flag; the event is raised every time.
      backend.SetUsedToRack(rightClickedRack, !itemUseRack.Checked);
      if(TubesSettingsChanged != null) TubesSettingsChanged(this, new EventArgs());
    }

    private void itemMoveHere_Click(object sender, EventArgs e)
    {
      if(!editAllowed) return;

      // Reached only when the item is enabled, and it is enabled only after a right click that
      // found a tube in a used rack.
      if(MoveToTubeCommand != null) MoveToTubeCommand(this, new MoveToTubeCommandEventArgs(rightClickedRack.ID, rightClickedTube.ID));
    }

    #endregion

    #region mouse events

    private void picRackField_MouseClick(object sender, MouseEventArgs e)
    {
      if(e.Button == System.Windows.Forms.MouseButtons.Left) Picture_LeftMouseClick(e.Location);
      else if(e.Button == System.Windows.Forms.MouseButtons.Right) Picture_RightMouseClick(e.Location);
    }

    /// <summary>
    /// Walks the tubes of the found rack in its current move order and selects everything from
    /// whichever of tube1/tube2 comes first through the other one, both included. With order
    /// A,B,C,D, tube1=C and tube2=A: A starts the range, B is selected, C closes it, and D is
    /// cleared only if clear_all_other is set. A rack with no current move order leaves the
    /// selection unchanged.
    /// </summary>
    public void Selection_SelectRangeOnRack(Rack found_rack, Tube tube1, Tube tube2, bool clear_all_other)
    {
      MoveOrder move_order = found_rack.CurrentMoveOrder;
      if(move_order == null) return;

      bool tube1_found = false;
      bool tube2_found = false;

      foreach(Rack rack in backend.RackField.Racks)
      {
        if(rack != found_rack)
        {
          // Tubes in other racks are cleared only on request; otherwise a Ctrl+Shift range adds to
          // the selection everywhere.
          if(clear_all_other) foreach(Tube tube in rack.Tubes) tube.IsSelected = false;
        }
        else
        {
          foreach(string tube_id in move_order.TubeIDs)
          {
            Tube current_tube = rack.Tubes.Find(x => x.ID == tube_id);
            if(current_tube == tube1 || current_tube == tube2)
            {
              // The first endpoint met opens the range and the second closes it, whichever of
              // tube1 or tube2 it is.
              if(!tube1_found) tube1_found = true;
              else if(!tube2_found) tube2_found = true;
              current_tube.IsSelected = true;
            }
            else if(tube1_found && !tube2_found)	current_tube.IsSelected = true;
            else if(clear_all_other) current_tube.IsSelected = false;
          }
        }
      }
    }

    public void Selection_InvertOneAndClearAll(Tube found_tube)
    {
      foreach(Rack rack in backend.RackField.Racks)
      {
        //  текущая проба - инверсия, остальные - снимают выделение
        foreach(Tube tube in rack.Tubes)
        {
          if(tube == found_tube) tube.IsSelected = !tube.IsSelected;
          else tube.IsSelected = false;
        }
      }
    }

    public void Selection_SelectOne(Tube found_tube)
    {
      foreach(Rack rack in backend.RackField.Racks)
      {
        //  текущая проба выделена, остальные - не изменяются
        foreach(Tube tube in rack.Tubes)
        {
          if(tube == found_tube) tube.IsSelected = true;
        }
      }
    }

    public void Selection_SelectOneAndClearAll(Tube found_tube)
    {
      foreach(Rack rack in backend.RackField.Racks)
      {
        //  текущая проба выделена, остальные - не выделены
        foreach(Tube tube in rack.Tubes)
        {
          tube.IsSelected = tube == found_tube;
        }
      }
    }

    public void Selection_InvertOne(Tube found_tube)
    {
      foreach(Rack rack in backend.RackField.Racks)
      {
        //  текущая проба - инверсия, остальные - не изменяются
        foreach(Tube tube in rack.Tubes)
        {
          if(tube == found_tube) tube.IsSelected = !tube.IsSelected;
        }
      }
    }

    public void Selection_ClearAll()
    {
      foreach(Rack rack in backend.RackField.Racks)
      {
        foreach(Tube tube in rack.Tubes) tube.IsSelected = false;
      }
    }

    /// <summary>
    /// Branch order matters: a miss clears the selection unless Ctrl or Shift is held, then
    /// Ctrl+Shift, then Ctrl alone, then Shift alone, then a plain click. Only the plain click,
    /// Shift with no usable anchor and a Ctrl click that selects move the anchor.
    /// </summary>
    public void Picture_LeftMouseClick(Point location)
    {
      //  проверяем принажатие на пробирку или штатив
      RackTubePair found = DrawingHelper.FindTubeOrRackAtControl(picField, backend.RackField, location);
      if(found == null) return;

      // A tube outside the rack's current move order is handled like a click on empty space.
      if(found.Tube != null && !found.Tube.IsInCurrentMoveorder) found.Tube = null;

      //  проверяем, что есть проба и штатив
      if(found.Rack == null || found.Tube == null)
      {
        //  не по пробирке нажали, если не зажата никакая клавиша, то очищаем выделение
        if(!IsControlPressed() && !IsShiftPressed())
        {
          Selection_ClearAll();
          rangeStartRack = null;
          rangeStartTube = null;
        }
      }

      else if(IsControlPressed() && IsShiftPressed())
      {
        //  проверяем на необходимость выделить диапазон (shift)
        if(rangeStartRack == null || rangeStartRack != found.Rack || rangeStartTube == null)
        {
          //  нет предыдущего выделения, то же, что выделить 1 и ничего не снимать
          Selection_SelectOne(found.Tube);
        }
        else if(found.Tube == rangeStartTube)
        {
          //  проверяем на случай отмены выделения Ctrl + Shift при повторном нажатии на предыдущую ячейку
          Selection_SelectOne(found.Tube); //  логичнее было бы Selection_InvertOne, но нежелательно, по отчётам работающих пользователей
        }
        else
        {
          // The anchor stays where it was, so further Ctrl+Shift clicks extend ranges from the
          // same tube.
          Selection_SelectRangeOnRack(found.Rack, found.Tube, rangeStartTube, false);
        }
      }

      else if(IsControlPressed())
      {
        //  проверяем на необходимость добавить (ctrl) к выделению
        Selection_InvertOne(found.Tube);
        // Deselecting with Ctrl keeps the previous anchor.
        if(found.Tube.IsSelected)
        {
          rangeStartRack = found.Rack;
          rangeStartTube = found.Tube;
        }
      }

      else if(IsShiftPressed())
      {
        //  выделить диапазон и снять выделение со всех остальных в этом штативе
        if(rangeStartRack == null || rangeStartRack != found.Rack || rangeStartTube == null)
        {
          //  нет предыдущего выделения, то же, что выделить 1 и очистить всё остальное
          Selection_SelectOneAndClearAll(found.Tube);

          rangeStartRack = found.Rack;
          rangeStartTube = found.Tube;
        }
        else if(found.Tube == rangeStartTube)
        {
          //  проверяем на случай повторного нажатия на предыдущую ячейку
          Selection_SelectOneAndClearAll(found.Tube); //  логичнее было бы Selection_InvertOne, но нежелательно, по отчётам работающих пользователей
        }
        else
        {
          // The anchor is kept, so successive Shift clicks redraw the range from the same start
          // tube.
          Selection_SelectRangeOnRack(found.Rack, found.Tube, rangeStartTube, true);
        }
      }

      else
      {
        //  очистить всё и выделить 1
        Selection_SelectOneAndClearAll(found.Tube);

        rangeStartRack = found.Rack;
        rangeStartTube = found.Tube;
      }

      // Redraw and notify follow every click that hit a rack or tube, even if the selection did
      // not change.
      UpdateImage();
      if(SelectionChanged != null) SelectionChanged(this, new EventArgs());
    }

    private static bool IsControlPressed()
    {
      // Reads the keyboard state at the time of handling rather than from the mouse event
      // arguments.
      return ((Control.ModifierKeys & Keys.Control) != 0);
    }

    private static bool IsShiftPressed()
    {
      return ((Control.ModifierKeys & Keys.Shift) != 0);
    }

    public void Picture_RightMouseClick(Point location)
    {
      RackTubePair found = DrawingHelper.FindTubeOrRackAtControl(picField, backend.RackField, location);
      if(found == null) return;

      rightClickedRack = found.Rack;
      rightClickedTube = found.Tube;

      // A tube in an unused rack is handled as if no tube was hit, which disables the tube items.
      if(rightClickedRack != null && !rightClickedRack.IsUsed) rightClickedTube = null;

      //  если проба была не выделена, то выделяем её
      if(rightClickedTube != null)
      {
        // A right click on an unselected tube replaces the selection with that tube. On an already
        // selected tube, the whole selection is kept, so skip/washing apply to all selected tubes.
        if(!rightClickedTube.IsSelected)
        {
          backend.ClearTubesSelection();

          rightClickedTube.IsSelected = true;
          UpdateImage();
          if(SelectionChanged != null) SelectionChanged(this, new EventArgs());
        }

        itemSkipTube.Enabled = true;
        // The check marks show only the right-clicked tube's flags, and clicking applies the
        // toggled value to every selected tube.
        itemSkipTube.Checked = rightClickedTube.IsSkipped;
        itemWashingTube.Enabled = true;
        itemWashingTube.Checked = rightClickedTube.IsWashing;
        itemMoveHere.Enabled = true;
      }
      else
      {
        itemSkipTube.Enabled = false;
        itemSkipTube.Checked = false;
        itemWashingTube.Enabled = false;
        itemWashingTube.Checked = false;
        itemMoveHere.Enabled = false;
      }

      if(rightClickedRack != null)
      {
        itemAboutRack.Enabled = true;
        itemAboutRack.Text = "О штативе «" + rightClickedRack.Name + "»";
        itemMoveOrder.Enabled = true;
        // The move-order submenu is rebuilt on each right click, and each new item is wired to
        // ItemMoveOrder_Click.
        contextMoveOrders.Items.Clear();
        itemUseRack.Enabled = true;
        itemUseRack.Checked = !rightClickedRack.IsUsed;

        MoveOrderList move_orders = rightClickedRack.MoveOrders;

        if(move_orders != null)
        {
          foreach(MoveOrder move_order in move_orders)
          {
            ToolStripItem item = contextMoveOrders.Items.Add(move_order.Name);
            item.Tag = move_order.ID;
            item.Click += new System.EventHandler(this.ItemMoveOrder_Click);
          }
        }
      }
      else
      {
        itemAboutRack.Enabled = false;
        itemAboutRack.Text = "О штативе";
        itemMoveOrder.Enabled = false;
        itemMoveOrder.DropDownItems.Clear();
        itemUseRack.Enabled = false;
        itemUseRack.Checked = false;
      }

      // When editing is not allowed, the stored rack, tube and selection are still updated, but no
      // menu appears.
      if(editAllowed) contextField.Show(picField, location);
    }

    #endregion


    private void picField_MouseMove(object sender, MouseEventArgs e)
    {
      Picture_MouseMove(e.Location);
    }

    private void Picture_MouseMove(Point location)
    {
      RackTubePair found = DrawingHelper.FindTubeOrRackAtControl(picField, backend.RackField, location);

      // The null-conditional makes a click on empty space and a hit on a rack without a tube both
      // take the else branch.
      if(found?.Tube != null)
      {
        picField.Cursor = Cursors.Hand;

        // The tooltip is placed at the tube's right edge horizontally and its top edge vertically,
        // in millimetres. For a rack at X=10, a tube centre at X=5 and a diameter of 4, x is
        // 10+5+2=17 mm before conversion to pixels and then to control coordinates.
        if(lastTooltipTube != found.Tube && found.Rack != null)
        {
          // при горизонтальном/вертикальном ориентировании штатива, надпись об имени выводится в точке смещения на половину диаметра пробы от верхнего левого угла

          decimal x = (decimal)DrawingHelper.MmToPx(found.Rack.Position.X + found.Tube.CenterPosition.X + found.Tube.Diameter / 2);
          decimal y = (decimal)DrawingHelper.MmToPx(found.Rack.Position.Y + found.Tube.CenterPosition.Y - found.Tube.Diameter / 2);
          DecimalPoint tube_center = DrawingHelper.PxToControl(picField, new DecimalPoint(x, y));

          string probe_name = found.Tube.ProbeName;

          if(found.Tube.HasProbeIndex && !string.IsNullOrEmpty(probe_name))
          {
            toolTipTubes.Show(probe_name, picField, DrawingHelper.IntRound(tube_center.X), DrawingHelper.IntRound(tube_center.Y));
            lastTooltipTube = found.Tube;
          }
          else
          {
            // A tube without a probe name is still remembered, so hiding is not repeated until the
            // cursor leaves it.
            toolTipTubes.Hide(picField);
            lastTooltipTube = found.Tube;
          }
        }
      }
      else
      {
        picField.Cursor = Cursors.Default;

        toolTipTubes.Hide(picField);
        lastTooltipTube = null;
      }
    }

    /// <summary>
    /// Drawing is left to the backend; this is called on load, on resize and after left-click
    /// selection changes.
    /// </summary>
    public void UpdateImage()
    {
      backend.UpdateImage();
    }
  }
}
