namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win.UltraWinTabControl;

    public partial class MainShell
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            msLastCreated = this;
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem1 = new ToolStripMenuItem();
            this.saveAllToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.closeToolStripMenuItem1 = new ToolStripMenuItem();
            this.closeAllToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.importFRMToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.logoutToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.undoToolStripMenuItem = new ToolStripMenuItem();
            this.redoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.cutToolStripMenuItem = new ToolStripMenuItem();
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.pasteToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.selectAllToolStripMenuItem = new ToolStripMenuItem();
            this.tabEditorToolStripMenuItem = new ToolStripMenuItem();
            this.alignToolStripMenuItem = new ToolStripMenuItem();
            this.leftsToolStripMenuItem = new ToolStripMenuItem();
            this.rightsToolStripMenuItem = new ToolStripMenuItem();
            this.topsToolStripMenuItem = new ToolStripMenuItem();
            this.bottomsToolStripMenuItem = new ToolStripMenuItem();
            this.makeSameSizeToolStripMenuItem = new ToolStripMenuItem();
            this.widthToolStripMenuItem = new ToolStripMenuItem();
            this.heightToolStripMenuItem = new ToolStripMenuItem();
            this.bothToolStripMenuItem = new ToolStripMenuItem();
            this.horizontalSpacingToolStripMenuItem = new ToolStripMenuItem();
            this.makeEqualToolStripMenuItem = new ToolStripMenuItem();
            this.increaseToolStripMenuItem = new ToolStripMenuItem();
            this.decreaseToolStripMenuItem = new ToolStripMenuItem();
            this.verticalSpacingToolStripMenuItem = new ToolStripMenuItem();
            this.makeEqualToolStripMenuItem1 = new ToolStripMenuItem();
            this.increaseToolStripMenuItem1 = new ToolStripMenuItem();
            this.decreaseToolStripMenuItem1 = new ToolStripMenuItem();
            this.orderToolStripMenuItem = new ToolStripMenuItem();
            this.bringToFrontToolStripMenuItem = new ToolStripMenuItem();
            this.sendToBackToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator16 = new ToolStripSeparator();
            this.makeDynamicMenuItem = new ToolStripMenuItem();
            this.dataWindowsToolStripMenuItem = new ToolStripMenuItem();
            this.buildToolStripMenuItem = new ToolStripMenuItem();
            this.cleanToolStripMenuItem = new ToolStripMenuItem();
            this.testInRISToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.syncToolStripMenuItem = new ToolStripMenuItem();
            this.submitChangesToolStripMenuItem = new ToolStripMenuItem();
            this.revertChangesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.viewMappingToolStripMenuItem = new ToolStripMenuItem();
            this.dwSearchToolMenuItem = new ToolStripMenuItem();
            this.resaveAllDWFilesToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem1 = new ToolStripMenuItem();
            this.showNavigationMenuToolStripMenuItem = new ToolStripMenuItem();
            this.autoExpandToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.unitTestToolStripMenuItem = new ToolStripMenuItem();
            this.closeToolStripMenuItem2 = new ToolStripMenuItem();
            this.tabContextMenuStrip = new ContextMenuStrip(this.components);
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.saveAllToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator20 = new ToolStripSeparator();
            this.unDockToolStripMenuItem = new ToolStripMenuItem();
            this.dockToolStripMenuItem = new ToolStripMenuItem();
            this.ctxMenuDesignerSurface = new ContextMenuStrip(this.components);
            this.cutToolStripMenuItem1 = new ToolStripMenuItem();
            this.copyToolStripMenuItem1 = new ToolStripMenuItem();
            this.pasteToolStripMenuItem1 = new ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.tsmiContextBringToFront = new ToolStripMenuItem();
            this.tsmiContextSendToBack = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.makeDynamicEnabledToolStripMenuItem = new ToolStripMenuItem();
            this.resetTabOrdersToolStripMenuItem = new ToolStripMenuItem();
            this.copyMappingToolStripMenuItem = new ToolStripMenuItem();
            this.pasteMappingToolStripMenuItem = new ToolStripMenuItem();
            this.compairPropertiesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.saveToolStripMenuItem2 = new ToolStripMenuItem();
            this.closeToolStripMenuItem3 = new ToolStripMenuItem();
            this.contextMenuShowRawProps = new ContextMenuStrip(this.components);
            this.showAllPropertiesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripDesignerTools = new ToolStrip();
            this.tsbAlignLefts = new ToolStripButton();
            this.tsbAlignRights = new ToolStripButton();
            this.tsbAlignTops = new ToolStripButton();
            this.tsbAlignBottoms = new ToolStripButton();
            this.toolStripSeparator17 = new ToolStripSeparator();
            this.tsbMakeSameWidth = new ToolStripButton();
            this.tsbMakeSameHeight = new ToolStripButton();
            this.tsbMakeSameSize = new ToolStripButton();
            this.toolStripSeparator18 = new ToolStripSeparator();
            this.tsbHorizontalSpacingEqual = new ToolStripButton();
            this.tsbHorizontalSpacingIncrease = new ToolStripButton();
            this.tsbHorizontalSpacingDecrease = new ToolStripButton();
            this.tsbVerticalSpacingEqual = new ToolStripButton();
            this.tsbVerticalSpacingIncrease = new ToolStripButton();
            this.tsbVerticalSpacingDecrease = new ToolStripButton();
            this.toolStripSeparator19 = new ToolStripSeparator();
            this.tsbBringToFront = new ToolStripButton();
            this.tsbSendToBack = new ToolStripButton();
            this.StatusBar = new StatusBar();
            this.toolTip1 = new ToolTip(this.components);
            this.tabImagesList = new ImageList(this.components);
            this.panel1 = new Panel();
            this.uteSearchBar = new UltraTextEditor();
            this.ultraExplorerBar2 = new UltraExplorerBar();
            this.ultraDockManager1 = new UltraDockManager(this.components);
            this.splitContainer4 = new SplitContainer();
            this.ultraTabControl1 = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabPageBlank = new UltraTabPageControl();
            this.OutputWindow = new Velneto.RISr2.DataWindow.FormDesigner.ToolWindows.OutputWindow();
            this.splitter1 = new Splitter();
            this.pnlToolstuffPlaceHolder = new Panel();
            this.splitContainer3 = new SplitContainer();
            this.tabTopRight = new TabControl();
            this.tabSol = new TabPage();
            this.solutionExplorer1 = new Velneto.RISr2.DataWindow.FormDesigner.ToolWindows.SolutionExplorer();
            this.btnNew = new Button();
            this.linkLabel1 = new LinkLabel();
            this.btnNew2 = new Button();
            this.btnShowLevel = new Button();
            this.cbxShowLevel = new ComboBox();
            this.tabTools = new TabPage();
            this.toolbox1 = new Velneto.RISr2.DataWindow.FormDesigner.Toolbox.Toolbox();
            this.cbxFormItems = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.rdbDisplayLevel = new RadioButton();
            this.propertyGrid1 = new PropertyGrid();
            UltraTab ultraTab1 = new UltraTab();
            this.CreateDocumentOutline();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.editToolStripMenuItem,
                this.dataWindowsToolStripMenuItem,
                this.viewToolStripMenuItem1,
                this.helpToolStripMenuItem,
                this.closeToolStripMenuItem2});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.saveToolStripMenuItem1,
                this.saveAllToolStripMenuItem1,
                this.toolStripSeparator2,
                this.closeToolStripMenuItem1,
                this.closeAllToolStripMenuItem1,
                this.toolStripSeparator14,
                this.importFRMToolStripMenuItem,
                this.toolStripSeparator13,
                this.logoutToolStripMenuItem,
                this.toolStripSeparator3,
                this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Text = "&File";
            this.saveToolStripMenuItem1.ShortcutKeys = Keys.Control | Keys.S;
            this.saveToolStripMenuItem1.Text = "&Save";
            this.saveToolStripMenuItem1.Click += new System.EventHandler(this.saveToolStripMenuItem1_Click);
            this.saveAllToolStripMenuItem1.ShortcutKeys = Keys.Control | Keys.Shift | Keys.S;
            this.saveAllToolStripMenuItem1.Text = "Save &All";
            this.saveAllToolStripMenuItem1.Click += new System.EventHandler(this.saveAllToolStripMenuItem1_Click);
            this.closeToolStripMenuItem1.Text = "&Close";
            this.closeToolStripMenuItem1.Click += new System.EventHandler(this.closeToolStripMenuItem1_Click);
            this.closeAllToolStripMenuItem1.Text = "Close A&ll";
            this.closeAllToolStripMenuItem1.Click += new System.EventHandler(this.closeAllToolStripMenuItem1_Click);
            this.importFRMToolStripMenuItem.Text = "&Import FRM...";
            this.importFRMToolStripMenuItem.Click += new System.EventHandler(this.importFRMToolStripMenuItem_Click);
            this.logoutToolStripMenuItem.Text = "&Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.undoToolStripMenuItem,
                this.redoToolStripMenuItem,
                this.toolStripSeparator8,
                this.cutToolStripMenuItem,
                this.copyToolStripMenuItem,
                this.pasteToolStripMenuItem,
                this.deleteToolStripMenuItem,
                this.toolStripSeparator9,
                this.selectAllToolStripMenuItem,
                this.tabEditorToolStripMenuItem,
                this.alignToolStripMenuItem,
                this.makeSameSizeToolStripMenuItem,
                this.horizontalSpacingToolStripMenuItem,
                this.verticalSpacingToolStripMenuItem,
                this.orderToolStripMenuItem,
                this.toolStripSeparator16,
                this.makeDynamicMenuItem});
            this.editToolStripMenuItem.Text = "&Edit";
            this.editToolStripMenuItem.Visible = false;
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening_1);
            this.undoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
            this.undoToolStripMenuItem.Text = "&Undo";
            this.redoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
            this.redoToolStripMenuItem.Text = "&Redo";
            this.cutToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.X;
            this.cutToolStripMenuItem.Text = "Cu&t";
            this.copyToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            this.copyToolStripMenuItem.Text = "&Copy";
            this.pasteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.deleteToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.deleteToolStripMenuItem.Text = "&Delete";
            this.selectAllToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.A;
            this.selectAllToolStripMenuItem.Text = "Select &All";
            this.tabEditorToolStripMenuItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.GreenCheck;
            this.tabEditorToolStripMenuItem.Text = "Tab Editor";
            this.alignToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.leftsToolStripMenuItem,
                this.rightsToolStripMenuItem,
                this.topsToolStripMenuItem,
                this.bottomsToolStripMenuItem});
            this.alignToolStripMenuItem.Text = "Align";
            this.leftsToolStripMenuItem.Text = "Lefts";
            this.rightsToolStripMenuItem.Text = "Rights";
            this.topsToolStripMenuItem.Text = "Tops";
            this.bottomsToolStripMenuItem.Text = "Bottoms";
            this.makeSameSizeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.widthToolStripMenuItem,
                this.heightToolStripMenuItem,
                this.bothToolStripMenuItem});
            this.makeSameSizeToolStripMenuItem.Text = "Make Same Size";
            this.widthToolStripMenuItem.Text = "Width";
            this.heightToolStripMenuItem.Text = "Height";
            this.bothToolStripMenuItem.Text = "Both";
            this.horizontalSpacingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.makeEqualToolStripMenuItem,
                this.increaseToolStripMenuItem,
                this.decreaseToolStripMenuItem});
            this.horizontalSpacingToolStripMenuItem.Text = "Horizontal Spacing";
            this.makeEqualToolStripMenuItem.Tag = "!HorizontalSpacingEqual";
            this.makeEqualToolStripMenuItem.Text = "Make Equal";
            this.increaseToolStripMenuItem.Tag = "!HorizontalSpacingIncrease";
            this.increaseToolStripMenuItem.Text = "Increase";
            this.decreaseToolStripMenuItem.Tag = "!HorizontalSpacingDecrease";
            this.decreaseToolStripMenuItem.Text = "Decrease";
            this.verticalSpacingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.makeEqualToolStripMenuItem1,
                this.increaseToolStripMenuItem1,
                this.decreaseToolStripMenuItem1});
            this.verticalSpacingToolStripMenuItem.Text = "Vertical Spacing";
            this.makeEqualToolStripMenuItem1.Tag = "!VerticalSpacingEqual";
            this.makeEqualToolStripMenuItem1.Text = "Make Equal";
            this.increaseToolStripMenuItem1.Tag = "!VerticalSpacingIncrease";
            this.increaseToolStripMenuItem1.Text = "Increase";
            this.decreaseToolStripMenuItem1.Tag = "!VerticalSpacingDecrease";
            this.decreaseToolStripMenuItem1.Text = "Decrease";
            this.orderToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.bringToFrontToolStripMenuItem,
                this.sendToBackToolStripMenuItem});
            this.orderToolStripMenuItem.Text = "Order";
            this.bringToFrontToolStripMenuItem.Text = "Bring To Front";
            this.sendToBackToolStripMenuItem.Text = "Send To Back";
            this.makeDynamicMenuItem.Text = "Make Dynamically Enabled";
            this.makeDynamicMenuItem.Click += new System.EventHandler(this.makeDynamicEnabledToolStripMenuItem_Click);
            foreach (ToolStripMenuItem item in new ToolStripMenuItem[] {
                this.undoToolStripMenuItem, this.redoToolStripMenuItem, this.cutToolStripMenuItem, this.copyToolStripMenuItem,
                this.pasteToolStripMenuItem, this.deleteToolStripMenuItem, this.selectAllToolStripMenuItem, this.tabEditorToolStripMenuItem,
                this.leftsToolStripMenuItem, this.rightsToolStripMenuItem, this.topsToolStripMenuItem, this.bottomsToolStripMenuItem,
                this.widthToolStripMenuItem, this.heightToolStripMenuItem, this.bothToolStripMenuItem,
                this.makeEqualToolStripMenuItem, this.increaseToolStripMenuItem, this.decreaseToolStripMenuItem,
                this.makeEqualToolStripMenuItem1, this.increaseToolStripMenuItem1, this.decreaseToolStripMenuItem1,
                this.bringToFrontToolStripMenuItem, this.sendToBackToolStripMenuItem})
            {
                item.Click += new System.EventHandler(this.ActionClick);
            }
            // 
            // dataWindowsToolStripMenuItem
            // 
            this.dataWindowsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.buildToolStripMenuItem,
                this.cleanToolStripMenuItem,
                this.testInRISToolStripMenuItem,
                this.toolStripSeparator5,
                this.syncToolStripMenuItem,
                this.submitChangesToolStripMenuItem,
                this.revertChangesToolStripMenuItem,
                this.toolStripSeparator6,
                this.viewMappingToolStripMenuItem,
                this.dwSearchToolMenuItem,
                this.resaveAllDWFilesToolStripMenuItem});
            this.dataWindowsToolStripMenuItem.Text = "&Data Windows";
            this.dataWindowsToolStripMenuItem.Visible = false;
            this.buildToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.buildToolStripMenuItem.Text = "&Build";
            this.buildToolStripMenuItem.Click += new System.EventHandler(this.buildToolStripMenuItem_Click);
            this.cleanToolStripMenuItem.Text = "&Clean";
            this.cleanToolStripMenuItem.Click += new System.EventHandler(this.cleanToolStripMenuItem_Click);
            this.testInRISToolStripMenuItem.Text = "&Test in RIS";
            this.testInRISToolStripMenuItem.Click += new System.EventHandler(this.testInRISToolStripMenuItem_Click);
            this.syncToolStripMenuItem.Text = "S&ync";
            this.syncToolStripMenuItem.Click += new System.EventHandler(this.syncToolStripMenuItem_Click);
            this.submitChangesToolStripMenuItem.Text = "S&ubmit Changes...";
            this.submitChangesToolStripMenuItem.Click += new System.EventHandler(this.submitChangesToolStripMenuItem_Click);
            this.revertChangesToolStripMenuItem.Text = "&Revert Changes";
            this.revertChangesToolStripMenuItem.Click += new System.EventHandler(this.revertChangesToolStripMenuItem_Click);
            this.viewMappingToolStripMenuItem.Text = "View &Mapping";
            this.viewMappingToolStripMenuItem.Click += new System.EventHandler(this.viewMappingToolStripMenuItem_Click);
            this.dwSearchToolMenuItem.Text = "DW &Search Tool...";
            this.dwSearchToolMenuItem.Click += new System.EventHandler(this.dwSearchToolMenuItem_Click);
            this.resaveAllDWFilesToolStripMenuItem.Text = "Resave All DW Files";
            this.resaveAllDWFilesToolStripMenuItem.Click += new System.EventHandler(this.resaveAllDWFilesToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem1
            // 
            this.viewToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                this.showNavigationMenuToolStripMenuItem,
                this.autoExpandToolStripMenuItem});
            this.viewToolStripMenuItem1.Text = "&View";
            this.viewToolStripMenuItem1.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem1_DropDownOpening);
            this.showNavigationMenuToolStripMenuItem.Text = "Hide Navigation Menu";
            this.showNavigationMenuToolStripMenuItem.Click += new System.EventHandler(this.showNavigationMenuToolStripMenuItem_Click);
            this.autoExpandToolStripMenuItem.CheckOnClick = true;
            this.autoExpandToolStripMenuItem.Text = "Auto-expand";
            this.autoExpandToolStripMenuItem.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.aboutToolStripMenuItem,
                this.unitTestToolStripMenuItem});
            this.helpToolStripMenuItem.Text = "&Help";
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.MouseDown += new MouseEventHandler(this.aboutToolStripMenuItem_DoubleClick);
            this.unitTestToolStripMenuItem.Text = "Unit Test";
            this.unitTestToolStripMenuItem.Visible = false;
            this.unitTestToolStripMenuItem.Click += new System.EventHandler(this.unitTestToolStripMenuItem_Click);
            this.closeToolStripMenuItem2.Alignment = ToolStripItemAlignment.Right;
            this.closeToolStripMenuItem2.Text = "X";
            this.closeToolStripMenuItem2.ToolTipText = "Close";
            this.closeToolStripMenuItem2.Visible = false;
            this.closeToolStripMenuItem2.Click += new System.EventHandler(this.closeToolStripMenuItem2_Click);
            // 
            // tabContextMenuStrip
            // 
            this.tabContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.saveToolStripMenuItem,
                this.saveAllToolStripMenuItem,
                this.toolStripSeparator1,
                this.closeToolStripMenuItem,
                this.closeAllToolStripMenuItem,
                this.toolStripSeparator20,
                this.unDockToolStripMenuItem,
                this.dockToolStripMenuItem});
            this.tabContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.tabContextMenuStrip_Opening);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.saveAllToolStripMenuItem.Text = "Save All";
            this.saveAllToolStripMenuItem.Click += new System.EventHandler(this.saveAllToolStripMenuItem_Click);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            this.closeAllToolStripMenuItem.Text = "Close All";
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.closeAllToolStripMenuItem_Click);
            this.unDockToolStripMenuItem.Text = "Open in New Window";
            this.unDockToolStripMenuItem.Visible = false;
            this.unDockToolStripMenuItem.Click += new System.EventHandler(this.CreateSecondShell);
            this.unDockToolStripMenuItem.Click += new System.EventHandler(this.unDockToolStripMenuItem_Click);
            this.dockToolStripMenuItem.Text = "Move to Main Window";
            this.dockToolStripMenuItem.Visible = false;
            this.dockToolStripMenuItem.Click += new System.EventHandler(this.dockToolStripMenuItem_Click);
            // 
            // ctxMenuDesignerSurface
            // 
            this.ctxMenuDesignerSurface.Items.AddRange(new ToolStripItem[] {
                this.cutToolStripMenuItem1,
                this.copyToolStripMenuItem1,
                this.pasteToolStripMenuItem1,
                this.deleteToolStripMenuItem1,
                this.toolStripSeparator7,
                this.tsmiContextBringToFront,
                this.tsmiContextSendToBack,
                this.toolStripSeparator10,
                this.makeDynamicEnabledToolStripMenuItem,
                this.resetTabOrdersToolStripMenuItem,
                this.copyMappingToolStripMenuItem,
                this.pasteMappingToolStripMenuItem,
                this.compairPropertiesToolStripMenuItem,
                this.toolStripSeparator11,
                this.saveToolStripMenuItem2,
                this.closeToolStripMenuItem3});
            this.ctxMenuDesignerSurface.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenuDesignerSurface_Opening);
            this.cutToolStripMenuItem1.Text = "Cut";
            this.copyToolStripMenuItem1.Text = "Copy";
            this.pasteToolStripMenuItem1.Text = "Paste";
            this.deleteToolStripMenuItem1.Text = "Delete";
            this.tsmiContextBringToFront.Text = "Bring To Front";
            this.tsmiContextSendToBack.Text = "Send To Back";
            foreach (ToolStripMenuItem item in new ToolStripMenuItem[] {
                this.cutToolStripMenuItem1, this.copyToolStripMenuItem1, this.pasteToolStripMenuItem1, this.deleteToolStripMenuItem1,
                this.tsmiContextBringToFront, this.tsmiContextSendToBack})
            {
                item.Click += new System.EventHandler(this.ActionClick);
            }
            this.makeDynamicEnabledToolStripMenuItem.Text = "Make Dynamically Enabled";
            this.makeDynamicEnabledToolStripMenuItem.Click += new System.EventHandler(this.makeDynamicEnabledToolStripMenuItem_Click);
            this.resetTabOrdersToolStripMenuItem.Text = "Reset Tab Orders";
            this.resetTabOrdersToolStripMenuItem.Click += new System.EventHandler(this.resetTabOrdersToolStripMenuItem_Click);
            this.copyMappingToolStripMenuItem.Text = "Copy Mapping";
            this.copyMappingToolStripMenuItem.Click += new System.EventHandler(this.copyMappingToolStripMenuItem_Click);
            this.pasteMappingToolStripMenuItem.Text = "Paste Mapping";
            this.pasteMappingToolStripMenuItem.Click += new System.EventHandler(this.pasteMappingToolStripMenuItem_Click);
            this.compairPropertiesToolStripMenuItem.Text = "Compare Properties";
            this.saveToolStripMenuItem2.Text = "Save";
            this.saveToolStripMenuItem2.Click += new System.EventHandler(this.saveToolStripMenuItem2_Click);
            this.closeToolStripMenuItem3.Text = "Close";
            this.closeToolStripMenuItem3.Click += new System.EventHandler(this.closeToolStripMenuItem3_Click);
            // 
            // contextMenuShowRawProps
            // 
            this.contextMenuShowRawProps.Items.AddRange(new ToolStripItem[] { this.showAllPropertiesToolStripMenuItem });
            this.showAllPropertiesToolStripMenuItem.Text = "Show all properties";
            this.showAllPropertiesToolStripMenuItem.Click += new System.EventHandler(this.showAllPropertiesToolStripMenuItem_Click);
            // 
            // toolStripDesignerTools
            // 
            this.toolStripDesignerTools.Items.AddRange(new ToolStripItem[] {
                this.tsbAlignLefts,
                this.tsbAlignRights,
                this.tsbAlignTops,
                this.tsbAlignBottoms,
                this.toolStripSeparator17,
                this.tsbMakeSameWidth,
                this.tsbMakeSameHeight,
                this.tsbMakeSameSize,
                this.toolStripSeparator18,
                this.tsbHorizontalSpacingEqual,
                this.tsbHorizontalSpacingIncrease,
                this.tsbHorizontalSpacingDecrease,
                this.tsbVerticalSpacingEqual,
                this.tsbVerticalSpacingIncrease,
                this.tsbVerticalSpacingDecrease,
                this.toolStripSeparator19,
                this.tsbBringToFront,
                this.tsbSendToBack});
            this.toolStripDesignerTools.Name = "toolStripDesignerTools";
            this.InitDesignerToolButton(this.tsbAlignLefts, "Align Lefts", "!Lefts");
            this.InitDesignerToolButton(this.tsbAlignRights, "Align Rights", "!Rights");
            this.InitDesignerToolButton(this.tsbAlignTops, "Align Tops", "!Tops");
            this.InitDesignerToolButton(this.tsbAlignBottoms, "Align Bottoms", "!Bottoms");
            this.InitDesignerToolButton(this.tsbMakeSameWidth, "Make Same Width", "!Width");
            this.InitDesignerToolButton(this.tsbMakeSameHeight, "Make Same Height", "!Height");
            this.InitDesignerToolButton(this.tsbMakeSameSize, "Make Same Size", "!Both");
            this.InitDesignerToolButton(this.tsbHorizontalSpacingEqual, "Make Horizontal Spacing Equal", "!HorizontalSpacingEqual");
            this.InitDesignerToolButton(this.tsbHorizontalSpacingIncrease, "Increase Horizontal Spacing", "!HorizontalSpacingIncrease");
            this.InitDesignerToolButton(this.tsbHorizontalSpacingDecrease, "Decrease Horizontal Spacing", "!HorizontalSpacingDecrease");
            this.InitDesignerToolButton(this.tsbVerticalSpacingEqual, "Make Vertical Spacing Equal", "!VerticalSpacingEqual");
            this.InitDesignerToolButton(this.tsbVerticalSpacingIncrease, "Increase Vertical Spacing", "!VerticalSpacingIncrease");
            this.InitDesignerToolButton(this.tsbVerticalSpacingDecrease, "Decrease Vertical Spacing", "!VerticalSpacingDecrease");
            this.InitDesignerToolButton(this.tsbBringToFront, "Bring To Front", "!Bring To Front");
            this.InitDesignerToolButton(this.tsbSendToBack, "Send To Back", "!Send To Back");
            // 
            // StatusBar
            // 
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Text = "Ready.";
            // 
            // tabImagesList
            // 
            this.tabImagesList.ColorDepth = ColorDepth.Depth32Bit;
            this.tabImagesList.ImageSize = new Size(16, 16);
            // 
            // panel1: search box and explorer bar
            // 
            this.uteSearchBar.Dock = DockStyle.Top;
            this.uteSearchBar.Name = "uteSearchBar";
            this.uteSearchBar.Text = "Search...  (Ctrl+F)";
            this.uteSearchBar.Appearance.ForeColor = Color.DimGray;
            this.uteSearchBar.Enter += new System.EventHandler(this.uteSearchBar_Enter);
            this.uteSearchBar.Leave += new System.EventHandler(this.uteSearchBar_Leave);
            this.uteSearchBar.KeyUp += new KeyEventHandler(this.uteSearchBar_KeyUp_1);
            this.ultraExplorerBar2.Dock = DockStyle.Fill;
            this.ultraExplorerBar2.Name = "ultraExplorerBar2";
            this.ultraExplorerBar2.ItemClick += new ItemClickEventHandler(this.ultraExplorerBar2_ItemClick_1);
            this.panel1.Controls.Add(this.ultraExplorerBar2);
            this.panel1.Controls.Add(this.uteSearchBar);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 600);
            this.panel1.Text = "Navigation";
            // 
            // ultraTabControl1
            // 
            ultraTab1.TabPage = this.ultraTabPageBlank;
            ultraTab1.Text = "";
            this.ultraTabPageBlank.Name = "ultraTabPageBlank";
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageBlank);
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Tabs.AddRange(new UltraTab[] { ultraTab1 });
            this.ultraTabControl1.ContextMenuStrip = this.tabContextMenuStrip;
            this.ultraTabControl1.Dock = DockStyle.Fill;
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SelectedTabChanging += new SelectedTabChangingEventHandler(this.ContentAreaChangingBadInfigisticsBugFix);
            // 
            // splitContainer4: the tabs above the output window
            // 
            this.splitContainer4.Dock = DockStyle.Fill;
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = Orientation.Horizontal;
            this.splitContainer4.Panel1.Controls.Add(this.ultraTabControl1);
            this.OutputWindow.Dock = DockStyle.Fill;
            this.splitContainer4.Panel2.Controls.Add(this.OutputWindow);
            // 
            // tabSol: the solution explorer with its buttons
            // 
            this.btnNew.Location = new Point(3, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(60, 23);
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.linkLabel1_LinkClicked);
            this.linkLabel1.Location = new Point(3, 8);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(60, 15);
            this.linkLabel1.Text = "New...";
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.btnNew2.Location = new Point(66, 3);
            this.btnNew2.Name = "btnNew2";
            this.btnNew2.Size = new Size(75, 23);
            this.btnNew2.Text = "New Group";
            this.btnNew2.Visible = false;
            this.btnNew2.Click += new System.EventHandler(this.btnNew2_Click);
            this.btnShowLevel.Location = new Point(144, 3);
            this.btnShowLevel.Name = "btnShowLevel";
            this.btnShowLevel.Size = new Size(70, 23);
            this.btnShowLevel.Text = "Advanced";
            this.btnShowLevel.Click += new System.EventHandler(this.btnShowLevel_Click);
            this.cbxShowLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxShowLevel.Location = new Point(3, 29);
            this.cbxShowLevel.Name = "cbxShowLevel";
            this.cbxShowLevel.Size = new Size(211, 21);
            this.cbxShowLevel.Visible = false;
            this.cbxShowLevel.SelectedIndexChanged += new System.EventHandler(this.cbxShowLevel_SelectedIndexChanged);
            Panel solutionButtons = new Panel();
            solutionButtons.Dock = DockStyle.Top;
            solutionButtons.Height = 53;
            solutionButtons.Controls.AddRange(new Control[] { this.btnNew, this.linkLabel1, this.btnNew2, this.btnShowLevel, this.cbxShowLevel });
            this.solutionExplorer1.Dock = DockStyle.Fill;
            this.solutionExplorer1.Name = "solutionExplorer1";
            this.solutionExplorer1.DoOpenNewWindow += new TreeNodeMouseClickEventHandler(this.CreateSecondShell);
            this.tabSol.Controls.Add(this.solutionExplorer1);
            this.tabSol.Controls.Add(solutionButtons);
            this.tabSol.Name = "tabSol";
            this.tabSol.Text = "Solution Explorer";
            this.toolbox1.Dock = DockStyle.Fill;
            this.toolbox1.Name = "toolbox1";
            this.Toolbox = this.toolbox1;
            this.tabTools.Controls.Add(this.toolbox1);
            this.tabTools.Name = "tabTools";
            this.tabTools.Text = "Toolbox";
            this.tabTopRight.Controls.Add(this.tabSol);
            this.tabTopRight.Controls.Add(this.tabTools);
            this.tabTopRight.Dock = DockStyle.Fill;
            this.tabTopRight.Name = "tabTopRight";
            // 
            // splitContainer3: explorer/toolbox above the property grid
            // 
            this.cbxFormItems.Dock = DockStyle.Top;
            this.cbxFormItems.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxFormItems.Name = "cbxFormItems";
            this.rdbDisplayLevel.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbDisplayLevel.ContextMenuStrip = this.contextMenuShowRawProps;
            this.rdbDisplayLevel.Dock = DockStyle.Top;
            this.rdbDisplayLevel.Name = "rdbDisplayLevel";
            this.rdbDisplayLevel.Tag = "Show {0} Properties";
            this.rdbDisplayLevel.Text = "Show More Properties";
            this.rdbDisplayLevel.CheckedChanged += new System.EventHandler(this.rdbDisplayLevel_CheckedChanged);
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.Name = "propertyGrid1";
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.tabTopRight);
            this.splitContainer3.Panel2.Controls.Add(this.propertyGrid1);
            this.splitContainer3.Panel2.Controls.Add(this.rdbDisplayLevel);
            this.splitContainer3.Panel2.Controls.Add(this.cbxFormItems);
            this.pnlToolstuffPlaceHolder.Controls.Add(this.splitContainer3);
            this.pnlToolstuffPlaceHolder.Dock = DockStyle.Right;
            this.pnlToolstuffPlaceHolder.Name = "pnlToolstuffPlaceHolder";
            this.pnlToolstuffPlaceHolder.Size = new Size(300, 600);
            this.splitter1.Dock = DockStyle.Right;
            this.splitter1.Name = "splitter1";
            // 
            // MainShell
            // 
            this.ClientSize = new Size(1280, 860);
            this.Controls.Add(this.splitContainer4);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlToolstuffPlaceHolder);
            DockAreaPane dockAreaPane1 = new DockAreaPane(DockedLocation.DockedLeft);
            dockAreaPane1.Size = new Size(250, 600);
            DockableControlPane dockableControlPane1 = new DockableControlPane(this.panel1);
            dockableControlPane1.Text = "Navigation";
            dockAreaPane1.Panes.Add(dockableControlPane1);
            this.ultraDockManager1.DockAreas.Add(dockAreaPane1);
            if (this.documentOutLine != null)
            {
                DockAreaPane dockAreaPane2 = new DockAreaPane(DockedLocation.DockedRight);
                dockAreaPane2.Size = new Size(250, 600);
                DockableControlPane dockableControlPane2 = new DockableControlPane(this.documentOutLine);
                dockableControlPane2.Text = "Document Outline";
                dockAreaPane2.Panes.Add(dockableControlPane2);
                this.ultraDockManager1.DockAreas.Add(dockAreaPane2);
            }
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.PropertyChanged += new Infragistics.Win.PropertyChangedEventHandler(this.ultraDockManager1_PropertyChanged);
            this.dockableWindow1 = (DockableWindow)this.panel1.Parent;
            this.windowDockingArea1 = (WindowDockingArea)this.dockableWindow1.Parent;
            this.Controls.Add(this.toolStripDesignerTools);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.StatusBar);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainShell";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Customization Studio";
            this.WindowState = FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
