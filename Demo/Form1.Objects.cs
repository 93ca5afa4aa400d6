/*
 * Adds, moves, resizes, edits and deletes picture and WintextTextBox objects inside the draw
 * panels of each line, and measures how long a template prints. A timer polls the mouse while
 * create mode is on: RedrawNewCreateObject moves the floating newObject and keeps one preview
 * control inside the line under the pointer, at a child index chosen from the children's
 * positions. A left click commits the preview, while a right click or Escape tears it down through
 * ExitCreateObjectMode. Pictures are moved and resized by their mouse handlers, which share the
 * form-wide canMoveObject flag and the startP and pressEdge fields of each control's MouseTag.
 * Edits reset printAgain to 0 and call AdjustDrawPanelObjectWidth after changing a panel's
 * children. GetFontEmSize fits a font size to a height, both for the font menu and for
 * GetTemplatePrintMaxLength, which turns each line's content into printer dots and leaves a
 * spacing share in each draw panel's Tag.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Demo {
    public partial class Form1 : Form {

        /// <summary>
        /// Runs on each timer tick while CreateNewObjectActive is set. It moves newObject to the
        /// pointer, hit-tests the line panels under every multiLineList pane, and keeps at most one
        /// preview control, addToActiveDrawPanelControl, in the line under the pointer. Over a line
        /// the preview stands in for newObject; anywhere else newObject is shown in pink and no
        /// preview exists.
        /// </summary>
        private void RedrawNewCreateObject() {
            // nOpIndex is the insertion slot worked out below. It is reused as the child index
            // when a preview is first added.
            int nOpIndex = 0;
            if (null == newObject) return;
            if (CreateNewObjectActive) {
                Point p = rootLayoutPanel.PointToClient(Control.MousePosition);
                newObject.Left = p.X;
                newObject.Top = p.Y;
                newObject.BringToFront();
                // This flag is reset on every tick and set only while the pointer is inside some
                // line panel, so leaving all lines takes the pink branch further down.
                CanMountNewObject = false;
                foreach (Panel pane in multiLineList) {
                    foreach (Control lineControl in pane.Controls) {
                        if (lineControl is Panel) {
                            Point position = pane.PointToScreen(new Point(lineControl.Left, lineControl.Top));
                            // The bounds test uses screen coordinates and strict comparisons, so a
                            // pointer exactly on a panel's border counts as outside it. If panels
                            // overlap, the last one that matches becomes activeDrawPanel.
                            if (Control.MousePosition.X > position.X && Control.MousePosition.X < position.X+lineControl.Width && Control.MousePosition.Y > position.Y && Control.MousePosition.Y < position.Y+lineControl.Height) {
                                // When the pointer passes from one line straight into another, the
                                // preview is taken out of the old line and disposed, and that line
                                // is laid out again. addToActiveDrawPanelControl is then null, so
                                // the new line gets a fresh preview below.
                                if (null!=activeDrawPanel&&(lineControl != activeDrawPanel)) {
                                    if (activeDrawPanel.Controls.Count>0) {
                                        activeDrawPanel.Controls.Remove(addToActiveDrawPanelControl);
                                        if (null!=addToActiveDrawPanelControl)
                                            addToActiveDrawPanelControl.Dispose();
                                        AdjustDrawPanelObjectWidth(activeDrawPanel);
                                        addToActiveDrawPanelControl=null;
                                    }
                                }
                                activeDrawPanel=(Panel)lineControl;
                                CanMountNewObject = true;
                            }
                        }
                    }
                }
                // A right button held on any tick cancels create mode before a commit can happen,
                // and ExitCreateObjectMode removes the preview.
                if (MouseButtons.Right == Control.MouseButtons) {
                    ExitCreateObjectMode();
                    return;
                }
                if (CanMountNewObject) {
                    Point mousePosition;
                    // Once a preview exists and the mouse has moved, the slot is found from
                    // originDrawPanel and sizeDrawPanel. These are a snapshot of the children's
                    // bounds taken before the preview was inserted, so the relayout caused by the
                    // preview does not shift the targets it is tested against.
                    if (oldOrigin != Control.MousePosition&&null!=addToActiveDrawPanelControl) {
                        oldOrigin = Control.MousePosition;
                        mousePosition = activeDrawPanel.PointToClient(oldOrigin);
                        // A child is hit when the pointer X lies in [X, X+Width], and the slot
                        // goes past it when the pointer is right of its midpoint. Example:
                        // children at X 0 and 40 with widths 40 and 60, pointer at 75. The second
                        // child (40..100) is hit, 75 > 70, so nOpIndex becomes 2. With no hit the
                        // loop ends at Count, which means the end of the line.
                        for (nOpIndex = 0; nOpIndex < originDrawPanel.Count; nOpIndex++) {
                            if (originDrawPanel[nOpIndex].X<=mousePosition.X&&!(originDrawPanel[nOpIndex].X+sizeDrawPanel[nOpIndex].Width<mousePosition.X)) {
                                if (mousePosition.X>(originDrawPanel[nOpIndex].X+sizeDrawPanel[nOpIndex].Width/2)) {
                                    nOpIndex++;
                                }
                                break;
                            }
                        }
                        // SetChildIndex and the relayout run only when the slot actually changes,
                        // so small moves within the same half of a child cost nothing.
                        if (tempObjectIndexOnDrawPanel != nOpIndex) {
                            tempObjectIndexOnDrawPanel = nOpIndex;
                            activeDrawPanel.Controls.SetChildIndex(addToActiveDrawPanelControl, nOpIndex);
                            AdjustDrawPanelObjectWidth(activeDrawPanel);
                        }
                    } else {
                        // This branch runs before a preview exists, or when the mouse has not
                        // moved. The slot comes from the live children with the same
                        // left-half/right-half rule and is used only as the insertion index when
                        // the preview is created just below.
                        oldOrigin = Control.MousePosition;
                        mousePosition = activeDrawPanel.PointToClient(oldOrigin);
                        for (nOpIndex = 0; nOpIndex < activeDrawPanel.Controls.Count; nOpIndex++) {
                            Control templateControl=activeDrawPanel.Controls[nOpIndex];
                            if (templateControl.Left<=mousePosition.X&& !(templateControl.Left+templateControl.Width<mousePosition.X)) {
                                if (mousePosition.X>(templateControl.Left+templateControl.Width/2)) {
                                    nOpIndex++;
                                }
                                break;
                            }
                        }
                    }
                    // newObject is hidden while over a line because the preview inside the panel
                    // shows where it will go.
                    newObject.BackColor = Color.YellowGreen;
                    newObject.Visible = false;
                    // A PictureBox newObject yields a picture preview; any other kind yields a
                    // WintextTextBox preview. Each is created only while
                    // addToActiveDrawPanelControl is null, so once per entry into a line.
                    if (newObject is PictureBox) {
                        if (null == addToActiveDrawPanelControl) {
                            PictureBox pB = CreatePictureBoxToDrawPanel(activeDrawPanel, newObject);
                            addToActiveDrawPanelControl = pB;
                            originDrawPanel.Clear();
                            sizeDrawPanel.Clear();
                            foreach (Control control in activeDrawPanel.Controls) {
                                originDrawPanel.Add(new Point(control.Left, control.Top));
                                sizeDrawPanel.Add(new Size(control.Width, control.Height));
                            }
                            tempObjectIndexOnDrawPanel = nOpIndex;
                            // Add appends the preview at the end, and SetChildIndex then moves it
                            // to nOpIndex. When nOpIndex equals the old child count, the preview
                            // stays last.
                            activeDrawPanel.Controls.Add(pB);
                            activeDrawPanel.Controls.SetChildIndex(addToActiveDrawPanelControl, nOpIndex);
                            AdjustDrawPanelObjectWidth(activeDrawPanel);
                            pB.Focus();
                        }
                    }else {
                        if (null==addToActiveDrawPanelControl) {
                            WintextTextBox wtTB =CreateWinTextToDrawPanel(activeDrawPanel);
                            addToActiveDrawPanelControl = wtTB;
                            originDrawPanel.Clear();
                            sizeDrawPanel.Clear();
                            foreach (Control control in activeDrawPanel.Controls) {
                                originDrawPanel.Add(new Point(control.Left, control.Top));
                                sizeDrawPanel.Add(new Size(control.Width, control.Height));
                            }
                            tempObjectIndexOnDrawPanel = nOpIndex;
                            activeDrawPanel.Controls.Add(wtTB);
                            activeDrawPanel.Controls.SetChildIndex(addToActiveDrawPanelControl, nOpIndex);
                            AdjustDrawPanelObjectWidth(activeDrawPanel);
                            wtTB.Focus();
                        }
                    }

                    // A commit needs a left press followed by a later tick with no buttons down.
                    // The preview then stays in the line, and the reference to it is dropped
                    // before exit so that ExitCreateObjectMode does not remove it.
                    if (MouseButtons.Left == Control.MouseButtons) {
                        // mouseLeftClick persists between ticks. The pink branch clears it when
                        // the pointer leaves every line, so a commit needs the press and the
                        // release to happen while the pointer stays over lines.
                        mouseLeftClick = true;
                    }else if (MouseButtons.None== Control.MouseButtons) {
                        if (mouseLeftClick) {
                            printAgain=0;
                            mouseLeftClick = false;
                            addToActiveDrawPanelControl = null;
                            activeDrawPanel = null;
                            ExitCreateObjectMode();
                        }
                    }
                } else {
                    // The pink, visible newObject shows that it cannot be placed here. Any preview
                    // left in the previous line is removed so that nothing is left behind.
                    newObject.BackColor = Color.LightPink;
                    newObject.Visible = true;
                    if (null!=activeDrawPanel) {
                        if (activeDrawPanel.Controls.Count>0) {
                            activeDrawPanel.Controls.Remove(addToActiveDrawPanelControl);
                            // This disposes the preview when the mouse leaves all lines, as the
                            // line-switch path above does.
                            addToActiveDrawPanelControl.Dispose();
                            AdjustDrawPanelObjectWidth(activeDrawPanel);
                            addToActiveDrawPanelControl=null;
                        }
                        activeDrawPanel = null;
                    }
                    // A press started over a line is forgotten once the pointer leaves all lines,
                    // so releasing it elsewhere does not commit.
                    mouseLeftClick = false;
                }
            }
        }

        private void RedrawModifyObject() {

        }

        /// <summary>
        /// The form is polled by timer rather than by mouse events, so Control.MousePosition is
        /// read even while the pointer is over child controls that would take the mouse events
        /// themselves.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            if (CreateNewObjectActive) {
                RedrawNewCreateObject();
            }

            // Over the top-left panel the exit label takes the place of the program name.
            Point p =PanelTopLeft.PointToClient(Control.MousePosition);
            // The bounds are strict, so the panel's own border counts as outside, and the program
            // name shows there.
            if (p.X > 0 && p.X < PanelTopLeft.Width && p.Y > 0 && p.Y < PanelTopLeft.Height) {
                pictureProgramName.Visible = false;
                labelExit.Visible = true;
            }else {
                pictureProgramName.Visible = true;
                labelExit.Visible = false;
            }
        }

        /// <summary>
        /// Leaves create mode. The CreateNewObjectActive guard turns repeat calls from Escape, a
        /// right click or a commit into no-ops. Any preview still referenced is removed and
        /// disposed; on commit the reference was cleared first, so the placed control stays. The
        /// floating newObject is then removed from rootLayoutPanel and newObjectList and disposed.
        /// </summary>
        private void ExitCreateObjectMode() {
            if (CreateNewObjectActive) {
                CreateNewObjectActive = false;
                if (null!=activeDrawPanel) {
                    if (activeDrawPanel.Controls.Count>0) {
                        activeDrawPanel.Controls.Remove(addToActiveDrawPanelControl);
                        if (null!=addToActiveDrawPanelControl)
                            addToActiveDrawPanelControl.Dispose();
                        AdjustDrawPanelObjectWidth(activeDrawPanel);
                        addToActiveDrawPanelControl=null;
                    }
                    activeDrawPanel = null;
                }
                // The newObject field itself is not cleared, so after this it still refers to the
                // disposed control.
                rootLayoutPanel.Controls.Remove(newObject);
                newObjectList.Remove(newObject);
                newObject.Dispose();
            }
        }

        /// <summary>
        /// Escape is caught at form level, so it cancels create mode whichever control has focus.
        /// The key is still passed on to the base class for normal handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (keyData == Keys.Escape) {
                ExitCreateObjectMode();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void wintext_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Sets the cursor that the next mouse down reads. A pointer within picMinWidth (5) pixels
        /// of either edge gets SizeWE for resizing; anywhere else gets SizeAll for moving. For
        /// width 100, e.X 2 or 97 means resize and e.X 50 means move. Untagged pictures and create
        /// mode are ignored.
        /// </summary>
        private void picMouseMove(object sender, MouseEventArgs e) {
            const int picMinWidth = 5;
            PictureBox pic = (PictureBox)sender;
            if (null == pic.Tag) return;
            MouseTag mt = (MouseTag)pic.Tag;
            if (CreateNewObjectActive) return;
            //鼠标检测是否左边缘右边缘
            if (e.X < picMinWidth || e.X > pic.Width - picMinWidth) {
                // While a move is under way the cursor is not switched to SizeWE, so dragging
                // across an edge keeps the move cursor.
                if (!canMoveObject) pic.Cursor = Cursors.SizeWE;//将指针从默认指针更改为大小箭头，指示窗体边框的右边缘。
            } else {
                pic.Cursor = Cursors.SizeAll;
            }
            // PicResize does nothing unless picMouseDown recorded a pressEdge, so hovering without
            // a press changes nothing.
            if (canMoveObject) {
                PicMove(e, mt, picMinWidth, pic);
            } else {
                PicResize(e, mt, picMinWidth, pic);
            }
        }

        /// <summary>
        /// Reorders the control within its line rather than positioning it freely. x1 is the
        /// horizontal drag since startP, and startP moves only after a swap, so the drag builds up
        /// until the pointer crosses a neighbour's midpoint. The code treats child index order as
        /// left-to-right order.
        /// </summary>
        private void PicMove(MouseEventArgs e, MouseTag mt, int picMinWidth, Control picLocal) {
            Panel p = (Panel)picLocal.Parent;
            Point p2 = Control.MousePosition;
            // The sign of x1 picks the scan direction. A zero delta, such as a vertical-only move,
            // does nothing.
            int x1 = p2.X - mt.startP.X;
            int index1 = p.Controls.GetChildIndex(picLocal);
            if (x1 != 0) {
                //控件左移
                if (x1 < 0 && index1 == 0) return;
                //控件右移
                if (x1 > 0 && index1 == p.Controls.Count - 1) return;
                Point p3;
                if (x1 > 0) {
                    printAgain = 0;
                    // Scans rightward for the first later child whose right half holds the
                    // pointer, with local X in [Width/2, Width). Example: a neighbour 60 wide with
                    // the pointer at its local X 35 means 35 >= 30, so the control takes that
                    // index; at 20 nothing happens.
                    for (int i = index1 + 1; i < p.Controls.Count; i++) {
                        p3 = p.Controls[i].PointToClient(p2);
                        if (p3.X >= p.Controls[i].Width / 2 && p3.X < p.Controls[i].Width) {
                            p.Controls.SetChildIndex(picLocal, i);
                            AdjustDrawPanelObjectWidth(p);
                            mt.startP = p2;
                            break;
                        }
                    }
                }else if (x1 < 0) {
                    printAgain = 0;
                    // This is the mirror of the rightward scan: it looks for the nearest earlier
                    // child whose left half, (0, Width/2], holds the pointer.
                    for (int i = index1 - 1; i >= 0; i--) {
                        p3 = p.Controls[i].PointToClient(p2);
                        if (p3.X <= p.Controls[i].Width / 2 && p3.X > 0) {
                            p.Controls.SetChildIndex(picLocal, i);
                            AdjustDrawPanelObjectWidth(p);
                            mt.startP = p2;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resizes from the edge recorded at mouse down. On the right edge the width grows by the
        /// pointer delta; on the left edge it grows by the opposite delta, because moving left
        /// widens. The width never drops below picMinWidth. Example: width 80 with the right edge
        /// dragged +12 gives 92; the left edge dragged 12 to the left also gives 92; width 8
        /// dragged -10 is clamped to 5.
        /// </summary>
        private void PicResize(MouseEventArgs e, MouseTag mt, int picMinWidth, PictureBox picLocal) {
            if (mt.pressEdge == ObjectEdges.Right) {
                Point p = Control.MousePosition;
                int x1 = p.X - mt.startP.X;
                if (mt.startP.X != p.X) {
                    mt.startP = p;
                    if (picLocal.Width + x1 >= picMinWidth)
                        picLocal.Width += x1;
                    else {
                        picLocal.Width = picMinWidth;
                    }
                    printAgain = 0;
                    AdjustDrawPanelObjectWidth((Panel)picLocal.Parent);
                    // Once the line is laid out again, the cursor and startP are moved to the
                    // picture's edge as it now sits. The next delta is then measured from where
                    // the edge really landed, even if AdjustDrawPanelObjectWidth moved the
                    // control.
                    mt.startP = picLocal.PointToScreen(new Point(picLocal.Width, e.Y));
                    Cursor.Position = mt.startP;
                }
            } else if (mt.pressEdge == ObjectEdges.Left) {
                Point p = Control.MousePosition;
                // For the left edge the subtraction is reversed, so a leftward drag gives a
                // positive x1 and widens the picture.
                int x1 = mt.startP.X - p.X;
                if (mt.startP.X != p.X) {
                    printAgain = 0;
                    mt.startP = p;
                    if (picLocal.Width + x1 >= picMinWidth)
                        picLocal.Width += x1;
                    else {
                        picLocal.Width = picMinWidth;
                    }
                    AdjustDrawPanelObjectWidth((Panel)picLocal.Parent);
                    // For the left edge the cursor is put at local X 0, the control's new left
                    // border.
                    mt.startP = picLocal.PointToScreen(new Point(0, e.Y));
                    Cursor.Position = mt.startP;
                }
            }
        }

        /// <summary>
        /// Focuses the picture first, even when it has no Tag. A left press turns the cursor chosen
        /// by picMouseMove into a resize or a move. A right press on the move area fills
        /// picContextMenuStrip with the current image path or a localized prompt and with the
        /// rotation and dithering kept in the MouseTag before the menu shows.
        /// </summary>
        private void picMouseDown(object sender, MouseEventArgs e) {
            PictureBox pic = (PictureBox)sender;
            const int picMinWidth = 5;
            pic.Focus();
            if (null == pic.Tag) return;
            MouseTag mt = (MouseTag)pic.Tag;
            if (CreateNewObjectActive) return;
            switch (e.Button) {
                case MouseButtons.Left:
                    //记录起始值
                    if (pic.Cursor == Cursors.SizeWE) {
                        // picMouseMove sets SizeWE only within 5 pixels of either edge, so any
                        // SizeWE press that is not near the left edge belongs to the right edge.
                        if (e.X < picMinWidth) mt.pressEdge = ObjectEdges.Left; else mt.pressEdge = ObjectEdges.Right;
                        mt.startP = Control.MousePosition;
                    } else {
                        if (pic.Cursor == Cursors.SizeAll) {
                            canMoveObject = true;
                            mt.startP = Control.MousePosition;
                        }
                        // pressEdge is set to None so that PicResize stays idle during a move or a
                        // plain click.
                        mt.pressEdge = ObjectEdges.None;
                    }
                    break;
                case MouseButtons.Right:
                    if (pic.Cursor == Cursors.SizeAll) {
                        // ImageLocation is null until an image file has been loaded through the
                        // path menu, so a localized prompt is shown in its place.
                        if (null == pic.ImageLocation)
                            picContextMenuStrip.Items[0].Text = LocRM.GetString("SelectImageFile");
                        else
                            picContextMenuStrip.Items[0].Text = pic.ImageLocation;
                        picContextMenuStrip.Items[0].ToolTipText = LocRM.GetString("PathOfImage");
                        int index = picContextMenuStrip.Items.IndexOf(rotateToolStripComboBox);
                        if (index != -1) {
                            // Only RotateNoneFlipNone selects entry 0; every other rotation
                            // selects entry 1.
                            if (((MouseTag)pic.Tag).rotate == RotateFlipType.RotateNoneFlipNone)
                                ((ToolStripComboBox)picContextMenuStrip.Items[index]).SelectedIndex = 0;
                            else
                                ((ToolStripComboBox)picContextMenuStrip.Items[index]).SelectedIndex = 1;
                        }
                        int dtindex = picContextMenuStrip.Items.IndexOf(ditherTypetoolStripComboBox);
                        if (dtindex != -1) {
                            // Stucki maps to entry 1, Sierra to 2, Atkinson to 3 and anything else
                            // to 0. These indices assume the combo's items are in that order.
                            switch (((MouseTag)pic.Tag).dithering) {
                                case QLabelSDK.DitherType.Stucki:
                                    ((ToolStripComboBox)picContextMenuStrip.Items[dtindex]).SelectedIndex = 1;
                                    break;
                                case QLabelSDK.DitherType.Atkinson:
                                    ((ToolStripComboBox)picContextMenuStrip.Items[dtindex]).SelectedIndex = 3;
                                    break;
                                case QLabelSDK.DitherType.Sierra:
                                    ((ToolStripComboBox)picContextMenuStrip.Items[dtindex]).SelectedIndex = 2;
                                    break;
                                default:
                                    ((ToolStripComboBox)picContextMenuStrip.Items[dtindex]).SelectedIndex = 0;
                                    break;
                            }
                        }
                        return;
                    }
                    break;
            }
        }

        /// <summary>
        /// A left release ends both a resize and a move by clearing pressEdge and the form-wide
        /// canMoveObject. Untagged pictures and create mode return early and leave both as they
        /// were.
        /// </summary>
        private void picMouseUp(object sender, MouseEventArgs e) {
            PictureBox pic = (PictureBox)sender;
            if (null == pic.Tag) return;
            MouseTag mt = (MouseTag)pic.Tag;
            if (CreateNewObjectActive) return;
            switch (e.Button) {
                case MouseButtons.Left:
                    mt.pressEdge = ObjectEdges.None;
                    canMoveObject=false;
                    break;
                case MouseButtons.Right:
                    break;
            }
        }

        /// <summary>
        /// Acts on the picture that opened the context menu, found through the owner strip's
        /// SourceControl. The dialog opens in the last picture folder.
        /// </summary>
        private void picPathToolStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            ContextMenuStrip cms = (ContextMenuStrip)tsmi.Owner;
            if (cms.SourceControl is PictureBox) {
                PictureBox pic = (PictureBox)cms.SourceControl;
                picOpenFileDialog.InitialDirectory = pictureFilePath;
                if (picOpenFileDialog.ShowDialog() == DialogResult.OK) {
                    // When the chosen file is in another folder, that folder becomes
                    // pictureFilePath. It is written to the PICTURE attribute of
                    // Application/RibbonApp and saved to appIniFilePath, so the next dialog opens
                    // there.
                    if (Path.GetDirectoryName(picOpenFileDialog.FileName) != pictureFilePath) {
                        XmlNode xmlNode = appDoc.SelectSingleNode("Application/RibbonApp");
                        pictureFilePath = Path.GetDirectoryName(picOpenFileDialog.FileName);
                        WriteNodeAttribute(xmlNode, "PICTURE", pictureFilePath);
                        appDoc.Save(appIniFilePath);
                    }
                    if (null!=pic.Image) pic.Image.Dispose();
                    if (null!=pic.ImageLocation) pic.Image.Dispose();
                    printAgain = 0;
                    pic.Load(picOpenFileDialog.FileName);
                    // The picture keeps its current height and takes the image's aspect ratio.
                    // Example: a 400x200 image in a picture 50 high gives a ratio of 4 and a width
                    // of 100, truncated to an integer.
                    float resizeRatio = (float)pic.Image.Height / pic.Height;
                    pic.Width = (int)(pic.Image.Width / resizeRatio);
                    AdjustDrawPanelObjectWidth((Panel)pic.Parent);
                }
            }
        }

        /// <summary>
        /// Removes the picture that opened the menu from its line and lays the line out again.
        /// </summary>
        private void pic_DeleteClick(object sender, EventArgs e) {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            ContextMenuStrip cms = (ContextMenuStrip)tsmi.Owner;
            if (cms.SourceControl is PictureBox) {
                printAgain = 0;
                Panel p;
                PictureBox pic = (PictureBox)cms.SourceControl;
                p = (Panel)pic.Parent;
                p.Controls.Remove(pic);
                AdjustDrawPanelObjectWidth(p);
            }
        }

        private void deleteObjectStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            ContextMenuStrip cms = (ContextMenuStrip)tsmi.Owner;
            if (cms.SourceControl is WintextTextBox) {
                printAgain = 0;
                Panel p;
                WintextTextBox pic = (WintextTextBox)cms.SourceControl;
                p = (Panel)pic.Parent;
                p.Controls.Remove(pic);
                AdjustDrawPanelObjectWidth(p);
            }
        }

        /// <summary>
        /// Moves the text object that opened the menu one place later in child order, which the
        /// layout treats as one place to the right.
        /// </summary>
        private void nextStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            ContextMenuStrip cms = (ContextMenuStrip)tsmi.Owner;
            if (cms.SourceControl is WintextTextBox) {
                printAgain = 0;
                Panel p;
                WintextTextBox pic = (WintextTextBox)cms.SourceControl;
                p = (Panel)pic.Parent;                
                p.Controls.SetChildIndex(pic, p.Controls.GetChildIndex(pic)+1);
                AdjustDrawPanelObjectWidth(p);
            }
        }

        /// <summary>
        /// Math.Max keeps the index at 0 or above, so the first object stays first.
        /// </summary>
        private void prevObjectStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            ContextMenuStrip cms = (ContextMenuStrip)tsmi.Owner;
            if (cms.SourceControl is WintextTextBox) {
                printAgain = 0;
                Panel p;
                WintextTextBox pic = (WintextTextBox)cms.SourceControl;
                p = (Panel)pic.Parent;
                p.Controls.SetChildIndex(pic,Math.Max(0, p.Controls.GetChildIndex(pic)-1)); 
                AdjustDrawPanelObjectWidth(p);
            }
        }

        /// <summary>
        /// A left press on the SizeAll cursor starts a move in the same way as for pictures,
        /// through canMoveObject and startP. A right press enables shortcuts and fills
        /// txtContextMenuStrip with the current font name and rotation.
        /// </summary>
        private void txtMouseDown(object sender, MouseEventArgs e) {
            WintextTextBox wTB = (WintextTextBox)sender;
            if (null == wTB.Tag) return;
            MouseTag mt = (MouseTag)wTB.Tag;
            if (CreateNewObjectActive) return;
            switch (e.Button) {
                case MouseButtons.Left:
                    if (wTB.Cursor == Cursors.SizeAll) {
                        canMoveObject = true;
                        mt.startP = Control.MousePosition;
                    }
                    break;
                case MouseButtons.Right:
                    if (CreateNewObjectActive) return;
                    wTB.ShortcutsEnabled = true;
                    int index = txtContextMenuStrip.Items.IndexOf(fontStripMenuItem);
                    txtContextMenuStrip.Items[index].Text = wTB.Font.Name;
                    int rindex = txtContextMenuStrip.Items.IndexOf(rotateToolStripComboBox2);
                    if (rindex != -1) {
                        if (((MouseTag)wTB.Tag).rotate == RotateFlipType.RotateNoneFlipNone)
                            ((ToolStripComboBox)txtContextMenuStrip.Items[rindex]).SelectedIndex = 0;
                        else
                            ((ToolStripComboBox)txtContextMenuStrip.Items[rindex]).SelectedIndex = 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Searches for the em size whose rendered height reaches planHeight, searching [0,
        /// 3×planHeight] and starting at planHeight. A probe that is too tall lowers begin and one
        /// that is too short raises end; an exact fit sets both bounds, which ends the loop. count
        /// resets whenever a bound changes, so two probes in a row that leave the bounds unchanged
        /// end the search. Example: if size 30 measures 46 against planHeight 30, begin becomes 30
        /// and the next probe is 15.
        /// </summary>
        private float GetFontEmSize(Font ft, float planHeight, RotateFlipType rotation) {
            float begin = planHeight * 3;
            float end = 0;
            float middle = planHeight;
            int count = 0;
            while (begin > end) {
                FontFamily family = new FontFamily(ft.Name);
                Font f = new Font(family, middle, ft.Style);
                // The Graphics comes from button1, so the measurement uses the screen's
                // resolution.
                Graphics g = button1.CreateGraphics();
                SizeF size = g.MeasureString("ῧÂŲjῼ",f); 
                g.Dispose();
                float ab =f.GetHeight();
                // The larger of the font's line height and the measured sample height is used, so
                // the chosen size fits both.
                ab = ab > size.Height ? ab : size.Height;
                count++;
                if (ab >= planHeight) {
                    if (begin != middle) count = 0;
                    begin = middle;
                }
                if (ab <= planHeight) {
                    if (end != middle) count = 0;
                    end = middle; 
                }
                // Each probe's font and family are disposed, the last one too. The returned middle
                // is the last size probed, not a midpoint that was newly computed.
                f.Dispose();
                family.Dispose();
                // begin < end can only follow a probe that moved a bound past the other one. This,
                // or a stalled count, stops the search before a new middle is computed.
                if (begin < end||count>1) {
                    break;
                }
                middle = (begin + end) / 2;
            }
            return middle;
        }

        /// <summary>
        /// The dialog previews the text's current family and style at size 14. Only the chosen
        /// family and style are kept; the size is recomputed by GetFontEmSize so the text fills
        /// MULTI_LINE_HIGH.
        /// </summary>
        private void fontStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            ContextMenuStrip cms = (ContextMenuStrip)tsmi.Owner;
            if (cms.SourceControl is WintextTextBox) {//字体创建处
                WintextTextBox wTB = (WintextTextBox)cms.SourceControl;
                CustomFontDialog.FontDialogNoSize fDlg = new CustomFontDialog.FontDialogNoSize();
                fDlg.StartPosition = FormStartPosition.CenterParent;
                Font previewFont = new Font(wTB.Font.Name, 14, wTB.Font.Style);
                fDlg.Font = previewFont;
                if (fDlg.ShowDialog() == DialogResult.OK) {
                    printAgain = 0;
                    float emSize = GetFontEmSize(fDlg.Font, MULTI_LINE_HIGH, ((MouseTag)wTB.Tag).rotate);
                    wTB.Font = new Font(new FontFamily(fDlg.Font.Name), emSize, fDlg.Font.Style);
                    // The fitted font is also stored in createTextInitFont.
                    createTextInitFont = wTB.Font;
                }
                fDlg.Dispose();
                previewFont.Dispose();
            }
        }

        private static string FindXPath(XmlNode node) {
            StringBuilder builder = new StringBuilder();
            while (node != null) {
                builder.Insert(0, "/@" + node.Name);
                node = node.ParentNode;
            }
            throw new ArgumentException("Node was not in a document");
        }

        /// <summary>
        /// Returns the X position in printer dots of label column item. This is the template X
        /// offset plus item times (media width + horizontal space), scaled by a factor for
        /// printDPI: 23.6 for 600, 11.8 for 300 and 8 otherwise. Example: width 50, space 2, offset
        /// 1, default DPI, item 2 gives 8 + 416×2 = 840.
        /// </summary>
        private int GetGolabelLayoutX(int item) {
            float labelWidth = PrintFm.printMediaWidth+PrintFm.printHSpace;
            float nValue;
            switch (PrintFm.printDPI) {
                case 600:
                    labelWidth = labelWidth * 23.6f;
                    nValue = PrintFm.printTemplateXOffset * 23.6f;
                    break;
                case 300:
                    labelWidth = labelWidth * 11.8f;
                    nValue = PrintFm.printTemplateXOffset * 11.8f;
                    break;
                default:
                    labelWidth = labelWidth * 8;
                    nValue = PrintFm.printTemplateXOffset * 8;
                    break;
            }
            nValue += labelWidth * item;
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even value.
            return Convert.ToInt32(nValue);
        }

        /// <summary>
        /// Works in two passes over the lines, or over the line at alonePrintIndex when it is not
        /// -1. The first pass stores each draw panel's print length in dots in its Tag and keeps
        /// the largest. The second pass replaces each Tag with the padding share per text object
        /// that would bring the panel up to that largest length. The largest length is returned.
        /// </summary>
        private float GetTemplatePrintMaxLength() {
            float singleLength = 0;
            float maxLength = 0;
            int nCounter = 0;
            for (; nCounter < multiLineList.Count; nCounter++) {
                Panel singleLine;
                if (alonePrintIndex == -1) {
                    singleLine = multiLineList[nCounter];
                } else {
                    singleLine = multiLineList[alonePrintIndex];
                }
                foreach (Control pane in singleLine.Controls) {
                    // Only children whose Name contains "drawPanel" are measured; other children
                    // of the line are skipped.
                    if (pane.Name.Contains("drawPanel")) {
                        switch (PrintFm.printDPI) {
                            case 600:
                                // Each draw panel's length starts from the template Y offset times
                                // 24, 12 or 8 for the printer DPI, before its objects are added.
                                singleLength = PrintFm.printTemplateYOffset * 24;
                                break;
                            case 300:
                                singleLength = PrintFm.printTemplateYOffset * 12;
                                break;
                            default:
                                singleLength = PrintFm.printTemplateYOffset * 8;
                                break;
                        }
                        Panel drawPanel = (Panel)pane;
                        for (int m = 0; m < drawPanel.Controls.Count; m++) {
                            Control control = drawPanel.Controls[m];
                            if (control is WintextTextBox) {
                                WintextTextBox tb = (WintextTextBox)control;
                                // A temporary copy of the text is built with the same text and
                                // tag, no rotation, and a font fitted to the printable height. It
                                // is added to the line only so that SelfDrawText can measure it,
                                // and it is removed and disposed afterwards.
                                WintextTextBox newGenTB2 = new WintextTextBox(tb.Text);
                                newGenTB2.Multiline = true;
                                newGenTB2.Width = 1;
                                newGenTB2.AutoSize = false;
                                newGenTB2.Visible = true;
                                newGenTB2.rotation = 0;
                                newGenTB2.Tag = tb.Tag;
                                Graphics g = button1.CreateGraphics();
                                float realWinformHeight;
                                switch (PrintFm.printDPI) {
                                    case 600:
                                        // The printable height is the media width minus printEdge
                                        // on both sides, turned into printer dots by the DPI
                                        // factor and then into screen pixels by dividing by the
                                        // printer DPI and multiplying by the screen DpiY. Example:
                                        // media 50, edge 2, default DPI at 96 screen DPI gives
                                        // 46×8 = 368 dots, or about 174 px.
                                        realWinformHeight = (PrintFm.printMediaWidth - printEdge * 2) * 23.6f / 600 * g.DpiY;
                                        break;
                                    case 300:
                                        realWinformHeight = (PrintFm.printMediaWidth - printEdge * 2) * 11.8f / 300 * g.DpiY;
                                        break;
                                    default:
                                        realWinformHeight = (PrintFm.printMediaWidth - printEdge * 2) * 8 / 203 * g.DpiY;
                                        break;
                                }
                                newGenTB2.Font = new Font(new FontFamily(tb.Font.Name), GetFontEmSize(tb.Font, realWinformHeight, ((MouseTag)tb.Tag).rotate), tb.Font.Style);
                                singleLine.Controls.Add(newGenTB2);
                                newGenTB2.SelfDrawText();
                                switch (PrintFm.printDPI) {
                                    case 600:
                                        // The measured sizes are scaled from screen pixels back to
                                        // printer dots by the printer DPI over the truncated
                                        // screen DPI. Example: 174 px at 96 DPI with the default
                                        // 203 gives about 368 dots.
                                        newGenTB2.printWidth = newGenTB2.printWidth * 600 / (int)g.DpiY;
                                        newGenTB2.printHeight = newGenTB2.printHeight * 600 / (int)g.DpiY;
                                        newGenTB2.printGDI_Width = newGenTB2.printGDI_Width * 600 / (int)g.DpiY;
                                        newGenTB2.printGDI_Height = newGenTB2.printGDI_Height * 600 / (int)g.DpiY;
                                        break;
                                    case 300:
                                        newGenTB2.printWidth = newGenTB2.printWidth * 300 / (int)g.DpiY;
                                        newGenTB2.printHeight = newGenTB2.printHeight * 300 / (int)g.DpiY;
                                        newGenTB2.printGDI_Width = newGenTB2.printGDI_Width * 300 / (int)g.DpiY;
                                        newGenTB2.printGDI_Height = newGenTB2.printGDI_Height * 300 / (int)g.DpiY;
                                        break;
                                    default:
                                        newGenTB2.printWidth = newGenTB2.printWidth * 203 / (int)g.DpiY;
                                        newGenTB2.printHeight = newGenTB2.printHeight * 203 / (int)g.DpiY;
                                        newGenTB2.printGDI_Width = newGenTB2.printGDI_Width * 203 / (int)g.DpiY;
                                        newGenTB2.printGDI_Height = newGenTB2.printGDI_Height * 203 / (int)g.DpiY;
                                        break;
                                }
                                newGenTB2.Visible = false;
                                singleLine.Controls.Remove(newGenTB2);
                                if (((MouseTag)tb.Tag).rotate == RotateFlipType.RotateNoneFlipNone) {
                                    singleLength += newGenTB2.printGDI_Width;
                                } else {
                                    singleLength += newGenTB2.printGDI_Width;
                                }
                                g.Dispose();
                                newGenTB2.Font.Dispose();
                                newGenTB2.Dispose();
                            } else {
                                if (control is PictureBox) {
                                    PictureBox pb = (PictureBox)control;
                                    // A picture's printed width keeps its on-screen aspect ratio
                                    // at the printable height in dots. Example: a 120x60 picture
                                    // at the default DPI with media 50 and edge 2 is 368 dots
                                    // high, so it adds 736.
                                    float zoomRatio = (float)pb.Width / pb.Height;
                                    int pbHeight;
                                    switch (PrintFm.printDPI) {
                                        case 600:
                                            pbHeight = (int)((PrintFm.printMediaWidth - printEdge * 2) * 23.6f);
                                            break;
                                        case 300:
                                            pbHeight = (int)((PrintFm.printMediaWidth - printEdge * 2) * 11.8f);
                                            break;
                                        default:
                                            pbHeight = (int)((PrintFm.printMediaWidth - printEdge * 2) * 8);
                                            break;
                                    }
                                    int pbWidth = (int)(pbHeight* zoomRatio);
                                    singleLength += pbWidth;
                                }
                            }
                        }

                        // The length is boxed into the panel's Tag as a float, and the second pass
                        // unboxes it as a float.
                        drawPanel.Tag = singleLength;
                    }
                }
                if (maxLength < singleLength)
                    maxLength = singleLength;
            }

            int nCounter2 = 0;
            for (; nCounter2 < multiLineList.Count; nCounter2++) {
                Panel singleLine;
                if (alonePrintIndex == -1) {
                    singleLine = multiLineList[nCounter2];
                } else {
                    singleLine = multiLineList[alonePrintIndex];
                }
                foreach (Control pane in singleLine.Controls) {
                    if (pane.Name.Contains("drawPanel")) {
                        int textCount = 0;
                        float realLength;
                        Panel pn = (Panel)pane;
                        for (int j = 0; j < pn.Controls.Count; j++) {
                            Control control = pn.Controls[j];
                            if (control is WintextTextBox) {
                                textCount++;
                            }
                        }
                        // The float stored by the first pass is turned into a share: the gap to
                        // the longest line split evenly over this panel's text objects. Example:
                        // max 900, own 600 and 3 texts give 100 each. A panel with no text gets
                        // 0f.
                        realLength = (float)pn.Tag;
                        if (textCount != 0)
                            pn.Tag = (maxLength - realLength) / textCount;
                        else pn.Tag = 0f;
                    }
                }
                // A single line gets its share once; a second pass would read that share as its
                // length.
                if (alonePrintIndex != -1)
                    break;
            }
            return maxLength;
        }

    }
}
