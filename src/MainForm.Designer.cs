namespace CableTester
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webSiteToolStripMenuItem;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savePDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createCSVReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.italianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ReadFromCableTester = new System.Windows.Forms.Button();
            this.WriteToCableTester = new System.Windows.Forms.Button();
            this.Delete_Test = new System.Windows.Forms.Button();
            this.Delete_All_Tests = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.TestName = new System.Windows.Forms.Label();
            this.FileSelectValue = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FlashFileName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.Load_File = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.Begin_Download = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_StatusLog = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(692, 24);
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileToolStripMenuItem,
            this.saveFileToolStripMenuItem,
            this.saveImageToolStripMenuItem,
            this.printImageToolStripMenuItem,
            this.savePDFToolStripMenuItem,
            this.createCSVReportToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
            this.openFileToolStripMenuItem.Click += new System.EventHandler(this.openFileToolStripMenuItem_Click);
            this.saveFileToolStripMenuItem.Name = "saveFileToolStripMenuItem";
            this.saveFileToolStripMenuItem.Click += new System.EventHandler(this.saveFileToolStripMenuItem_Click);
            this.saveImageToolStripMenuItem.Name = "saveImageToolStripMenuItem";
            this.saveImageToolStripMenuItem.Click += new System.EventHandler(this.saveImageToolStripMenuItem_Click);
            this.printImageToolStripMenuItem.Name = "printImageToolStripMenuItem";
            this.printImageToolStripMenuItem.Click += new System.EventHandler(this.printImageToolStripMenuItem_Click);
            this.savePDFToolStripMenuItem.Name = "savePDFToolStripMenuItem";
            this.savePDFToolStripMenuItem.Click += new System.EventHandler(this.savePDFToolStripMenuItem_Click);
            this.createCSVReportToolStripMenuItem.Name = "createCSVReportToolStripMenuItem";
            this.createCSVReportToolStripMenuItem.Click += new System.EventHandler(this.createCSVReportToolStripMenuItem_Click);
            //
            // languageToolStripMenuItem: one item for each language the string tables hold
            //
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.chineseToolStripMenuItem,
            this.italianToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            this.chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
            this.chineseToolStripMenuItem.Text = "中文";
            this.chineseToolStripMenuItem.Click += new System.EventHandler(this.chineseToolStripMenuItem_Click);
            this.italianToolStripMenuItem.Name = "italianToolStripMenuItem";
            this.italianToolStripMenuItem.Text = "Italiano";
            this.italianToolStripMenuItem.Click += new System.EventHandler(this.italianToolStripMenuItem_Click);
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.manualToolStripMenuItem,
            this.webSiteToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            this.webSiteToolStripMenuItem.Name = "webSiteToolStripMenuItem";
            this.webSiteToolStripMenuItem.Text = "Web Site";
            this.webSiteToolStripMenuItem.Click += new System.EventHandler(this.webSiteToolStripMenuItem_Click);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.ReadFromCableTester);
            this.groupBox1.Controls.Add(this.WriteToCableTester);
            this.groupBox1.Controls.Add(this.Delete_Test);
            this.groupBox1.Controls.Add(this.Delete_All_Tests);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.TestName);
            this.groupBox1.Controls.Add(this.FileSelectValue);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.FlashFileName);
            this.groupBox1.Location = new System.Drawing.Point(12, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 290);
            this.ReadFromCableTester.Location = new System.Drawing.Point(10, 22);
            this.ReadFromCableTester.Name = "ReadFromCableTester";
            this.ReadFromCableTester.Size = new System.Drawing.Size(150, 28);
            this.ReadFromCableTester.Click += new System.EventHandler(this.ReadFromCableTester_Click);
            this.WriteToCableTester.Location = new System.Drawing.Point(170, 22);
            this.WriteToCableTester.Name = "WriteToCableTester";
            this.WriteToCableTester.Size = new System.Drawing.Size(150, 28);
            this.WriteToCableTester.Click += new System.EventHandler(this.WriteToCableTester_Click);
            this.Delete_Test.Location = new System.Drawing.Point(10, 56);
            this.Delete_Test.Name = "Delete_Test";
            this.Delete_Test.Size = new System.Drawing.Size(150, 28);
            this.Delete_Test.Click += new System.EventHandler(this.Delete_Test_Click_1);
            this.Delete_All_Tests.Location = new System.Drawing.Point(170, 56);
            this.Delete_All_Tests.Name = "Delete_All_Tests";
            this.Delete_All_Tests.Size = new System.Drawing.Size(150, 28);
            this.Delete_All_Tests.Click += new System.EventHandler(this.Delete_All_Tests_Click);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 94);
            this.label3.Name = "label3";
            this.TestName.Location = new System.Drawing.Point(110, 94);
            this.TestName.Name = "TestName";
            this.TestName.Size = new System.Drawing.Size(210, 18);
            this.FileSelectValue.Location = new System.Drawing.Point(10, 116);
            this.FileSelectValue.Name = "FileSelectValue";
            this.FileSelectValue.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.FileSelectValue.Size = new System.Drawing.Size(310, 134);
            this.FileSelectValue.SelectedIndexChanged += new System.EventHandler(this.FileSelectValue_SelectedIndexChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 262);
            this.label1.Name = "label1";
            this.FlashFileName.Location = new System.Drawing.Point(130, 262);
            this.FlashFileName.Name = "FlashFileName";
            this.FlashFileName.Size = new System.Drawing.Size(190, 18);
            //
            // label2 and groupBox2: the tester's screen, 320 x 240, that graphicsObj draws on
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(360, 34);
            this.label2.Name = "label2";
            this.groupBox2.Location = new System.Drawing.Point(360, 52);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(320, 240);
            this.groupBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.Load_File);
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Controls.Add(this.Begin_Download);
            this.groupBox3.Controls.Add(this.progressBar1);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBox_StatusLog);
            this.groupBox3.Location = new System.Drawing.Point(12, 330);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(668, 180);
            this.Load_File.Location = new System.Drawing.Point(10, 22);
            this.Load_File.Name = "Load_File";
            this.Load_File.Size = new System.Drawing.Size(150, 28);
            this.Load_File.Click += new System.EventHandler(this.Load_File_Click_1);
            this.textBox1.Location = new System.Drawing.Point(170, 26);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(320, 20);
            this.Begin_Download.Location = new System.Drawing.Point(508, 22);
            this.Begin_Download.Name = "Begin_Download";
            this.Begin_Download.Size = new System.Drawing.Size(150, 28);
            this.Begin_Download.Click += new System.EventHandler(this.Begin_Download_Click);
            this.progressBar1.Location = new System.Drawing.Point(10, 58);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(648, 16);
            this.progressBar1.Visible = false;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 80);
            this.label4.Name = "label4";
            this.textBox_StatusLog.Location = new System.Drawing.Point(10, 98);
            this.textBox_StatusLog.Multiline = true;
            this.textBox_StatusLog.Name = "textBox_StatusLog";
            this.textBox_StatusLog.ReadOnly = true;
            this.textBox_StatusLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_StatusLog.Size = new System.Drawing.Size(648, 72);
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            //
            // printDocument1
            //
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage_1);
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(692, 545);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
