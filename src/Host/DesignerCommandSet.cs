/*
 * Registers replacement handlers for the standard designer commands on a host surface and carries
 * them out on the surface's selection. Commands that change the form start from SelectedControls,
 * which drops the form and any control whose ancestor is also selected. They run their edits
 * inside InTransaction, so each command commits or cancels as one step and then calls the
 * surface's CaptureState. Copy and paste go through the loader's XML serializer. The copied text
 * is kept both on the system clipboard and in a static field that every surface of the process
 * shares. The tab order editor keeps its state in the badge list and a running counter, and undo,
 * redo and Dispose take it down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Loader;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host
{
    /// <summary>
    /// The designer commands of a surface, reached through its IMenuCommandService by their
    /// StandardCommands ids: undo and redo, cut, copy, paste, delete and select all, alignment,
    /// sizing, spacing, order and the tab order editor. They replace those the runtime's
    /// designers add, which work on every component of the surface, the field mapping providers
    /// included.
    /// </summary>
    internal class DesignerCommandSet : IDisposable
    {
        /// <summary>
        /// Custom data format name under which copied XML is put on the system clipboard; paste
        /// looks for the same name.
        /// </summary>
        private const string CLIPBOARD_FORMAT = "Velneto.DataWindowControls";
        private const int SPACING_STEP = 8;
        /// <summary>
        /// Last copied XML, static so a copy on one surface can be pasted on another; paste falls
        /// back to it when the system clipboard cannot be read or holds nothing in the custom
        /// format.
        /// </summary>
        private static string msClipboard;

        private readonly HostSurface mSurface;
        private readonly IDesignerHost mHost;
        private readonly IMenuCommandService mCommands;
        /// <summary>
        /// Badges currently on the form; a non-empty list is what makes TabOrderMode true.
        /// </summary>
        private readonly List<Label> mTabBadges = new List<Label>();
        /// <summary>
        /// Tab index the next clicked badge assigns; reset to 0 each time the editor opens.
        /// </summary>
        private int mIntNextTabIndex;

        /// <summary>Adds the commands to the surface's menu command service.</summary>
        public DesignerCommandSet(HostSurface surface)
        {
            mSurface = surface;
            mHost = surface.GetHost();
            mCommands = (IMenuCommandService)surface.GetService(typeof(IMenuCommandService));
            // Undo and redo close the tab order editor first, since its badges refer to controls
            // through Tag and are not part of the saved form.
            Replace(StandardCommands.Undo, delegate { HideTabOrder(); mSurface.Undo(); });
            Replace(StandardCommands.Redo, delegate { HideTabOrder(); mSurface.Redo(); });
            Replace(StandardCommands.Copy, delegate { Copy(); });
            // Cut is a copy followed by a delete, so it records one transaction, Delete; copying
            // changes nothing and needs none.
            Replace(StandardCommands.Cut, delegate { Copy(); Delete(); });
            Replace(StandardCommands.Paste, delegate { Paste(); });
            Replace(StandardCommands.Delete, delegate { Delete(); });
            Replace(StandardCommands.SelectAll, delegate { SelectAll(); });
            // Each callback maps a control and the reference control's bounds to a new location,
            // changing only one axis.
            Replace(StandardCommands.AlignLeft, delegate { Align(delegate(Control c, Rectangle r) { return new Point(r.Left, c.Top); }); });
            Replace(StandardCommands.AlignRight, delegate { Align(delegate(Control c, Rectangle r) { return new Point(r.Right - c.Width, c.Top); }); });
            // Example: a control 40 wide against a reference at Left 10, Width 100 goes to x = 10
            // + (100 - 40) / 2 = 40.
            Replace(StandardCommands.AlignHorizontalCenters, delegate { Align(delegate(Control c, Rectangle r) { return new Point(r.Left + (r.Width - c.Width) / 2, c.Top); }); });
            Replace(StandardCommands.AlignTop, delegate { Align(delegate(Control c, Rectangle r) { return new Point(c.Left, r.Top); }); });
            Replace(StandardCommands.AlignBottom, delegate { Align(delegate(Control c, Rectangle r) { return new Point(c.Left, r.Bottom - c.Height); }); });
            Replace(StandardCommands.AlignVerticalCenters, delegate { Align(delegate(Control c, Rectangle r) { return new Point(c.Left, r.Top + (r.Height - c.Height) / 2); }); });
            Replace(StandardCommands.SizeToControlWidth, delegate { SizeTo(true, false); });
            Replace(StandardCommands.SizeToControlHeight, delegate { SizeTo(false, true); });
            Replace(StandardCommands.SizeToControl, delegate { SizeTo(true, true); });
            Replace(StandardCommands.HorizSpaceMakeEqual, delegate { Space(true, 0); });
            // Increase and decrease move controls by multiples of SPACING_STEP; make equal passes
            // a step of 0.
            Replace(StandardCommands.HorizSpaceIncrease, delegate { Space(true, SPACING_STEP); });
            Replace(StandardCommands.HorizSpaceDecrease, delegate { Space(true, -SPACING_STEP); });
            Replace(StandardCommands.VertSpaceMakeEqual, delegate { Space(false, 0); });
            Replace(StandardCommands.VertSpaceIncrease, delegate { Space(false, SPACING_STEP); });
            Replace(StandardCommands.VertSpaceDecrease, delegate { Space(false, -SPACING_STEP); });
            Replace(StandardCommands.BringToFront, delegate { Order(true); });
            Replace(StandardCommands.SendToBack, delegate { Order(false); });
            // The same command opens or closes the tab order editor depending on TabOrderMode.
            Replace(StandardCommands.TabOrder, delegate { if (TabOrderMode) HideTabOrder(); else ShowTabOrder(); });
        }

        /// <summary>Whether the tab order editor is shown.</summary>
        public bool TabOrderMode
        {
            // True only while badges exist; opening the editor on a form with no sited controls
            // adds none, so the mode stays off.
            get { return mTabBadges.Count > 0; }
        }

        /// <summary>
        /// MenuCommandService rejects a second command with an id it already holds, so any existing
        /// handler for the id is removed before the new one is added.
        /// </summary>
        private void Replace(CommandID id, EventHandler handler)
        {
            MenuCommand loExisting = mCommands.FindCommand(id);
            if (loExisting != null)
                mCommands.RemoveCommand(loExisting);
            mCommands.AddCommand(new MenuCommand(handler, id));
        }

        private Control Root
        {
            get { return (Control)mHost.RootComponent; }
        }

        /// <summary>The selected controls, the form itself and children of other selected controls left out.</summary>
        private List<Control> SelectedControls()
        {
            List<Control> lrgSelected = new List<Control>();
            ICollection loSelection = mSurface.SelectionService.GetSelectedComponents();
            foreach (object loComponent in loSelection)
            {
                Control loControl = loComponent as Control;
                // Non-control components, the root form and controls without a parent are never
                // returned.
                if (loControl == null || loControl == Root || loControl.Parent == null)
                    continue;
                bool lblnNested = false;
                // A control is dropped if any ancestor, not only its direct parent, is selected,
                // so commands act once on a container and its children follow it.
                for (Control loParent = loControl.Parent; loParent != null; loParent = loParent.Parent)
                    lblnNested |= ((IList)loSelection).Contains(loParent);
                if (!lblnNested)
                    lrgSelected.Add(loControl);
            }
            return lrgSelected;
        }

        /// <summary>The control the others are lined up with: the primary selection.</summary>
        private Control Reference(List<Control> controls)
        {
            // Falls back to the first filtered control when the primary selection is not a control
            // or was filtered out (the form, a nested child); callers return early on an empty
            // list, so controls[0] exists.
            Control loPrimary = mSurface.SelectionService.PrimarySelection as Control;
            return controls.Contains(loPrimary) ? loPrimary : controls[0];
        }

        private void SetProperty(Control control, string name, object value)
        {
            // Setting through the property descriptor lets the designer's change notifications
            // fire; values already equal are skipped so no empty change is recorded.
            PropertyDescriptor loProperty = TypeDescriptor.GetProperties(control)[name];
            if (!Equals(loProperty.GetValue(control), value))
                loProperty.SetValue(control, value);
        }

        private void InTransaction(string description, MethodInvoker action)
        {
            // Every change made in action joins this one transaction, so it undoes as one step.
            DesignerTransaction loTransaction = mHost.CreateTransaction(description);
            try
            {
                action();
                loTransaction.Commit();
            }
            catch
            {
                // On failure the transaction is cancelled and the exception passes on;
                // CaptureState below is then never reached, so it only follows committed changes.
                loTransaction.Cancel();
                throw;
            }
            mSurface.CaptureState();
        }

        #region Layout

        private void Align(Func<Control, Rectangle, Point> place)
        {
            List<Control> lrgControls = SelectedControls();
            // Aligning needs a reference and at least one other control.
            if (lrgControls.Count < 2)
                return;
            // The reference bounds are read once before any move; the reference is itself in the
            // list and is placed where it already is.
            Rectangle loReference = Reference(lrgControls).Bounds;
            InTransaction("Align", delegate
            {
                foreach (Control loControl in lrgControls)
                    SetProperty(loControl, "Location", place(loControl, loReference));
            });
        }

        private void SizeTo(bool width, bool height)
        {
            List<Control> lrgControls = SelectedControls();
            if (lrgControls.Count < 2)
                return;
            // The reference size is read before the loop; width and height choose which dimension
            // is copied, and the other stays the control's own.
            Size loReference = Reference(lrgControls).Size;
            InTransaction("Make Same Size", delegate
            {
                foreach (Control loControl in lrgControls)
                    SetProperty(loControl, "Size", new Size(width ? loReference.Width : loControl.Width, height ? loReference.Height : loControl.Height));
            });
        }

        /// <summary>
        /// Equal gaps between the controls, first and last kept (step 0), or the gaps widened or
        /// narrowed by step, the first control kept.
        /// </summary>
        private void Space(bool horizontal, int step)
        {
            List<Control> lrgControls = SelectedControls();
            // Making gaps equal needs three controls, since two have only one gap; widening or
            // narrowing needs two.
            if (lrgControls.Count < 2 || (step == 0 && lrgControls.Count < 3))
                return;
            // Sorted along the axis, so the first is the leftmost or topmost and the last starts
            // furthest along.
            lrgControls.Sort(delegate(Control a, Control b) { return horizontal ? a.Left.CompareTo(b.Left) : a.Top.CompareTo(b.Top); });
            int liSpan = 0;
            foreach (Control loControl in lrgControls)
                liSpan += horizontal ? loControl.Width : loControl.Height;
            Control loFirst = lrgControls[0];
            Control loLast = lrgControls[lrgControls.Count - 1];
            // liFree is the room for gaps between the first control's start and the last control's
            // far edge. Example: Lefts 0, 30, 100 with widths 10, 20, 10 give span 40 and free 110
            // - 0 - 40 = 70.
            int liFree = horizontal ? loLast.Right - loFirst.Left - liSpan : loLast.Bottom - loFirst.Top - liSpan;
            InTransaction("Spacing", delegate
            {
                int liPosition = horizontal ? loFirst.Left : loFirst.Top;
                for (int i = 0; i < lrgControls.Count; i++)
                {
                    Control loControl = lrgControls[i];
                    // With step 0 the running position is used; otherwise each control moves by i
                    // * step from where it is, so every gap changes by step and the first control
                    // stays put.
                    int liNew = step == 0 ? liPosition : (horizontal ? loControl.Left : loControl.Top) + i * step;
                    SetProperty(loControl, "Location", horizontal ? new Point(liNew, loControl.Top) : new Point(loControl.Left, liNew));
                    // Gap i is free*(i+1)/(n-1) - free*i/(n-1), so integer division spreads the
                    // remainder and the gaps add up to exactly free. In the example (n = 3) the
                    // gaps are 35 and 35 and the controls go to 0, 45 and 100; with free 71 the
                    // gaps would be 35 and 36.
                    if (step == 0 && i < lrgControls.Count - 1)
                        liPosition += (horizontal ? loControl.Width : loControl.Height) + (liFree * (i + 1) / (lrgControls.Count - 1) - liFree * i / (lrgControls.Count - 1));
                }
            });
        }

        private void Order(bool front)
        {
            List<Control> lrgControls = SelectedControls();
            if (lrgControls.Count == 0)
                return;
            // Z-order changes do not go through a property, so the parent's Controls member is
            // reported as changing and changed by hand, letting the designer record them.
            IComponentChangeService loChanges = (IComponentChangeService)mSurface.GetService(typeof(IComponentChangeService));
            InTransaction(front ? "Bring To Front" : "Send To Back", delegate
            {
                // Each control is moved separately, so with several selected the last one
                // processed ends up frontmost or backmost.
                foreach (Control loControl in lrgControls)
                {
                    Control loParent = loControl.Parent;
                    MemberDescriptor loMember = TypeDescriptor.GetProperties(loParent)["Controls"];
                    loChanges.OnComponentChanging(loParent, loMember);
                    if (front)
                        loControl.BringToFront();
                    else
                        loControl.SendToBack();
                    loChanges.OnComponentChanged(loParent, loMember, null, null);
                }
            });
        }

        #endregion

        #region Clipboard and selection

        private void Copy()
        {
            List<Control> lrgControls = SelectedControls();
            if (lrgControls.Count == 0)
                return;
            // The in-process copy is set first, so it is kept even when the system clipboard call
            // throws.
            msClipboard = mSurface.Loader.SerializeControls(lrgControls);
            try
            {
                // Any clipboard failure is swallowed; paste can still use msClipboard.
                Clipboard.SetData(CLIPBOARD_FORMAT, msClipboard);
            }
            catch (Exception)
            {
            }
        }

        private void Paste()
        {
            // Starts from the in-process copy and switches to system clipboard data in the custom
            // format when it can be read; any failure there leaves the in-process copy.
            string lstrXml = msClipboard;
            try
            {
                if (Clipboard.ContainsData(CLIPBOARD_FORMAT))
                    lstrXml = (string)Clipboard.GetData(CLIPBOARD_FORMAT);
            }
            catch (Exception)
            {
            }
            // Nothing is pasted when neither source has text.
            if (string.IsNullOrEmpty(lstrXml))
                return;
            Control loTarget = mSurface.SelectionService.PrimarySelection as Control;
            // Walks up from the primary selection to the nearest control whose designer is a
            // ParentControlDesigner, stopping at the form, so pasting with a plain control
            // selected drops into that control's container.
            while (loTarget != null && loTarget != Root && !(mHost.GetDesigner(loTarget) is System.Windows.Forms.Design.ParentControlDesigner))
                loTarget = loTarget.Parent;
            // A selection that is not a control, or no selection, pastes onto the form.
            if (loTarget == null)
                loTarget = Root;
            // Assigned inside the transaction and read after it commits.
            List<Control> lrgPasted = null;
            InTransaction("Paste", delegate
            {
                lrgPasted = mSurface.Loader.DeserializeControls(lstrXml, loTarget);
                // Pasted controls are shifted by SPACING_STEP on both axes, so a paste into the
                // same container does not cover the copied controls exactly.
                foreach (Control loControl in lrgPasted)
                    SetProperty(loControl, "Location", new Point(loControl.Left + SPACING_STEP, loControl.Top + SPACING_STEP));
            });
            // The pasted controls become the selection, so a following move or delete acts on
            // them.
            mSurface.SetSelectedComponents(lrgPasted);
        }

        private void Delete()
        {
            List<Control> lrgControls = SelectedControls();
            if (lrgControls.Count == 0)
                return;
            InTransaction("Delete", delegate
            {
                foreach (Control loControl in lrgControls)
                    mHost.DestroyComponent(loControl);
            });
            // The form is selected afterwards, since the destroyed components can no longer be.
            mSurface.SetSelectedComponents(new object[] { Root });
        }

        private void SelectAll()
        {
            List<object> lrgChildren = new List<object>();
            // Only direct, sited children of the form are selected, so the unsited tab order
            // badges never are.
            foreach (Control loControl in Root.Controls)
            {
                if (loControl.Site != null)
                    lrgChildren.Add(loControl);
            }
            mSurface.SetSelectedComponents(lrgChildren);
        }

        #endregion

        #region Tab order

        /// <summary>
        /// Shows each control's tab index on a badge; clicking the badges in turn numbers the
        /// controls 0, 1, 2 ...
        /// </summary>
        private void ShowTabOrder()
        {
            // Numbering restarts at 0 each time the editor opens.
            mIntNextTabIndex = 0;
            List<Control> lrgControls = new List<Control>();
            // CollectSited returns sited controls at every depth, parents before children; badges
            // are added after collecting, so none of them is in the list.
            BasicHostLoader.CollectSited(Root, lrgControls);
            foreach (Control loControl in lrgControls)
            {
                Label loBadge = new Label();
                loBadge.AutoSize = true;
                loBadge.BackColor = Color.Navy;
                loBadge.ForeColor = Color.White;
                loBadge.Cursor = Cursors.Hand;
                // A badge first shows the current TabIndex; Tag links it back to its control for
                // Badge_Click.
                loBadge.Text = loControl.TabIndex.ToString();
                loBadge.Tag = loControl;
                Point loLocation = Point.Empty;
                // Badges sit on the form, not in the control's parent, so the location adds up the
                // control's and its ancestors' Location values below the form: a control at (5, 5)
                // inside a panel at (20, 40) gets its badge at (25, 45).
                for (Control loOwner = loControl; loOwner != null && loOwner != Root; loOwner = loOwner.Parent)
                    loLocation.Offset(loOwner.Location);
                loBadge.Location = loLocation;
                loBadge.Click += new EventHandler(Badge_Click);
                mTabBadges.Add(loBadge);
                // Badges are added unsited, so the loader's writer, CollectSited and SelectAll all
                // skip them.
                Root.Controls.Add(loBadge);
                // Kept above all form controls so every badge can be clicked.
                loBadge.BringToFront();
            }
        }

        private void Badge_Click(object sender, EventArgs e)
        {
            Label loBadge = (Label)sender;
            Control loControl = (Control)loBadge.Tag;
            // The counter is taken and advanced before the change; clicking a badge again gives it
            // the next number, not its old one.
            int liIndex = mIntNextTabIndex++;
            // Each click is its own transaction, so each renumbering undoes separately, though
            // undo also closes the editor.
            InTransaction("Tab Order", delegate { SetProperty(loControl, "TabIndex", liIndex); });
            loBadge.Text = liIndex.ToString();
            // Green marks the badges already numbered since the editor opened.
            loBadge.BackColor = Color.DarkGreen;
        }

        private void HideTabOrder()
        {
            foreach (Label loBadge in mTabBadges)
            {
                // Each badge is detached before being disposed, and the list is cleared afterwards
                // so TabOrderMode turns false.
                if (loBadge.Parent != null)
                    loBadge.Parent.Controls.Remove(loBadge);
                loBadge.Dispose();
            }
            mTabBadges.Clear();
        }

        #endregion

        /// <summary>Removes the tab order badges.</summary>
        public void Dispose()
        {
            HideTabOrder();
        }
    }
}
