/*
 * An editor for a set of LED matrix frames. StockMatrix holds the frames, ViewMatrix is the frame
 * at index SelectPage that is shown and edited, and WorkMatrix is the clipboard for cut, copy and
 * paste. Each edit button calls one operation on ViewMatrix and then repaints the picture box. The
 * Paint handler draws every cell at the CellW by CellH size that SetCellSize picks from the zoom
 * choice. Navigation, add, delete and timer playback change SelectPage, fetch ViewMatrix again
 * from the set and keep TB_Page in step. New, LoadCSV and Pict replace the size, the whole set or
 * the current frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LEDEdit
{
    /// <summary>
    /// LED Matrix editor
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Clipboard frame. It is rebuilt at the current size whenever New or LoadCSV changes the
        /// size.
        /// </summary>
        private Matrix1 WorkMatrix;
        /// <summary>
        /// Frame on show. Navigation handlers always fetch it from StockMatrix at SelectPage.
        /// </summary>
        private Matrix1 ViewMatrix;
        /// <summary>
        /// The frame set. LoadCSV replaces it whole, and New clears and refills it.
        /// </summary>
        private LEDMatrix StockMatrix;
        /// <summary>
        /// Width and height in cells, used for new frames, the clipboard and picture import.
        /// </summary>
        private int SizeX, SizeY;
        /// <summary>
        /// Passed to each Matrix1 and LEDMatrix made here, and taken from Form2 or from a loaded
        /// file.
        /// </summary>
        private int MaxNum;
        /// <summary>
        /// ARGB value for lit cells when painting, also stored in the set as its Color.
        /// </summary>
        private int CellColor;
        /// <summary>
        /// Cell size in pixels. Mouse coordinates are divided by these, so they must stay at least
        /// 1, which SetCellSize keeps in every case.
        /// </summary>
        private int CellW, CellH;
        private bool CellType; // 0:confromal 1:Circle
        /// <summary>
        /// Zero-based frame index, mirrored in TB_Page. The handlers keep it between 0 and
        /// GetMaxPattern() - 1.
        /// </summary>
        private int SelectPage;
        private bool fAnimate;
        private bool fMouseDown;

        public Form1()
        {
            SelectPage = 0;
            SizeX = 16;
            SizeY = 16;
            MaxNum = 1;
            CellW = 16;
            CellH = 16;
            CellColor = System.Drawing.Color.Red.ToArgb();
            CellType = false;
            fMouseDown = false;
            WorkMatrix = new Matrix1(SizeX, SizeY, MaxNum);
            StockMatrix = new LEDMatrix(SizeX, SizeY, CellType, MaxNum, CellColor);
            // The frame is taken from the set before InitializeComponent, so a paint or zoom
            // handler that runs there has a frame to read.
            ViewMatrix = StockMatrix.GetMatrix(0);
            InitializeComponent();
            TB_Page.Text = SelectPage.ToString();
            // Setting the index raises SelectedIndexChanged, so SetCellSize runs here and needs
            // ViewMatrix and pictureBox1 to exist already.
            TS_CB_Zoom.SelectedIndex = 0;
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox OutText;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button Check;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button BtAdd;
        private System.Windows.Forms.Button BtDel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TB_intarval;
        private System.Windows.Forms.Button BtPlay;
        private System.Windows.Forms.Button BtFoward;
        private System.Windows.Forms.Button BtRev;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem TS_File;
        private System.Windows.Forms.ToolStripMenuItem TS_New;
        private System.Windows.Forms.ToolStripMenuItem TS_LoadCSV;
        private System.Windows.Forms.ToolStripMenuItem TS_Edit;
        private System.Windows.Forms.ToolStripMenuItem TS_Cut;
        private System.Windows.Forms.ToolStripMenuItem TS_Copy;
        private System.Windows.Forms.ToolStripMenuItem TS_Paste;
        private System.Windows.Forms.TextBox TB_Page;
        private System.Windows.Forms.Button BTstop;
        private System.Windows.Forms.ToolStripMenuItem TS_Zoom;
        private System.Windows.Forms.ToolStripComboBox TS_CB_Zoom;
        private System.Windows.Forms.ToolStripMenuItem TS_SaveCSV;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox CB_Type;
        private System.Windows.Forms.Button btColor;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btAllPlus;
        private System.Windows.Forms.Button btRevV;
        private System.Windows.Forms.Button btRevH;
        private System.Windows.Forms.Button RotR;
        private System.Windows.Forms.Button RotL;
        private System.Windows.Forms.Button RotD;
        private System.Windows.Forms.Button RotU;
        private System.Windows.Forms.Button BtAllOn;
        private System.Windows.Forms.Button BtAllOff;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button btPic;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.panel1 = new System.Windows.Forms.Panel();
            this.OutText = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btColor = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btAllPlus = new System.Windows.Forms.Button();
            this.btRevV = new System.Windows.Forms.Button();
            this.btRevH = new System.Windows.Forms.Button();
            this.RotR = new System.Windows.Forms.Button();
            this.RotL = new System.Windows.Forms.Button();
            this.RotD = new System.Windows.Forms.Button();
            this.RotU = new System.Windows.Forms.Button();
            this.BtAllOn = new System.Windows.Forms.Button();
            this.BtAllOff = new System.Windows.Forms.Button();
            this.CB_Type = new System.Windows.Forms.CheckBox();
            this.BTstop = new System.Windows.Forms.Button();
            this.TB_Page = new System.Windows.Forms.TextBox();
            this.BtAdd = new System.Windows.Forms.Button();
            this.BtDel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.TB_intarval = new System.Windows.Forms.TextBox();
            this.BtPlay = new System.Windows.Forms.Button();
            this.BtFoward = new System.Windows.Forms.Button();
            this.BtRev = new System.Windows.Forms.Button();
            this.Check = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.TS_File = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_New = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_LoadCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_SaveCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_Zoom = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_CB_Zoom = new System.Windows.Forms.ToolStripComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btPic = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.OutText);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 224);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(485, 120);
            this.panel1.TabIndex = 0;
            // 
            // OutText
            // 
            this.OutText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutText.Location = new System.Drawing.Point(0, 51);
            this.OutText.Multiline = true;
            this.OutText.Name = "OutText";
            this.OutText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OutText.Size = new System.Drawing.Size(485, 69);
            this.OutText.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btPic);
            this.panel2.Controls.Add(this.btColor);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.CB_Type);
            this.panel2.Controls.Add(this.BTstop);
            this.panel2.Controls.Add(this.TB_Page);
            this.panel2.Controls.Add(this.BtAdd);
            this.panel2.Controls.Add(this.BtDel);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.TB_intarval);
            this.panel2.Controls.Add(this.BtPlay);
            this.panel2.Controls.Add(this.BtFoward);
            this.panel2.Controls.Add(this.BtRev);
            this.panel2.Controls.Add(this.Check);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(485, 51);
            this.panel2.TabIndex = 0;
            // 
            // btColor
            // 
            this.btColor.BackColor = System.Drawing.Color.Red;
            this.btColor.Location = new System.Drawing.Point(150, 25);
            this.btColor.Name = "btColor";
            this.btColor.Size = new System.Drawing.Size(49, 22);
            this.btColor.TabIndex = 23;
            this.btColor.Text = "Color";
            this.btColor.UseVisualStyleBackColor = false;
            this.btColor.Click += new System.EventHandler(this.btColor_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btAllPlus);
            this.panel3.Controls.Add(this.btRevV);
            this.panel3.Controls.Add(this.btRevH);
            this.panel3.Controls.Add(this.RotR);
            this.panel3.Controls.Add(this.RotL);
            this.panel3.Controls.Add(this.RotD);
            this.panel3.Controls.Add(this.RotU);
            this.panel3.Controls.Add(this.BtAllOn);
            this.panel3.Controls.Add(this.BtAllOff);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(347, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(138, 51);
            this.panel3.TabIndex = 22;
            // 
            // btAllPlus
            // 
            this.btAllPlus.Location = new System.Drawing.Point(114, 2);
            this.btAllPlus.Name = "btAllPlus";
            this.btAllPlus.Size = new System.Drawing.Size(18, 23);
            this.btAllPlus.TabIndex = 27;
            this.btAllPlus.Text = "+";
            this.btAllPlus.UseVisualStyleBackColor = true;
            this.btAllPlus.Click += new System.EventHandler(this.btAllPlus_Click);
            // 
            // btRevV
            // 
            this.btRevV.Location = new System.Drawing.Point(96, 24);
            this.btRevV.Name = "btRevV";
            this.btRevV.Size = new System.Drawing.Size(18, 23);
            this.btRevV.TabIndex = 26;
            this.btRevV.Text = "V";
            this.btRevV.UseVisualStyleBackColor = true;
            this.btRevV.Click += new System.EventHandler(this.btRevV_Click);
            // 
            // btRevH
            // 
            this.btRevH.Location = new System.Drawing.Point(96, 2);
            this.btRevH.Name = "btRevH";
            this.btRevH.Size = new System.Drawing.Size(18, 23);
            this.btRevH.TabIndex = 25;
            this.btRevH.Text = "H";
            this.btRevH.UseVisualStyleBackColor = true;
            this.btRevH.Click += new System.EventHandler(this.btRevH_Click);
            // 
            // RotR
            // 
            this.RotR.Location = new System.Drawing.Point(80, 13);
            this.RotR.Name = "RotR";
            this.RotR.Size = new System.Drawing.Size(17, 23);
            this.RotR.TabIndex = 24;
            this.RotR.Text = "R";
            this.RotR.UseVisualStyleBackColor = true;
            this.RotR.Click += new System.EventHandler(this.RotR_Click);
            // 
            // RotL
            // 
            this.RotL.Location = new System.Drawing.Point(47, 13);
            this.RotL.Name = "RotL";
            this.RotL.Size = new System.Drawing.Size(17, 23);
            this.RotL.TabIndex = 23;
            this.RotL.Text = "L";
            this.RotL.UseVisualStyleBackColor = true;
            this.RotL.Click += new System.EventHandler(this.RotL_Click);
            // 
            // RotD
            // 
            this.RotD.Location = new System.Drawing.Point(63, 24);
            this.RotD.Name = "RotD";
            this.RotD.Size = new System.Drawing.Size(17, 23);
            this.RotD.TabIndex = 22;
            this.RotD.Text = "D";
            this.RotD.UseVisualStyleBackColor = true;
            this.RotD.Click += new System.EventHandler(this.RotD_Click);
            // 
            // RotU
            // 
            this.RotU.Location = new System.Drawing.Point(63, 2);
            this.RotU.Name = "RotU";
            this.RotU.Size = new System.Drawing.Size(17, 23);
            this.RotU.TabIndex = 21;
            this.RotU.Text = "U";
            this.RotU.UseVisualStyleBackColor = true;
            this.RotU.Click += new System.EventHandler(this.RotU_Click);
            // 
            // BtAllOn
            // 
            this.BtAllOn.Location = new System.Drawing.Point(6, 26);
            this.BtAllOn.Name = "BtAllOn";
            this.BtAllOn.Size = new System.Drawing.Size(40, 23);
            this.BtAllOn.TabIndex = 20;
            this.BtAllOn.Text = "Fill";
            this.BtAllOn.UseVisualStyleBackColor = true;
            this.BtAllOn.Click += new System.EventHandler(this.BtAllOn_Click);
            // 
            // BtAllOff
            // 
            this.BtAllOff.Location = new System.Drawing.Point(6, 2);
            this.BtAllOff.Name = "BtAllOff";
            this.BtAllOff.Size = new System.Drawing.Size(40, 23);
            this.BtAllOff.TabIndex = 19;
            this.BtAllOff.Text = "Clear";
            this.BtAllOff.UseVisualStyleBackColor = true;
            this.BtAllOff.Click += new System.EventHandler(this.BtAllOff_Click);
            // 
            // CB_Type
            // 
            this.CB_Type.AutoSize = true;
            this.CB_Type.Location = new System.Drawing.Point(150, 7);
            this.CB_Type.Name = "CB_Type";
            this.CB_Type.Size = new System.Drawing.Size(49, 16);
            this.CB_Type.TabIndex = 20;
            this.CB_Type.Text = "Type";
            this.CB_Type.UseVisualStyleBackColor = true;
            this.CB_Type.CheckedChanged += new System.EventHandler(this.CB_Type_CheckedChanged);
            // 
            // BTstop
            // 
            this.BTstop.Location = new System.Drawing.Point(83, 25);
            this.BTstop.Name = "BTstop";
            this.BTstop.Size = new System.Drawing.Size(26, 23);
            this.BTstop.TabIndex = 11;
            this.BTstop.Text = "[]";
            this.BTstop.UseVisualStyleBackColor = true;
            this.BTstop.Click += new System.EventHandler(this.BTstop_Click);
            // 
            // TB_Page
            // 
            this.TB_Page.Location = new System.Drawing.Point(23, 26);
            this.TB_Page.Name = "TB_Page";
            this.TB_Page.Size = new System.Drawing.Size(29, 19);
            this.TB_Page.TabIndex = 10;
            this.TB_Page.Text = "0";
            this.TB_Page.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BtAdd
            // 
            this.BtAdd.Location = new System.Drawing.Point(0, 0);
            this.BtAdd.Name = "BtAdd";
            this.BtAdd.Size = new System.Drawing.Size(38, 23);
            this.BtAdd.TabIndex = 9;
            this.BtAdd.Text = "Add";
            this.BtAdd.UseVisualStyleBackColor = true;
            this.BtAdd.Click += new System.EventHandler(this.BtAdd_Click);
            // 
            // BtDel
            // 
            this.BtDel.Location = new System.Drawing.Point(41, 0);
            this.BtDel.Name = "BtDel";
            this.BtDel.Size = new System.Drawing.Size(36, 23);
            this.BtDel.TabIndex = 8;
            this.BtDel.Text = "Del";
            this.BtDel.UseVisualStyleBackColor = true;
            this.BtDel.Click += new System.EventHandler(this.BtDel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(124, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "ms";
            // 
            // TB_intarval
            // 
            this.TB_intarval.Location = new System.Drawing.Point(83, 5);
            this.TB_intarval.Name = "TB_intarval";
            this.TB_intarval.Size = new System.Drawing.Size(35, 19);
            this.TB_intarval.TabIndex = 6;
            this.TB_intarval.Text = "200";
            this.TB_intarval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BtPlay
            // 
            this.BtPlay.Location = new System.Drawing.Point(115, 25);
            this.BtPlay.Name = "BtPlay";
            this.BtPlay.Size = new System.Drawing.Size(29, 23);
            this.BtPlay.TabIndex = 5;
            this.BtPlay.Text = "|>";
            this.BtPlay.UseVisualStyleBackColor = true;
            this.BtPlay.Click += new System.EventHandler(this.BtPlay_Click);
            // 
            // BtFoward
            // 
            this.BtFoward.Location = new System.Drawing.Point(54, 24);
            this.BtFoward.Name = "BtFoward";
            this.BtFoward.Size = new System.Drawing.Size(23, 23);
            this.BtFoward.TabIndex = 4;
            this.BtFoward.Text = ">";
            this.BtFoward.UseVisualStyleBackColor = true;
            this.BtFoward.Click += new System.EventHandler(this.BtFoward_Click);
            // 
            // BtRev
            // 
            this.BtRev.Location = new System.Drawing.Point(0, 24);
            this.BtRev.Name = "BtRev";
            this.BtRev.Size = new System.Drawing.Size(23, 23);
            this.BtRev.TabIndex = 3;
            this.BtRev.Text = "<";
            this.BtRev.UseVisualStyleBackColor = true;
            this.BtRev.Click += new System.EventHandler(this.BtRev_Click);
            // 
            // Check
            // 
            this.Check.Location = new System.Drawing.Point(205, 1);
            this.Check.Name = "Check";
            this.Check.Size = new System.Drawing.Size(52, 23);
            this.Check.TabIndex = 0;
            this.Check.Text = "ToHex";
            this.Check.UseVisualStyleBackColor = true;
            this.Check.Click += new System.EventHandler(this.Check_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(485, 198);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.TS_File, this.TS_Edit, 
                     this.TS_Zoom});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(485, 26);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // TS_File
            // 
            this.TS_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.TS_New, this.TS_LoadCSV, 
                     this.TS_SaveCSV});
            this.TS_File.Name = "TS_File";
            this.TS_File.Size = new System.Drawing.Size(40, 22);
            this.TS_File.Text = "File";
            // 
            // TS_New
            // 
            this.TS_New.Name = "TS_New";
            this.TS_New.Size = new System.Drawing.Size(129, 22);
            this.TS_New.Text = "New";
            this.TS_New.Click += new System.EventHandler(this.TS_New_Click);
            // 
            // TS_LoadCSV
            // 
            this.TS_LoadCSV.Name = "TS_LoadCSV";
            this.TS_LoadCSV.Size = new System.Drawing.Size(129, 22);
            this.TS_LoadCSV.Text = "LoadCSV";
            this.TS_LoadCSV.Click += new System.EventHandler(this.TS_Load_Click);
            // 
            // TS_SaveCSV
            // 
            this.TS_SaveCSV.Name = "TS_SaveCSV";
            this.TS_SaveCSV.Size = new System.Drawing.Size(129, 22);
            this.TS_SaveCSV.Text = "SaveCSV";
            this.TS_SaveCSV.Click += new System.EventHandler(this.TS_SaveCSV_Click);
            // 
            // TS_Edit
            // 
            this.TS_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.TS_Cut, 
                     this.TS_Copy, this.TS_Paste});
            this.TS_Edit.Name = "TS_Edit";
            this.TS_Edit.Size = new System.Drawing.Size(42, 22);
            this.TS_Edit.Text = "Edit";
            // 
            // TS_Cut
            // 
            this.TS_Cut.Name = "TS_Cut";
            this.TS_Cut.ShortcutKeyDisplayString = "Ctrl+X";
            this.TS_Cut.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
            this.TS_Cut.Size = new System.Drawing.Size(155, 22);
            this.TS_Cut.Text = "Cut";
            this.TS_Cut.Click += new System.EventHandler(this.TS_Cut_Click);
            // 
            // TS_Copy
            // 
            this.TS_Copy.Name = "TS_Copy";
            this.TS_Copy.ShortcutKeyDisplayString = "Ctrl+C";
            this.TS_Copy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.TS_Copy.Size = new System.Drawing.Size(155, 22);
            this.TS_Copy.Text = "Copy";
            this.TS_Copy.Click += new System.EventHandler(this.TS_Copy_Click);
            // 
            // TS_Paste
            // 
            this.TS_Paste.Name = "TS_Paste";
            this.TS_Paste.ShortcutKeyDisplayString = "Ctrl+V";
            this.TS_Paste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.TS_Paste.Size = new System.Drawing.Size(155, 22);
            this.TS_Paste.Text = "Paste";
            this.TS_Paste.Click += new System.EventHandler(this.TS_Paste_Click);
            // 
            // TS_Zoom
            // 
            this.TS_Zoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.TS_CB_Zoom});
            this.TS_Zoom.Name = "TS_Zoom";
            this.TS_Zoom.Size = new System.Drawing.Size(54, 22);
            this.TS_Zoom.Text = "Zoom";
            // 
            // TS_CB_Zoom
            // 
            this.TS_CB_Zoom.Items.AddRange(new object[] {"Auto", "50%", "100%", "150%", "200%"});
            this.TS_CB_Zoom.Name = "TS_CB_Zoom";
            this.TS_CB_Zoom.Size = new System.Drawing.Size(121, 26);
            this.TS_CB_Zoom.SelectedIndexChanged += new System.EventHandler(this.TS_CB_Zoom_SelectedIndexChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btPic
            // 
            this.btPic.Location = new System.Drawing.Point(205, 25);
            this.btPic.Name = "btPic";
            this.btPic.Size = new System.Drawing.Size(52, 23);
            this.btPic.TabIndex = 24;
            this.btPic.Text = "Pict";
            this.btPic.UseVisualStyleBackColor = true;
            this.btPic.Click += new System.EventHandler(this.btPict_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 344);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "LEDmatrixer";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Add's return value becomes the frame on show, and the selection moves to the last index.
        /// With three frames after adding, SelectPage becomes 2.
        /// </summary>
        private void BtAdd_Click(object sender, EventArgs e)
        {
            ViewMatrix = StockMatrix.Add(SizeX, SizeY, MaxNum);
            SelectPage = StockMatrix.GetMaxPattern() - 1;
            TB_Page.Text = SelectPage.ToString();
            pictureBox1.Refresh();
        }

        private void BtDel_Click(object sender, EventArgs e)
        {
            // Frame 0 can't be deleted, so the set never loses its first frame. Deleting frame 3
            // then shows frame 2.
            if (SelectPage <= 0)
                return;

            StockMatrix.Remove(SelectPage);
            SelectPage--;
            TB_Page.Text = SelectPage.ToString();
            ViewMatrix = StockMatrix.GetMatrix(SelectPage);
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Cell (x, y) starts at pixel (x * CellW, y * CellH). Its fill is CellW - 1 wide, and the
        /// border rectangle of that width spans CellW pixels. With 16-pixel cells, cell 2 is filled
        /// over pixels 32 to 46 and bordered up to 47.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // A shared system pen, so it is not disposed with the two brushes made for each paint.
            System.Drawing.Pen BorderPen = System.Drawing.SystemPens.ControlDarkDark;
            System.Drawing.SolidBrush CellBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(CellColor));
            System.Drawing.SolidBrush BgBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            for (int y = 0; y < ViewMatrix.GetSizeY(); y++) {
                for (int x = 0; x < ViewMatrix.GetSizeX(); x++) {
                    // Any nonzero value counts as lit.
                    if (ViewMatrix.GetXY(x, y) != 0) {
                        // The round style first blacks the whole cell so the corners outside the
                        // ellipse match unlit cells. The style is read from the checkbox at paint
                        // time, so toggling it only needs a repaint.
                        if (CB_Type.Checked)
                        {
                            g.FillRectangle( BgBrush, x * CellW, y * CellH, CellW - 1, CellH - 1 );
                            g.FillEllipse( CellBrush, x * CellW, y * CellH, CellW - 1, CellH - 1 );
                        }
                        else
                            g.FillRectangle( CellBrush, x * CellW, y * CellH, CellW - 1, CellH - 1 );
                    }
                    else
                        g.FillRectangle( BgBrush, x * CellW, y * CellH, CellW - 1, CellH - 1 );
                    g.DrawRectangle(BorderPen, x * CellW, y * CellH, CellW - 1, CellH - 1);
                }
            }
            CellBrush.Dispose();
            BgBrush.Dispose();
        }

        private void SetCellSize()
        {
            // Index -1, before any choice is made, falls to the default case, which is Auto.
            switch (TS_CB_Zoom.SelectedIndex )
            {
            case 0: // Auto
            default:
                // Auto zoom fits the whole matrix into the picture box; a 485x198 box with a 16x16
                // matrix gives cells 30 wide and 12 high. Integer division leaves the remainder
                // unused, and a box narrower than the matrix still gets cells one pixel in size.
                CellW = Math.Max(1, pictureBox1.Width / ViewMatrix.GetSizeX());
                CellH = Math.Max(1, pictureBox1.Height / ViewMatrix.GetSizeY());
                break;
            // The fixed entries give square cells of 8, 16, 24 and 32 pixels, so 100% means
            // 16-pixel cells.
            case 1:
                CellW = 8;
                CellH = 8;
                break;
            case 2:
                CellW = 16;
                CellH = 16;
                break;
            case 3:
                CellW = 24;
                CellH = 24;
                break;
            case 4:
                CellW = 32;
                CellH = 32;
                break;
            }
        }

        private void TS_CB_Zoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCellSize();
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Pixels map to cells by integer division. A click at (40, 20) with 16-pixel cells hits
        /// cell (2, 1). Each click calls PlusXY once.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            fMouseDown = true;
            int x = e.X / CellW;
            int y = e.Y / CellH;
            ViewMatrix.PlusXY( x, y );
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Auto zoom depends on the box size, so the cell size is worked out again on every resize.
        /// </summary>
        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            SetCellSize();
            pictureBox1.Refresh();
        }

        private void BtAllOff_Click(object sender, EventArgs e)
        {
            // Clear sets every cell to 0, and Fill sets every cell to 1.
            ViewMatrix.Fill(0);
            pictureBox1.Refresh();
        }

        private void BtAllOn_Click(object sender, EventArgs e)
        {
            ViewMatrix.Fill(1);
            pictureBox1.Refresh();
        }

        private void RotU_Click(object sender, EventArgs e)
        {
            // The rotate buttons and the H, V and + buttons each apply one operation to ViewMatrix
            // and repaint.
            ViewMatrix.RotateUp();
            pictureBox1.Refresh();
        }

        private void RotD_Click(object sender, EventArgs e)
        {
            ViewMatrix.RotateDown();
            pictureBox1.Refresh();
        }

        private void RotL_Click(object sender, EventArgs e)
        {
            ViewMatrix.RotateLeft();
            pictureBox1.Refresh();
        }

        private void RotR_Click(object sender, EventArgs e)
        {
            ViewMatrix.RotateRight();
            pictureBox1.Refresh();
        }

        private void btRevH_Click(object sender, EventArgs e)
        {
            ViewMatrix.ReverseH();
            pictureBox1.Refresh();
        }

        private void btRevV_Click(object sender, EventArgs e)
        {
            ViewMatrix.ReverseV();
            pictureBox1.Refresh();
        }

        private void btAllPlus_Click(object sender, EventArgs e)
        {
            ViewMatrix.AllPlus();
            pictureBox1.Refresh();
        }

        private void BtRev_Click(object sender, EventArgs e)
        {
            // Stops at frame 0 rather than wrapping round.
            if (SelectPage < 1)
                return;
            SelectPage--;
            TB_Page.Text = SelectPage.ToString();
            ViewMatrix = StockMatrix.GetMatrix(SelectPage);
            pictureBox1.Refresh();
        }

        private void BtFoward_Click(object sender, EventArgs e)
        {
            // The last index is GetMaxPattern() - 1, so with four frames stepping stops at 3.
            if (SelectPage >= StockMatrix.GetMaxPattern() - 1)
                return;
            SelectPage++;
            TB_Page.Text = SelectPage.ToString();
            ViewMatrix = StockMatrix.GetMatrix(SelectPage);
            pictureBox1.Refresh();
        }

        private void TS_Cut_Click(object sender, EventArgs e)
        {
            // The frame is copied to the clipboard before it is cleared; in the other order the
            // clipboard would get an empty frame.
            WorkMatrix.Copy( ViewMatrix );
            ViewMatrix.Clear();
            pictureBox1.Refresh();
        }

        private void TS_Copy_Click(object sender, EventArgs e)
        {
            WorkMatrix.Copy( ViewMatrix );
            pictureBox1.Refresh();
        }

        private void TS_Paste_Click(object sender, EventArgs e)
        {
            // The direction is the reverse of Copy: the clipboard is the source and the frame on
            // show is overwritten.
            ViewMatrix.Copy( WorkMatrix );
            pictureBox1.Refresh();
        }

        private void TS_New_Click(object sender, EventArgs e)
        {
            Form2 NewForm = new Form2();
            // Sizes and frames change only when the dialog returns OK; cancelling leaves
            // everything as it was.
            if( System.Windows.Forms.DialogResult.OK == NewForm.ShowDialog() )
            {
                SizeX = NewForm.GetSizeX();
                SizeY = NewForm.GetSizeY();
                MaxNum = NewForm.GetMaxNum();
                WorkMatrix = new Matrix1(SizeX, SizeY, MaxNum);
                SelectPage = 0;
                TB_Page.Text = SelectPage.ToString();

                // The set is emptied and given one blank frame at the new size, so frame 0 always
                // exists afterwards.
                StockMatrix.Clear();
                StockMatrix.Add( SizeX, SizeY, MaxNum );
                ViewMatrix = StockMatrix.GetMatrix( 0 );
                // A new size changes the Auto cell size, so it is worked out before the repaint.
                SetCellSize();
                pictureBox1.Refresh();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // on both outcomes.
            NewForm.Dispose();
        }

        private void TS_Load_Click(object sender, EventArgs e)
        {
            if( System.Windows.Forms.DialogResult.OK == openFileDialog1.ShowDialog() )
                {
                    // The file is read into a set of its own, so one that does not parse is
                    // reported and the frames being edited stay as they were.
                    LEDMatrix Loaded = new LEDMatrix();
                    try
                    {
                        Loaded.LoadCSV(openFileDialog1.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                    StockMatrix = Loaded;
                    // The loaded set is edited at its own size and shown from frame 0, as after
                    // New.
                    SizeX = StockMatrix.SizeX;
                    SizeY = StockMatrix.SizeY;
                    MaxNum = StockMatrix.MaxNum;
                    WorkMatrix = new Matrix1(SizeX, SizeY, MaxNum);
                    SelectPage = 0;
                    TB_Page.Text = SelectPage.ToString();
                    ViewMatrix = StockMatrix.GetMatrix(SelectPage);
                    // The colour comes from the file, and the button is set to match so the two
                    // stay in step.
                    CellColor = StockMatrix.Color;
                    btColor.BackColor=System.Drawing.Color.FromArgb(CellColor);
                    // The loaded size may differ from the previous one, so the Auto cell size is
                    // worked out again.
                    SetCellSize();
                    pictureBox1.Refresh();
                }
        }

        private void TS_SaveCSV_Click(object sender, EventArgs e)
        {
            if( System.Windows.Forms.DialogResult.OK == saveFileDialog1.ShowDialog() )
                {
                    // A file that cannot be written is reported, and the frames stay open to be
                    // saved elsewhere.
                    try
                    {
                        StockMatrix.SaveCSV(saveFileDialog1.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
        }

        private void Check_Click(object sender, EventArgs e)
        {
            // Output is appended, so repeated clicks build a log. Each click adds four encodings
            // of the frame on show, labelled H1, H2, V1 and V2, each on its own line.
            OutText.Text = OutText.Text+"H1:"+ViewMatrix.ToHexHorison()+
            "\r\nH2:"+ViewMatrix.ToHexHorison2()+
            "\r\nV1:"+ViewMatrix.ToHexVertical()+
            "\r\nV2:"+ViewMatrix.ToHexVertical2()+"\r\n";
        }

        private void BTstop_Click(object sender, EventArgs e)
        {
            fAnimate = false;
            // Disabling the timer stops the ticks, and the frame where playback stopped stays
            // selected.
            timer1.Enabled = false;
        }

        private void BtPlay_Click(object sender, EventArgs e)
        {
            // The interval is read from the text box on each play; text that is not a whole number
            // above zero, which the timer would refuse, leaves the animation stopped.
            int Interval;
            if (int.TryParse(TB_intarval.Text, out Interval) == false || Interval <= 0)
                return;
            fAnimate = true;
            timer1.Interval = Interval;
            // Enabling starts the ticks; each one then steps a frame.
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Playback wraps round: with three frames the sequence is 0, 1, 2, 0. A single frame
            // stays at 0.
            SelectPage++;
            if( SelectPage >= StockMatrix.GetMaxPattern() )
                SelectPage = 0;
            ViewMatrix = StockMatrix.GetMatrix(SelectPage);
            TB_Page.Text = SelectPage.ToString();
            pictureBox1.Refresh();
        }

        private void CB_Type_CheckedChanged(object sender, EventArgs e)
        {
            pictureBox1.Refresh();
        }

        private void btColor_Click(object sender, EventArgs e)
        {
            if( System.Windows.Forms.DialogResult.OK == colorDialog1.ShowDialog() )
                {
                    btColor.BackColor = colorDialog1.Color;
                    CellColor = colorDialog1.Color.ToArgb();
                    // The colour is stored in the set too, in the field that LoadCSV reads back
                    // into CellColor.
                    StockMatrix.Color = CellColor;
                    pictureBox1.Refresh();
            }
        }

        private void btPict_Click(object sender, EventArgs e)
        {
            if( openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                Bitmap srcImage;
                try
                {
                    srcImage = new Bitmap( openFileDialog1.FileName );
                }
                catch (ArgumentException ex)
                {
                    // A file that is not a picture is reported and the frame is left as it was.
                    MessageBox.Show(ex.Message);
                    return;
                }
                // The picture is scaled to exactly SizeX by SizeY pixels, so each pixel maps to
                // one cell whatever the source size.
                Bitmap img = new Bitmap( srcImage, SizeX, SizeY );
                for (int y = 0; y < SizeY; y++) {
                    for (int x = 0; x < SizeX; x++)
                    {
                        // GetBrightness gives 0 to 1. A pixel above 0.5 becomes 1, and exactly 0.5
                        // or darker becomes 0, so every cell of the frame is overwritten.
                        if( 0.5 < img.GetPixel(x,y).GetBrightness() )
                            ViewMatrix.SetXY(x,y,1);
                        else
                            ViewMatrix.SetXY(x,y,0);
                    }
                }
                // Both bitmaps are disposed once the cells are set; the scaled copy is no longer
                // needed.
                img.Dispose();
                srcImage.Dispose();
                pictureBox1.Refresh();
            }
        }
    }
}
