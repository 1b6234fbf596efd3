/*
 * Hosts a drawing-document editor as a COM-visible Windows Forms user control, with a menu bar, a
 * toolbar and a tool box around a central editing area. Each menu and toolbar action is registered
 * as a Command that holds a private method of the control, found by name through reflection.
 * Opening a document builds a DocumentArea over the current Document and turns document commands
 * on. Closing disposes that area and turns them off. Selection changes on the document enable or
 * disable the commands that act on selected items. Copy and Cut enable Paste, and each paste
 * disables it again. Zoom controls convert between percentage text and the editor's scale factor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using BizDraw.Core;
using BizDraw.IO;
using BizDraw.Printing;


namespace BizDraw.Controls
{


    /// <summary>
    /// User control that owns at most one open document at a time; editor is non-null exactly while
    /// a document is shown, and the document commands' enabled state follows it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class DocumentSpace : UserControl
    {
        private ToolStripMenuItem apProposToolStripMenuItem;
        /// <summary>
        /// Command objects keyed by the names used in RegisterCommands; handlers look commands up
        /// by these same string keys, so a key typo throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Command> Commands;
        /// <summary>
        /// Document being edited; it is replaced on New and Open and is not cleared when a document
        /// is closed.
        /// </summary>
        private Document currentDocument;
        /// <summary>
        /// Path the document was loaded from or last saved to; null means the next Save must ask
        /// for a file. A host can set it before the control loads to open that file at startup.
        /// </summary>
        public string documentFileName;
        /// <summary>
        /// Editing surface for currentDocument; null while no document is open.
        /// </summary>
        private DocumentArea editor;
        private MenuStrip mainMenu;
        private ToolStripMenuItem mBringToFront;
        private ToolStripMenuItem mClose;
        private ToolStripMenuItem mCopy;
        private ToolStripMenuItem mCut;
        private ToolStripMenuItem mDelete;
        private ToolStripMenuItem mEdit;
        private ToolStripMenuItem mExit;
        private ToolStripMenuItem mFile;
        private ToolStripMenuItem mHelp;
        private ToolStripMenuItem mNewDocument;
        private ToolStripMenuItem mOpen;
        private ToolStripMenuItem mPaste;
        private ToolStripMenuItem mPrint;
        private ToolStripMenuItem mProperties;
        private ToolStripMenuItem mRedo;
        private ToolStripMenuItem mSave;
        private ToolStripMenuItem mSaveAs;
        private ToolStripMenuItem mSendToBack;
        private ToolStripMenuItem mUndo;
        /// <summary>
        /// Created once in the constructor and given the current document on each Print.
        /// </summary>
        private DocumentPrintEngine printEngine;
        private ToolStripButton tBringToFront;
        private ToolStripButton tClose;
        private ToolStripButton tCopy;
        private ToolStripButton tCut;
        private ToolStripButton tDelete;
        private ToolStripButton tNew;
        private ToolStrip toolStrip1;
        private ToolStripContainer toolStripContainer1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tOpen;
        private ToolStripButton tPaste;
        private ToolStripButton tPrint;
        private ToolStripButton tProperties;
        private ToolStripButton tRedo;
        private ToolStripButton tSave;
        private ToolStripButton tSaveAs;
        private ToolStripButton tSendToBack;
        private ToolBox tTools;
        private ToolStripButton tUndo;
        private ToolStripComboBox tZoom;
        private ToolStripButton tZoomIn;
        private ToolStripButton tZoomOut;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because RegisterCommands hands the menu items and
        /// buttons it creates to each Command.
        /// </summary>
        public DocumentSpace()
        {
            this.InitializeComponent();
            this.printEngine = new DocumentPrintEngine();
            this.RegisterCommands();
            // tTools_ToolChanged dereferences editor; the tool box is only enabled between
            // DoOpenDocument and DoCloseDocument.
            this.tTools.ToolChanged += new EventHandler(this.tTools_ToolChanged);
        }

        /// <summary>
        /// The About dialog is modal, so it is disposed only after the user closes it; any error is
        /// shown rather than thrown.
        /// </summary>
        private void apProposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FrmAbout about = new FrmAbout();
                about.ShowDialog();
                about.Dispose();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void BringSelectionToFront()
        {
            this.currentDocument.MoveSelectionToFront();
            this.editor.Refresh();
        }

        /// <summary>
        /// Returns true when the caller may go on and replace or drop the document, and false when
        /// the user cancels or a save does not complete. With no document, or a clean one, it
        /// closes without asking.
        /// </summary>
        private bool CloseDocument()
        {
            if (this.currentDocument != null)
            {
                if (this.currentDocument.IsDirty)
                {
                    switch (MessageBox.Show("Voulez vous enregistrer les modifications effectuées avant d'ouvrir un nouveau document", "Nouveau", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The editor is torn down only if the save went through.
                            bool saved = this.SaveDocument();
                            if (saved)
                            {
                                this.DoCloseDocument();
                            }
                            return saved;

                        case DialogResult.No:
                            this.DoCloseDocument();
                            return true;

                        default:
                            return false;
                    }
                }
                this.DoCloseDocument();
                return true;
            }
            // No document exists here, so DoCloseDocument only tidies up if an editor is still
            // present.
            this.DoCloseDocument();
            return true;
        }

        private void CopySelection()
        {
            this.currentDocument.CopySelection();
            this.Commands["Paste"].Enable();
        }

        /// <summary>
        /// Keeps the five selection commands in step with the selection: with zero selected items
        /// all are disabled; with one or more all are enabled. Paste is not touched because it
        /// depends on the clipboard.
        /// </summary>
        private void currentDocument_SelectedObjectChanged(object sender, EventArgs e)
        {
            if (this.currentDocument.Items.SelectionCount == 0)
            {
                this.Commands["Delete"].Disable();
                this.Commands["Copy"].Disable();
                this.Commands["Cut"].Disable();
                this.Commands["BringToFront"].Disable();
                this.Commands["SendToBack"].Disable();
            }
            else
            {
                this.Commands["Delete"].Enable();
                this.Commands["Copy"].Enable();
                this.Commands["Cut"].Enable();
                this.Commands["BringToFront"].Enable();
                this.Commands["SendToBack"].Enable();
            }
        }

        /// <summary>
        /// Like CopySelection, enables Paste so the cut items can be pasted once.
        /// </summary>
        private void CutSelection()
        {
            this.currentDocument.CutSelection();
            this.Commands["Paste"].Enable();
        }

        private void DeleteSelection()
        {
            this.currentDocument.DeleteSelection();
            this.editor.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reverses DoOpenDocument: the editor is disposed and removed, and every document command
        /// plus the tool box and zoom controls are disabled. When no editor exists it does nothing.
        /// </summary>
        private void DoCloseDocument()
        {
            if (this.editor != null)
            {
                this.editor.Dispose();
                this.toolStripContainer1.ContentPanel.Controls.Remove(this.editor);
                this.editor = null;
                this.tTools.Enabled = false;
                this.Commands["SaveDocument"].Disable();
                this.Commands["SaveDocumentAs"].Disable();
                this.Commands["CloseDocument"].Disable();
                this.Commands["Print"].Disable();
                this.Commands["Properties"].Disable();
                // The selection and the clipboard go with the document.
                this.Commands["Delete"].Disable();
                this.Commands["Copy"].Disable();
                this.Commands["Cut"].Disable();
                this.Commands["Paste"].Disable();
                this.Commands["BringToFront"].Disable();
                this.Commands["SendToBack"].Disable();
                this.tZoom.Enabled = false;
                this.tZoomIn.Enabled = false;
                this.tZoomOut.Enabled = false;
            }
        }

        /// <summary>
        /// Precondition: currentDocument is set. The fixed size and location are overridden by Dock
        /// Fill once the area is added. Paste and the selection commands stay disabled until a
        /// copy, cut or selection change enables them.
        /// </summary>
        private void DoOpenDocument()
        {
            this.currentDocument.SelectedObjectChanged += new EventHandler(this.currentDocument_SelectedObjectChanged);
            this.editor = new DocumentArea();
            this.editor.Document = this.currentDocument;
            this.editor.Size = new Size(100, 100);
            this.editor.Location = new Point(0, 0);
            this.editor.Dock = DockStyle.Fill;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.editor);
            this.tTools.Enabled = true;
            this.Commands["SaveDocument"].Enable();
            this.Commands["SaveDocumentAs"].Enable();
            this.Commands["CloseDocument"].Enable();
            this.Commands["Print"].Enable();
            this.Commands["Properties"].Enable();
            this.tZoom.Enabled = true;
            this.tZoomIn.Enabled = true;
            this.tZoomOut.Enabled = true;
        }

        /// <summary>
        /// Opens the file named in documentFileName when the control loads; a load error is shown
        /// in a message box and no editor is created.
        /// </summary>
        private void DocumentSpace_Load(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(this.documentFileName))
                {
                    this.currentDocument = DocumentManager.Load(this.documentFileName);
                    this.DoOpenDocument();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Asks the same save question as Close, then closes the form that hosts the control.
        /// </summary>
        private void Exit()
        {
            // The hosting form is closed only when CloseDocument returns true, so cancelling the
            // save prompt keeps the application open.
            if (this.CloseDocument())
            {
                base.FindForm().Close();
            }
        }

        /// <summary>
        /// Finds a private instance method by exact name; Type.GetMethod returns null if no such
        /// method exists, so renaming a handler method without changing its string in
        /// RegisterCommands breaks that command.
        /// </summary>
        private MethodInfo GetMethod(string name)
        {
            return base.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>
        /// Builds the menus, toolbar and tool box. Items that belong to a Command get no Click
        /// handler here; they are passed to Command objects in RegisterCommands. The tool box and
        /// the three zoom controls start disabled and are enabled by DoOpenDocument.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tTools = new BizDraw.Controls.ToolBox(this.components);
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.mFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mNewDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mBringToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.mSendToBack = new System.Windows.Forms.ToolStripMenuItem();
            this.mHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.apProposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tNew = new System.Windows.Forms.ToolStripButton();
            this.tOpen = new System.Windows.Forms.ToolStripButton();
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tSave = new System.Windows.Forms.ToolStripButton();
            this.tSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tProperties = new System.Windows.Forms.ToolStripButton();
            this.tPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tUndo = new System.Windows.Forms.ToolStripButton();
            this.tRedo = new System.Windows.Forms.ToolStripButton();
            this.tCopy = new System.Windows.Forms.ToolStripButton();
            this.tCut = new System.Windows.Forms.ToolStripButton();
            this.tPaste = new System.Windows.Forms.ToolStripButton();
            this.tDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tBringToFront = new System.Windows.Forms.ToolStripButton();
            this.tSendToBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tZoom = new System.Windows.Forms.ToolStripComboBox();
            this.tZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripContainer1.LeftToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(646, 429);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanel.Controls.Add(this.tTools);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(670, 478);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mainMenu);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.MinimumSize = new System.Drawing.Size(0, 49);
            this.toolStripContainer1.TopToolStripPanel.Click += new System.EventHandler(this.toolStripContainer1_TopToolStripPanel_Click);
            // 
            // tTools
            // 
            this.tTools.Dock = System.Windows.Forms.DockStyle.None;
            this.tTools.Enabled = false;
            this.tTools.Location = new System.Drawing.Point(0, 3);
            this.tTools.Name = "tTools";
            this.tTools.SelectedTool = null;
            this.tTools.Size = new System.Drawing.Size(24, 195);
            this.tTools.TabIndex = 0;
            this.tTools.Text = "toolBox1";
            this.tTools.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tTools_ItemClicked);
            // 
            // mainMenu
            // 
            this.mainMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.mainMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFile,
            this.mEdit,
            this.mHelp});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(670, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // mFile
            // 
            this.mFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNewDocument,
            this.mOpen,
            this.mClose,
            this.toolStripSeparator4,
            this.mSave,
            this.mSaveAs,
            this.toolStripSeparator1,
            this.mProperties,
            this.mPrint,
            this.toolStripSeparator2,
            this.toolStripSeparator10,
            this.mExit});
            this.mFile.Name = "mFile";
            this.mFile.Size = new System.Drawing.Size(37, 20);
            this.mFile.Text = "File";
            // 
            // mNewDocument
            // 
            this.mNewDocument.Image = global::BizDraw.Properties.Resources.new16;
            this.mNewDocument.Name = "mNewDocument";
            this.mNewDocument.Size = new System.Drawing.Size(127, 22);
            this.mNewDocument.Tag = "NewDocument";
            this.mNewDocument.Text = "&Yeni";
            // 
            // mOpen
            // 
            this.mOpen.Image = global::BizDraw.Properties.Resources.open16;
            this.mOpen.Name = "mOpen";
            this.mOpen.Size = new System.Drawing.Size(127, 22);
            this.mOpen.Text = "&Aç";
            // 
            // mClose
            // 
            this.mClose.Image = global::BizDraw.Properties.Resources.closewindow16x16;
            this.mClose.Name = "mClose";
            this.mClose.Size = new System.Drawing.Size(127, 22);
            this.mClose.Text = "Kapat";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(124, 6);
            // 
            // mSave
            // 
            this.mSave.Image = global::BizDraw.Properties.Resources.save16;
            this.mSave.Name = "mSave";
            this.mSave.Size = new System.Drawing.Size(127, 22);
            this.mSave.Text = "&Save";
            // 
            // mSaveAs
            // 
            this.mSaveAs.Image = global::BizDraw.Properties.Resources.save_as;
            this.mSaveAs.Name = "mSaveAs";
            this.mSaveAs.Size = new System.Drawing.Size(127, 22);
            this.mSaveAs.Text = "Save &as...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(124, 6);
            // 
            // mProperties
            // 
            this.mProperties.Image = global::BizDraw.Properties.Resources.prop16;
            this.mProperties.Name = "mProperties";
            this.mProperties.Size = new System.Drawing.Size(127, 22);
            this.mProperties.Text = "&Properties";
            // 
            // mPrint
            // 
            this.mPrint.Image = global::BizDraw.Properties.Resources.print16;
            this.mPrint.Name = "mPrint";
            this.mPrint.Size = new System.Drawing.Size(127, 22);
            this.mPrint.Text = "P&rint";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(124, 6);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(124, 6);
            // 
            // mExit
            // 
            this.mExit.Image = global::BizDraw.Properties.Resources.exit;
            this.mExit.Name = "mExit";
            this.mExit.Size = new System.Drawing.Size(127, 22);
            this.mExit.Text = "&Çıkış";
            // 
            // mEdit
            // 
            this.mEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mUndo,
            this.mRedo,
            this.toolStripSeparator3,
            this.mCopy,
            this.mCut,
            this.mPaste,
            this.mDelete,
            this.toolStripSeparator9,
            this.mBringToFront,
            this.mSendToBack});
            this.mEdit.Name = "mEdit";
            this.mEdit.Size = new System.Drawing.Size(39, 20);
            this.mEdit.Text = "&Düzenle";
            // 
            // mUndo
            // 
            this.mUndo.Image = global::BizDraw.Properties.Resources.undo;
            this.mUndo.Name = "mUndo";
            this.mUndo.Size = new System.Drawing.Size(145, 22);
            this.mUndo.Text = "&Undo";
            // 
            // mRedo
            // 
            this.mRedo.Image = global::BizDraw.Properties.Resources.redo;
            this.mRedo.Name = "mRedo";
            this.mRedo.Size = new System.Drawing.Size(145, 22);
            this.mRedo.Text = "&Redo";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(142, 6);
            // 
            // mCopy
            // 
            this.mCopy.Image = global::BizDraw.Properties.Resources.copy16;
            this.mCopy.Name = "mCopy";
            this.mCopy.Size = new System.Drawing.Size(145, 22);
            this.mCopy.Text = "&Kopyala";
            // 
            // mCut
            // 
            this.mCut.Image = global::BizDraw.Properties.Resources.cut;
            this.mCut.Name = "mCut";
            this.mCut.Size = new System.Drawing.Size(145, 22);
            this.mCut.Text = "C&ut";
            // 
            // mPaste
            // 
            this.mPaste.Image = global::BizDraw.Properties.Resources.paste;
            this.mPaste.Name = "mPaste";
            this.mPaste.Size = new System.Drawing.Size(145, 22);
            this.mPaste.Text = "&Yapıştır";
            // 
            // mDelete
            // 
            this.mDelete.Image = global::BizDraw.Properties.Resources.delete;
            this.mDelete.Name = "mDelete";
            this.mDelete.Size = new System.Drawing.Size(145, 22);
            this.mDelete.Text = "&Sil";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(142, 6);
            // 
            // mBringToFront
            // 
            this.mBringToFront.Image = global::BizDraw.Properties.Resources.layer_to_front;
            this.mBringToFront.Name = "mBringToFront";
            this.mBringToFront.Size = new System.Drawing.Size(145, 22);
            this.mBringToFront.Text = "&Öne Getir";
            // 
            // mSendToBack
            // 
            this.mSendToBack.Image = global::BizDraw.Properties.Resources.layer_to_back;
            this.mSendToBack.Name = "mSendToBack";
            this.mSendToBack.Size = new System.Drawing.Size(145, 22);
            this.mSendToBack.Text = "&Arkaya Götür";
            // 
            // mHelp
            // 
            this.mHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.apProposToolStripMenuItem});
            this.mHelp.Name = "mHelp";
            this.mHelp.Size = new System.Drawing.Size(24, 20);
            this.mHelp.Text = "?";
            // 
            // apProposToolStripMenuItem
            // 
            this.apProposToolStripMenuItem.Image = global::BizDraw.Properties.Resources.about;
            this.apProposToolStripMenuItem.Name = "apProposToolStripMenuItem";
            this.apProposToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.apProposToolStripMenuItem.Text = "About";
            this.apProposToolStripMenuItem.Click += new System.EventHandler(this.apProposToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tNew,
            this.tOpen,
            this.tClose,
            this.toolStripSeparator5,
            this.tSave,
            this.tSaveAs,
            this.toolStripSeparator7,
            this.tProperties,
            this.tPrint,
            this.toolStripSeparator6,
            this.tUndo,
            this.tRedo,
            this.tCopy,
            this.tCut,
            this.tPaste,
            this.tDelete,
            this.toolStripSeparator8,
            this.tBringToFront,
            this.tSendToBack,
            this.toolStripSeparator11,
            this.tZoomIn,
            this.tZoom,
            this.tZoomOut,
            this.toolStripSeparator12});
            this.toolStrip1.Location = new System.Drawing.Point(3, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(560, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // tNew
            // 
            this.tNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tNew.Image = global::BizDraw.Properties.Resources.new16;
            this.tNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tNew.Name = "tNew";
            this.tNew.Size = new System.Drawing.Size(23, 22);
            this.tNew.Text = "toolStripButton1";
            this.tNew.ToolTipText = "Yeni";
            // 
            // tOpen
            // 
            this.tOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tOpen.Image = global::BizDraw.Properties.Resources.open16;
            this.tOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tOpen.Name = "tOpen";
            this.tOpen.Size = new System.Drawing.Size(23, 22);
            this.tOpen.Text = "toolStripButton2";
            this.tOpen.ToolTipText = "Aç";
            // 
            // tClose
            // 
            this.tClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tClose.Image = global::BizDraw.Properties.Resources.closewindow16x16;
            this.tClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(23, 22);
            this.tClose.Text = "toolStripButton3";
            this.tClose.ToolTipText = "Kapat";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tSave
            // 
            this.tSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSave.Image = global::BizDraw.Properties.Resources.save16;
            this.tSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSave.Name = "tSave";
            this.tSave.Size = new System.Drawing.Size(23, 22);
            this.tSave.Text = "toolStripButton4";
            this.tSave.ToolTipText = "Kaydet";
            // 
            // tSaveAs
            // 
            this.tSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSaveAs.Image = global::BizDraw.Properties.Resources.save_as;
            this.tSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSaveAs.Name = "tSaveAs";
            this.tSaveAs.Size = new System.Drawing.Size(23, 22);
            this.tSaveAs.Text = "toolStripButton5";
            this.tSaveAs.ToolTipText = "Farklı Kaydet ...";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tProperties
            // 
            this.tProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tProperties.Image = global::BizDraw.Properties.Resources.prop16;
            this.tProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tProperties.Name = "tProperties";
            this.tProperties.Size = new System.Drawing.Size(23, 22);
            this.tProperties.ToolTipText = "Özellikler";
            // 
            // tPrint
            // 
            this.tPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tPrint.Image = global::BizDraw.Properties.Resources.print16;
            this.tPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tPrint.Name = "tPrint";
            this.tPrint.Size = new System.Drawing.Size(23, 22);
            this.tPrint.Text = "toolStripButton7";
            this.tPrint.ToolTipText = "Yazdır";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tUndo
            // 
            this.tUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tUndo.Image = global::BizDraw.Properties.Resources.undo;
            this.tUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tUndo.Name = "tUndo";
            this.tUndo.Size = new System.Drawing.Size(23, 22);
            this.tUndo.Text = "toolStripButton8";
            this.tUndo.ToolTipText = "Undo";
            // 
            // tRedo
            // 
            this.tRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tRedo.Image = global::BizDraw.Properties.Resources.redo;
            this.tRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tRedo.Name = "tRedo";
            this.tRedo.Size = new System.Drawing.Size(23, 22);
            this.tRedo.Text = "toolStripButton9";
            this.tRedo.ToolTipText = "Redo";
            // 
            // tCopy
            // 
            this.tCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tCopy.Image = global::BizDraw.Properties.Resources.copy16;
            this.tCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tCopy.Name = "tCopy";
            this.tCopy.Size = new System.Drawing.Size(23, 22);
            this.tCopy.Text = "toolStripButton10";
            this.tCopy.ToolTipText = "Kopyala";
            // 
            // tCut
            // 
            this.tCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tCut.Image = global::BizDraw.Properties.Resources.cut;
            this.tCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tCut.Name = "tCut";
            this.tCut.Size = new System.Drawing.Size(23, 22);
            this.tCut.Text = "toolStripButton11";
            this.tCut.ToolTipText = "Kes";
            // 
            // tPaste
            // 
            this.tPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tPaste.Image = global::BizDraw.Properties.Resources.paste;
            this.tPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tPaste.Name = "tPaste";
            this.tPaste.Size = new System.Drawing.Size(23, 22);
            this.tPaste.Text = "toolStripButton12";
            this.tPaste.ToolTipText = "Yapıştır";
            // 
            // tDelete
            // 
            this.tDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tDelete.Image = global::BizDraw.Properties.Resources.delete;
            this.tDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tDelete.Name = "tDelete";
            this.tDelete.Size = new System.Drawing.Size(23, 22);
            this.tDelete.Text = "toolStripButton13";
            this.tDelete.ToolTipText = "Sil";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tBringToFront
            // 
            this.tBringToFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBringToFront.Image = global::BizDraw.Properties.Resources.layer_to_front;
            this.tBringToFront.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBringToFront.Name = "tBringToFront";
            this.tBringToFront.Size = new System.Drawing.Size(23, 22);
            this.tBringToFront.Text = "toolStripButton14";
            this.tBringToFront.ToolTipText = "Öne Getir";
            // 
            // tSendToBack
            // 
            this.tSendToBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSendToBack.Image = global::BizDraw.Properties.Resources.layer_to_back;
            this.tSendToBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSendToBack.Name = "tSendToBack";
            this.tSendToBack.Size = new System.Drawing.Size(23, 22);
            this.tSendToBack.Text = "toolStripButton15";
            this.tSendToBack.ToolTipText = "Arkaya Götür";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // tZoomIn
            // 
            this.tZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tZoomIn.Enabled = false;
            this.tZoomIn.Image = global::BizDraw.Properties.Resources.zoom_in;
            this.tZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tZoomIn.Name = "tZoomIn";
            this.tZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tZoomIn.Text = "toolStripButton1";
            this.tZoomIn.ToolTipText = "Zoom in";
            this.tZoomIn.Click += new System.EventHandler(this.tZoomIn_Click);
            // 
            // tZoom
            // 
            this.tZoom.Enabled = false;
            this.tZoom.Items.AddRange(new object[] {
            "500%",
            "400%",
            "300%",
            "200%",
            "100%",
            "150%",
            "75%",
            "50%",
            "25%"});
            this.tZoom.Name = "tZoom";
            this.tZoom.Size = new System.Drawing.Size(75, 25);
            this.tZoom.Text = "100%";
            this.tZoom.SelectedIndexChanged += new System.EventHandler(this.tZoom_SelectedIndexChanged);
            this.tZoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tZoom_KeyDown);
            // 
            // tZoomOut
            // 
            this.tZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tZoomOut.Enabled = false;
            this.tZoomOut.Image = global::BizDraw.Properties.Resources.zoom_out;
            this.tZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tZoomOut.Name = "tZoomOut";
            this.tZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tZoomOut.Text = "toolStripButton2";
            this.tZoomOut.ToolTipText = "Zoom out";
            this.tZoomOut.Click += new System.EventHandler(this.tZoomOut_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // DocumentSpace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "DocumentSpace";
            this.Size = new System.Drawing.Size(670, 478);
            this.Load += new System.EventHandler(this.DocumentSpace_Load);
            this.toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tTools.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A new document is only shown after the properties dialog returns OK; on cancel
        /// currentDocument holds the new document but no editor is created.
        /// </summary>
        private void NewDocument()
        {
            if (this.CloseDocument())
            {
                this.currentDocument = new Document();
                // The new document has no file yet, so its first save asks for one.
                this.documentFileName = null;
                FrmDocumentPropertiesEditor editor = new FrmDocumentPropertiesEditor();
                editor.StartPosition = FormStartPosition.CenterScreen;
                editor.Document = this.currentDocument;
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    this.DoOpenDocument();
                }
                editor.Dispose();
            }
        }

        private void OpenDocument()
        {
            if (this.CloseDocument())
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Fichiers BizDraw (*.bzw)|*.bzw";
                // Starts browsing in a Documents folder under the application's startup directory.
                dialog.InitialDirectory = Application.StartupPath + @"\Documents";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The file name is recorded only after Load returns, so a failing load leaves
                    // documentFileName as it was.
                    this.currentDocument = DocumentManager.Load(dialog.FileName);
                    this.documentFileName = dialog.FileName;
                    this.DoOpenDocument();
                }
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Disables Paste after one paste; another Copy or Cut is needed before Paste is enabled
        /// again.
        /// </summary>
        private void PasteSelection()
        {
            this.currentDocument.Paste();
            this.Commands["Paste"].Disable();
            this.editor.Refresh();
        }

        /// <summary>
        /// Clears the selection before handing the document to the shared print engine and showing
        /// its dialog.
        /// </summary>
        private void Print()
        {
            this.currentDocument.Items.UnselectAll();
            this.printEngine.Document = this.currentDocument;
            this.printEngine.ShowDialog();
        }


        private void RedoAction()
        {
        }

        /// <summary>
        /// Called during COM registration of the assembly with the type being registered.
        /// </summary>
        [System.Runtime.InteropServices.ComRegisterFunction]
        public static void Register(Type t)
        {
            BizDraw.Interop.ComRegistration.RegisterControl(t);
        }

        /// <summary>
        /// Builds the command table. Each entry gets its name, this control as owner, the private
        /// method to run and the toolbar or menu items it drives. The boolean is true only for
        /// NewDocument, OpenDocument and Exit, the commands that DoOpenDocument and DoCloseDocument
        /// never toggle. In design mode no commands are created.
        /// </summary>
        private void RegisterCommands()
        {
            if (!base.DesignMode)
            {
                this.Commands = new Dictionary<string, Command>();

                this.Commands.Add("NewDocument",
                                  new Command("NewDocument", this, this.GetMethod("NewDocument"), true, new ToolStripItem[] { this.mNewDocument, this.tNew }));
                this.Commands.Add("OpenDocument",
                                  new Command("OpenDocument", this, this.GetMethod("OpenDocument"), true, new ToolStripItem[] { this.mOpen, this.tOpen }));
                this.Commands.Add("CloseDocument",
                                  new Command("CloseDocument", this, this.GetMethod("CloseDocument"), false, new ToolStripItem[] { this.mClose, this.tClose }));
                this.Commands.Add("SaveDocument",
                                  new Command("SaveDocument", this, this.GetMethod("SaveDocument"), false, new ToolStripItem[] { this.mSave, this.tSave }));
                this.Commands.Add("SaveDocumentAs",
                                  new Command("SaveDocumentAs", this, this.GetMethod("SaveDocumentAs"), false, new ToolStripItem[] { this.mSaveAs, this.tSaveAs }));
                this.Commands.Add("Print", 
                                  new Command("Print", this, this.GetMethod("Print"), false, new ToolStripItem[] { this.mPrint, this.tPrint }));
                this.Commands.Add("Properties",
                                  new Command("Properties", this, this.GetMethod("ShowDocumentProperties"), false, new ToolStripItem[] { this.mProperties, this.tProperties }));
                this.Commands.Add("Undo",
                                  new Command("Undo", this, this.GetMethod("UndoAction"), false, new ToolStripItem[] { this.mUndo, this.tUndo }));
                this.Commands.Add("Redo",
                                  new Command("Redo", this, this.GetMethod("RedoAction"), false, new ToolStripItem[] { this.mRedo, this.tRedo }));
                this.Commands.Add("Copy",
                                  new Command("Copy", this, this.GetMethod("CopySelection"), false, new ToolStripItem[] { this.mCopy, this.tCopy  }));
                this.Commands.Add("Cut",
                                  new Command("Cut", this, this.GetMethod("CutSelection"), false, new ToolStripItem[] { this.mCut, this.tCut }));
                this.Commands.Add("Paste",
                                  new Command("Paste", this, this.GetMethod("PasteSelection"), false, new ToolStripItem[] { this.mPaste, this.tPaste }));
                this.Commands.Add("Delete",
                                  new Command("Delete", this, this.GetMethod("DeleteSelection"), false, new ToolStripItem[] { this.mDelete, this.tDelete }));
                this.Commands.Add("BringToFront", 
                                  new Command("BringToFront", this, this.GetMethod("BringSelectionToFront"), false, new ToolStripItem[] { this.mBringToFront, this.tBringToFront }));
                this.Commands.Add("SendToBack",
                                  new Command("SendToBack", this, this.GetMethod("SendSelectionToBack"), false, new ToolStripItem[] { this.mSendToBack, this.tSendToBack }));
                this.Commands.Add("Exit",
                                  new Command("Exit", this, this.GetMethod("Exit"), true, new ToolStripItem[] { this.mExit }));
            }
        }

        /// <summary>
        /// Returns whether the document was written. Without a file name it falls through to
        /// SaveDocumentAs, so a cancelled file dialog yields false and CloseDocument keeps the
        /// document open.
        /// </summary>
        private bool SaveDocument()
        {
            if (this.documentFileName == null)
            {
                return this.SaveDocumentAs();
            }
            DocumentManager.Save(this.currentDocument, this.documentFileName);
            return true;
        }

        private bool SaveDocumentAs()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Fichiers BizDraw (*.bzw)|*.bzw";
            dialog.InitialDirectory = Application.StartupPath + @"\Documents";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // documentFileName is updated only after Save returns, so later saves reuse the
                // new path and a failed save keeps the old one.
                DocumentManager.Save(this.currentDocument, dialog.FileName);
                this.documentFileName = dialog.FileName;
                dialog.Dispose();
                return true;
            }
            dialog.Dispose();
            return false;
        }

        private void SendSelectionToBack()
        {
            this.currentDocument.MoveSelectionToBack();
            this.editor.Refresh();
        }

        /// <summary>
        /// The local editor is the properties form; this.editor below is the field holding the
        /// DocumentArea.
        /// </summary>
        private void ShowDocumentProperties()
        {
            FrmDocumentPropertiesEditor editor = new FrmDocumentPropertiesEditor();
            editor.Document = this.currentDocument;
            // Setting the zoom again lays the page and the rulers out at the document's new size.
            if (editor.ShowDialog() == DialogResult.OK)
            {
                this.editor.Zoom = this.editor.Zoom;
            }
            editor.Dispose();
        }

        private void toolStripContainer1_TopToolStripPanel_Click(object sender, EventArgs e)
        {
        }

        private void tTools_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// Passes the tool box selection to the editor as its active tool.
        /// </summary>
        private void tTools_ToolChanged(object sender, EventArgs e)
        {
            this.editor.ActiveTool = this.tTools.SelectedTool;
        }


        /// <summary>
        /// Applies typed zoom text when Return is pressed: "150%" loses the percent sign, parses as
        /// 150 and becomes 1.5. Parsing uses the current culture, and text that does not parse,
        /// such as "abc", shows the error message and leaves the zoom unchanged.
        /// </summary>
        private void tZoom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Return)
                {
                    this.editor.Zoom = (float) (Convert.ToDouble(this.tZoom.Text.Replace("%", "")) / 100.0);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Picking a list entry applies it the same way, for example "25%" sets Zoom to 0.25.
        /// </summary>
        private void tZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.editor.Zoom = (float) (Convert.ToDouble(this.tZoom.Text.Replace("%", "")) / 100.0);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Doubles the scale and writes it back as percent text: 1.5 becomes 3, shown as "300%".
        /// </summary>
        private void tZoomIn_Click(object sender, EventArgs e)
        {
            try
            {
                this.editor.Zoom *= 2f;
                this.tZoom.Text = this.editor.Zoom.ToString("0%");
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Halves the scale: 0.5 becomes 0.25, shown by the "0%" format as "25%".
        /// </summary>
        private void tZoomOut_Click(object sender, EventArgs e)
        {
            try
            {
                this.editor.Zoom /= 2f;
                this.tZoom.Text = this.editor.Zoom.ToString("0%");
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void UndoAction()
        {
        }

        /// <summary>
        /// Called during COM unregistration of the assembly with the type being removed.
        /// </summary>
        [System.Runtime.InteropServices.ComUnregisterFunction]
        public static void UnRegister(Type t)
        {
            BizDraw.Interop.ComRegistration.UnRegisterControl(t);
        }

    }
}
