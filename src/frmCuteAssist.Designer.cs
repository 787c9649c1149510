namespace AlviLio
{
    partial class frmCuteAssist
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dlgDataDir = new System.Windows.Forms.FolderBrowserDialog();
            this.tipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.notifySysTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.dlgPrintPreviewPwds = new System.Windows.Forms.PrintPreviewDialog();
            this.tmrScheduleTasks = new System.Windows.Forms.Timer(this.components);
            this.tmrCheckTime = new System.Windows.Forms.Timer(this.components);
            this.tipTaskStatus = new System.Windows.Forms.ToolTip(this.components);
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.mnuStpApp = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stStpApp = new System.Windows.Forms.StatusStrip();
            this.tsLoginStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.bndSrcTodoList = new System.Windows.Forms.BindingSource(this.components);
            this.dsTodo = new System.Data.DataSet();
            this.dtTodo = new System.Data.DataTable();
            this.colTodoID = new System.Data.DataColumn();
            this.colTodoCategory = new System.Data.DataColumn();
            this.colTodoDesc = new System.Data.DataColumn();
            this.colTodoCompleted = new System.Data.DataColumn();
            this.colTodoDate = new System.Data.DataColumn();
            this.tsLblWorkFolder = new System.Windows.Forms.ToolStripStatusLabel();
            this.todoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.completedDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dateDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.categoryDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imglstExplorer = new System.Windows.Forms.ImageList(this.components);
            this.ViewStyleMenu = new System.Windows.Forms.ContextMenu();
            this.menuLargeIcons = new System.Windows.Forms.MenuItem();
            this.menuThumbails = new System.Windows.Forms.MenuItem();
            this.menuList = new System.Windows.Forms.MenuItem();
            this.menuReport = new System.Windows.Forms.MenuItem();
            this.eventLog1 = new System.Diagnostics.EventLog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tsLblUserCaption = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLblWorkFolderCaption = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.fgfgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.imglstMarkers = new System.Windows.Forms.ImageList(this.components);
            this.printDocTodoList = new System.Drawing.Printing.PrintDocument();
            this.dlgPrintPreviewTodoList = new System.Windows.Forms.PrintPreviewDialog();
            this.tsHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAboutAlviLio = new System.Windows.Forms.ToolStripMenuItem();
            this.tsHowDoI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxtmnuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrPwdExpiryChecker = new System.Windows.Forms.Timer(this.components);
            this.tbDataManager = new System.Windows.Forms.TabControl();
            this.tbPgTasks = new System.Windows.Forms.TabPage();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.lblTasksCount = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.txtFndTaskByDescr = new System.Windows.Forms.TextBox();
            this.btnFindTask = new System.Windows.Forms.Button();
            this.btnPrintAllTasks = new System.Windows.Forms.Button();
            this.grpTaskDetails = new System.Windows.Forms.GroupBox();
            this.lblTaskUpdatedBy = new System.Windows.Forms.Label();
            this.lblTaskUpdatedByCaption = new System.Windows.Forms.Label();
            this.txtTaskDescr = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
            this.btnTaskFont = new System.Windows.Forms.Button();
            this.btnTaskColor = new System.Windows.Forms.Button();
            this.chkEncryptTask = new System.Windows.Forms.CheckBox();
            this.btnEditTasksCategories = new System.Windows.Forms.Button();
            this.cmbTaskCategory = new System.Windows.Forms.ComboBox();
            this.lblTaskCategory = new System.Windows.Forms.Label();
            this.pgTaskProgress = new ExtendedDotNET.Controls.Progress.ProgressBar();
            this.btnIncreaseProgress = new System.Windows.Forms.Button();
            this.btnDecreaseProgress = new System.Windows.Forms.Button();
            this.lblTaskProgress = new System.Windows.Forms.Label();
            this.txtTotalTimeTaken = new System.Windows.Forms.TextBox();
            this.cmbTotalUnitOfTime = new System.Windows.Forms.ComboBox();
            this.lblTimeTaken = new System.Windows.Forms.Label();
            this.txtReminder = new System.Windows.Forms.TextBox();
            this.lblReminder = new System.Windows.Forms.Label();
            this.btnSetReminder = new System.Windows.Forms.Button();
            this.txtTaskName = new System.Windows.Forms.TextBox();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.lblTaskName = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.lblTaskDescr = new System.Windows.Forms.Label();
            this.lblTaskID = new System.Windows.Forms.Label();
            this.txtTaskID = new System.Windows.Forms.TextBox();
            this.lblTaskStatus = new System.Windows.Forms.Label();
            this.cmbTaskStatus = new System.Windows.Forms.ComboBox();
            this.lblDueDate = new System.Windows.Forms.Label();
            this.lblCreatedOnCaption = new System.Windows.Forms.Label();
            this.lblCreatedOn = new System.Windows.Forms.Label();
            this.dtDueDate = new System.Windows.Forms.DateTimePicker();
            this.lblUpdatedOn = new System.Windows.Forms.Label();
            this.lblUpdatedOnCaption = new System.Windows.Forms.Label();
            this.lblDueDateSteps = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lstvwTasks = new System.Windows.Forms.ListView();
            this.colhdrTaskGUID = new System.Windows.Forms.ColumnHeader();
            this.colhdrTaskID = new System.Windows.Forms.ColumnHeader();
            this.colhdrTaskName = new System.Windows.Forms.ColumnHeader();
            this.colhdrTaskCategory = new System.Windows.Forms.ColumnHeader();
            this.colhdrTaskDueDate = new System.Windows.Forms.ColumnHeader();
            this.colhdrTaskStatus = new System.Windows.Forms.ColumnHeader();
            this.colhdrTaskPriority = new System.Windows.Forms.ColumnHeader();
            this.colhdrTaskUpdatedOn = new System.Windows.Forms.ColumnHeader();
            this.btnPrintTask = new System.Windows.Forms.Button();
            this.btnDeleteTask = new System.Windows.Forms.Button();
            this.btnNewTask = new System.Windows.Forms.Button();
            this.btnSaveTask = new System.Windows.Forms.Button();
            this.tbPgNotes = new System.Windows.Forms.TabPage();
            this.grpSearchNotes = new System.Windows.Forms.GroupBox();
            this.rdoSearchTags = new System.Windows.Forms.RadioButton();
            this.rdoSavedSearches = new System.Windows.Forms.RadioButton();
            this.rdoSearchAllNotes = new System.Windows.Forms.RadioButton();
            this.btnSaveSearch = new System.Windows.Forms.Button();
            this.btnAdvancedNoteSearch = new System.Windows.Forms.Button();
            this.txtSearchNotes = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.lblNotesCount = new System.Windows.Forms.Label();
            this.grpNoteDetails = new System.Windows.Forms.GroupBox();
            this.lblNoteUpdatedBy = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.btnNoteFont = new System.Windows.Forms.Button();
            this.btnNoteColor = new System.Windows.Forms.Button();
            this.btnEditNotesTags = new System.Windows.Forms.Button();
            this.rtbNotes = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
            this.fltpnlNoteTags = new System.Windows.Forms.FlowLayoutPanel();
            this.chkEncryptNote = new System.Windows.Forms.CheckBox();
            this.txtNoteID = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtNoteCaption = new System.Windows.Forms.TextBox();
            this.btnAdvancedEdit = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.btnManageCategories = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbNoteCategories = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.lblNoteUpdatedOn = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblNoteCreatedOn = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.btnDeleteAllNotes = new System.Windows.Forms.Button();
            this.btnFindNotes = new System.Windows.Forms.Button();
            this.btnPrintAllNotes = new System.Windows.Forms.Button();
            this.btnRefreshNotes = new System.Windows.Forms.Button();
            this.lstvwNotes = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.btnPrintNote = new System.Windows.Forms.Button();
            this.btnDelNote = new System.Windows.Forms.Button();
            this.btnNewNote = new System.Windows.Forms.Button();
            this.btnSaveNote = new System.Windows.Forms.Button();
            this.tbPgPwds = new System.Windows.Forms.TabPage();
            this.lblPasswordListCount = new System.Windows.Forms.Label();
            this.grpFindPwd = new System.Windows.Forms.GroupBox();
            this.txtFindByText = new System.Windows.Forms.TextBox();
            this.rdoFindByUser = new System.Windows.Forms.RadioButton();
            this.btnFindPwd = new System.Windows.Forms.Button();
            this.rdoFindByWebsite = new System.Windows.Forms.RadioButton();
            this.grpFilterPwds = new System.Windows.Forms.GroupBox();
            this.rdoShowExpiredPwds = new System.Windows.Forms.RadioButton();
            this.cmbPwdStrengths = new System.Windows.Forms.ComboBox();
            this.rdoFilterByPwdStrength = new System.Windows.Forms.RadioButton();
            this.btnFilterPwd = new System.Windows.Forms.Button();
            this.dtFilterPwdFrom = new System.Windows.Forms.DateTimePicker();
            this.rdoFilterPwdByDate = new System.Windows.Forms.RadioButton();
            this.grpEditPwd = new System.Windows.Forms.GroupBox();
            this.lblPwdUpdatedBy = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.imgPwdFlagged = new System.Windows.Forms.PictureBox();
            this.lblPwdExpiredInfo = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtExpiresAfter = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.lblPwdUpdatedOn = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPwdCreatedOn = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtPwdID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnShowHidePwd = new System.Windows.Forms.Button();
            this.btnGenerateNewPwd = new System.Windows.Forms.Button();
            this.pgBarPwdStrength = new ExtendedDotNET.Controls.Progress.ProgressBar();
            this.btnDeleteAllPwds = new System.Windows.Forms.Button();
            this.btnPrintPwdList = new System.Windows.Forms.Button();
            this.btnRefreshPwdList = new System.Windows.Forms.Button();
            this.lstVwPasswords = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnPrintPwd = new System.Windows.Forms.Button();
            this.btnSavePwd = new System.Windows.Forms.Button();
            this.btnDeletePwd = new System.Windows.Forms.Button();
            this.btnNewPwd = new System.Windows.Forms.Button();
            this.tbPgTodo = new System.Windows.Forms.TabPage();
            this.bndNavgtrTodoList = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPrintTodoList = new System.Windows.Forms.ToolStripButton();
            this.dgvwTodoList = new System.Windows.Forms.DataGridView();
            this.tbPgExplorer = new System.Windows.Forms.TabPage();
            this.lblFileUpdatedBy = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.chkSearchAllImages = new System.Windows.Forms.RadioButton();
            this.chkSearchPictureTagsOnly = new System.Windows.Forms.RadioButton();
            this.btnBookmarkPicture = new System.Windows.Forms.Button();
            this.btnFirstPic = new System.Windows.Forms.Button();
            this.btnLastPicture = new System.Windows.Forms.Button();
            this.txtSearchImages = new System.Windows.Forms.TextBox();
            this.txtFileDesc = new System.Windows.Forms.TextBox();
            this.txtSelectedFile = new System.Windows.Forms.TextBox();
            this.txtImageDir = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.chkPrintAllImagesInfo = new System.Windows.Forms.CheckBox();
            this.btnPrintPictureInfo = new System.Windows.Forms.Button();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.chkOpenPictureFolder = new System.Windows.Forms.CheckBox();
            this.btnEditPictureTags = new System.Windows.Forms.Button();
            this.btnDeleteImageInfo = new System.Windows.Forms.Button();
            this.fltpnlPictureTags = new System.Windows.Forms.FlowLayoutPanel();
            this.trkImages = new System.Windows.Forms.TrackBar();
            this.chkEncryptImageDescr = new System.Windows.Forms.CheckBox();
            this.lblFileInfoUpdated = new System.Windows.Forms.Label();
            this.lblFileInfoCreated = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.btnSearchFiles = new System.Windows.Forms.Button();
            this.btnRefreshImages = new System.Windows.Forms.Button();
            this.btnPrevPicture = new System.Windows.Forms.Button();
            this.btnNextPicture = new System.Windows.Forms.Button();
            this.btnSaveFileInfo = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.picMyImage = new System.Windows.Forms.PictureBox();
            this.tbPgAdvOptions = new System.Windows.Forms.TabPage();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.btnRefreshSettings = new System.Windows.Forms.Button();
            this.chkLogOutOnMinimize = new System.Windows.Forms.CheckBox();
            this.btnApplySettings = new System.Windows.Forms.Button();
            this.cmbStartupView = new System.Windows.Forms.ComboBox();
            this.lblStartupView = new System.Windows.Forms.Label();
            this.btnTestWindow = new System.Windows.Forms.Button();
            this.grpLoginInfo = new System.Windows.Forms.GroupBox();
            this.lblUserCreatedOn = new System.Windows.Forms.Label();
            this.lblUserCreatedOnCaption = new System.Windows.Forms.Label();
            this.txtRetypedPwd = new System.Windows.Forms.TextBox();
            this.lblRetypedPwd = new System.Windows.Forms.Label();
            this.lblHintQ = new System.Windows.Forms.Label();
            this.txtHintA = new System.Windows.Forms.TextBox();
            this.lblHintA = new System.Windows.Forms.Label();
            this.lblUserUpdatedOn = new System.Windows.Forms.Label();
            this.lblUserUpdatedOnCaption = new System.Windows.Forms.Label();
            this.pgBarLoginPwdStrength = new ExtendedDotNET.Controls.Progress.ProgressBar();
            this.txtLoginID = new System.Windows.Forms.TextBox();
            this.txtHintQ = new System.Windows.Forms.TextBox();
            this.lblLoginPwd = new System.Windows.Forms.Label();
            this.txtLoginPwd = new System.Windows.Forms.TextBox();
            this.lblLoginUserName = new System.Windows.Forms.Label();
            this.txtLoginUserName = new System.Windows.Forms.TextBox();
            this.lblLoginID = new System.Windows.Forms.Label();
            this.btnCancelEdit = new System.Windows.Forms.Button();
            this.btnEditUser = new System.Windows.Forms.Button();
            this.btnDeleteUser = new System.Windows.Forms.Button();
            this.btnNewUser = new System.Windows.Forms.Button();
            this.btnSaveUser = new System.Windows.Forms.Button();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Category = new DataGridViewAutoFilter.DataGridViewAutoFilterTextBoxColumn();
            this.Desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.completedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnHideOverDueNote = new System.Windows.Forms.Button();
            this.lblTaskGUID = new System.Windows.Forms.Label();
            this.txtTaskGUID = new System.Windows.Forms.TextBox();
            this.colhdrTaskUpdatedBy = new System.Windows.Forms.ColumnHeader();
            this.lblUserUpdatedBy = new System.Windows.Forms.Label();
            this.lblUserUpdatedByCaption = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.grpMasterKey = new System.Windows.Forms.GroupBox();
            this.txtMasterKey = new System.Windows.Forms.TextBox();
            this.btnOkMasterKey = new System.Windows.Forms.Button();
            this.lblMasterKey = new System.Windows.Forms.Label();
            this.lblMasterKeyInfo = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.lblLoginPwdStrength = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.tsShowPendingItems = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxtmnuSystemTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRefreshTodoList = new System.Windows.Forms.ToolStripButton();
            this.lblImagesCount = new System.Windows.Forms.Label();
            this.chkIncludeBookmarkedItems = new System.Windows.Forms.RadioButton();
            this.btnGo = new System.Windows.Forms.Button();
            this.txtDomainDescr = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.cmbPwdCategories = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.btnPwdCategories = new System.Windows.Forms.Button();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.rdoPwdCategory = new System.Windows.Forms.RadioButton();
            this.cmbFilterPwdCategories = new System.Windows.Forms.ComboBox();
            this.rdoFindByPwdDescr = new System.Windows.Forms.RadioButton();
            this.btnFilterPictures = new System.Windows.Forms.Button();
            this.tsTrialVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnTasksHint = new System.Windows.Forms.Button();
            this.btnNotesHint = new System.Windows.Forms.Button();
            this.btnPasswordHints = new System.Windows.Forms.Button();
            this.tsTodoHints = new System.Windows.Forms.ToolStripButton();
            this.btnPictureViewerHints = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // mnuStpApp
            this.mnuStpApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.fileToolStripMenuItem, this.tsHelp});
            this.mnuStpApp.Location = new System.Drawing.Point(0, 0);
            this.mnuStpApp.Name = "mnuStpApp";
            this.mnuStpApp.Size = new System.Drawing.Size(1000, 24);
            this.mnuStpApp.TabIndex = 1;
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.logoutToolStripMenuItem, this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // logoutToolStripMenuItem
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Text = "&Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // exitToolStripMenuItem
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // tsHelp
            this.tsHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tsHowDoI, this.toolStripSeparator2, this.tsAboutAlviLio});
            this.tsHelp.Name = "tsHelp";
            this.tsHelp.Text = "&Help";
            // tsHowDoI
            this.tsHowDoI.Name = "tsHowDoI";
            this.tsHowDoI.Text = "&How do I...";
            this.tsHowDoI.Click += new System.EventHandler(this.tsHowDoI_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // tsAboutAlviLio
            this.tsAboutAlviLio.Name = "tsAboutAlviLio";
            this.tsAboutAlviLio.Text = "&About AlviLio";
            this.tsAboutAlviLio.Click += new System.EventHandler(this.tsAboutAlviLio_Click);
            // stStpApp
            this.stStpApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tsLblUserCaption, this.tsLoginStatus, this.tsLblWorkFolderCaption, this.tsLblWorkFolder, this.tsTrialVersion});
            this.stStpApp.Location = new System.Drawing.Point(0, 718);
            this.stStpApp.Name = "stStpApp";
            this.stStpApp.Size = new System.Drawing.Size(1000, 22);
            this.stStpApp.TabIndex = 2;
            // tsLblUserCaption
            this.tsLblUserCaption.Name = "tsLblUserCaption";
            this.tsLblUserCaption.Text = "User:";
            // tsLoginStatus
            this.tsLoginStatus.Name = "tsLoginStatus";
            // tsLblWorkFolderCaption
            this.tsLblWorkFolderCaption.Name = "tsLblWorkFolderCaption";
            this.tsLblWorkFolderCaption.Text = "Data folder:";
            // tsLblWorkFolder
            this.tsLblWorkFolder.Name = "tsLblWorkFolder";
            // tsTrialVersion
            this.tsTrialVersion.Name = "tsTrialVersion";
            this.tsTrialVersion.Text = "Trial version";
            this.tsTrialVersion.Visible = false;
            // ctxtmnuEdit
            this.ctxtmnuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tsUndo, this.toolStripSeparator4, this.tsCut, this.tsCopy, this.tsPaste, this.toolStripSeparator5, this.tsSelectAll});
            this.ctxtmnuEdit.Name = "ctxtmnuEdit";
            this.ctxtmnuEdit.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ctxtmnuEdit_ItemClicked);
            // tsUndo
            this.tsUndo.Name = "tsUndo";
            this.tsUndo.Text = "&Undo";
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // tsCut
            this.tsCut.Name = "tsCut";
            this.tsCut.Text = "Cu&t";
            // tsCopy
            this.tsCopy.Name = "tsCopy";
            this.tsCopy.Text = "&Copy";
            // tsPaste
            this.tsPaste.Name = "tsPaste";
            this.tsPaste.Text = "&Paste";
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // tsSelectAll
            this.tsSelectAll.Name = "tsSelectAll";
            this.tsSelectAll.Text = "Select &all";
            // notifySysTray
            this.notifySysTray.ContextMenuStrip = this.ctxtmnuSystemTray;
            this.notifySysTray.Icon = System.Drawing.SystemIcons.Application;
            this.notifySysTray.Text = "AlviLio";
            this.notifySysTray.DoubleClick += new System.EventHandler(this.notifySysTray_DoubleClick);
            // ctxtmnuSystemTray
            this.ctxtmnuSystemTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tsRestore, this.tsClose});
            this.ctxtmnuSystemTray.Name = "ctxtmnuSystemTray";
            // tsRestore
            this.tsRestore.Name = "tsRestore";
            this.tsRestore.Text = "&Restore";
            this.tsRestore.Click += new System.EventHandler(this.tsRestore_Click);
            // tsClose
            this.tsClose.Name = "tsClose";
            this.tsClose.Text = "&Close";
            this.tsClose.Click += new System.EventHandler(this.tsClose_Click);
            // tmrScheduleTasks
            this.tmrScheduleTasks.Interval = 300000;
            this.tmrScheduleTasks.Tick += new System.EventHandler(this.tmrScheduleTasks_Tick);
            // tmrCheckTime
            this.tmrCheckTime.Interval = 1000;
            this.tmrCheckTime.Tick += new System.EventHandler(this.tmrCheckTime_Tick);
            // tmrPwdExpiryChecker
            this.tmrPwdExpiryChecker.Interval = 60000;
            this.tmrPwdExpiryChecker.Tick += new System.EventHandler(this.tmrPwdExpiryChecker_Tick);
            // dlgPrintPreviewTodoList
            this.dlgPrintPreviewTodoList.Document = this.printDocTodoList;
            // dsTodo
            this.dsTodo.Tables.AddRange(new System.Data.DataTable[] {this.dtTodo});
            // dtTodo
            this.dtTodo.Columns.AddRange(new System.Data.DataColumn[] {this.colTodoID, this.colTodoCategory, this.colTodoDesc, this.colTodoCompleted, this.colTodoDate});
            this.dtTodo.TableName = "dtTodo";
            // colTodoID
            this.colTodoID.AutoIncrement = true;
            this.colTodoID.AutoIncrementSeed = 1;
            this.colTodoID.ColumnName = "ID";
            this.colTodoID.DataType = typeof(int);
            // colTodoCategory
            this.colTodoCategory.ColumnName = "Category";
            // colTodoDesc
            this.colTodoDesc.ColumnName = "Desc";
            // colTodoCompleted
            this.colTodoCompleted.ColumnName = "Completed";
            this.colTodoCompleted.DataType = typeof(bool);
            this.colTodoCompleted.DefaultValue = false;
            // colTodoDate
            this.colTodoDate.ColumnName = "Date";
            // bndSrcTodoList
            this.bndSrcTodoList.DataSource = this.dsTodo;
            this.bndSrcTodoList.DataMember = "dtTodo";
            // ViewStyleMenu
            this.ViewStyleMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuLargeIcons, this.menuThumbails, this.menuList, this.menuReport});
            this.menuLargeIcons.Text = "Large icons";
            this.menuThumbails.Text = "Thumbnails";
            this.menuList.Text = "List";
            this.menuReport.Text = "Report";
            // errorProvider2
            this.errorProvider2.ContainerControl = this;
            // tbDataManager
            this.tbDataManager.Controls.Add(this.tbPgTasks);
            this.tbDataManager.Controls.Add(this.tbPgNotes);
            this.tbDataManager.Controls.Add(this.tbPgPwds);
            this.tbDataManager.Controls.Add(this.tbPgTodo);
            this.tbDataManager.Controls.Add(this.tbPgExplorer);
            this.tbDataManager.Controls.Add(this.tbPgAdvOptions);
            this.tbDataManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDataManager.Location = new System.Drawing.Point(0, 24);
            this.tbDataManager.Name = "tbDataManager";
            this.tbDataManager.SelectedIndex = 0;
            this.tbDataManager.Size = new System.Drawing.Size(1000, 694);
            this.tbDataManager.TabIndex = 0;
            this.tbDataManager.SelectedIndexChanged += new System.EventHandler(this.tbDataManager_SelectedIndexChanged);
            // tbPgTasks
            this.tbPgTasks.Controls.Add(this.btnNewTask);
            this.tbPgTasks.Controls.Add(this.btnSaveTask);
            this.tbPgTasks.Controls.Add(this.btnDeleteTask);
            this.tbPgTasks.Controls.Add(this.btnPrintTask);
            this.tbPgTasks.Controls.Add(this.btnRefresh);
            this.tbPgTasks.Controls.Add(this.btnPrintAllTasks);
            this.tbPgTasks.Controls.Add(this.btnDeleteAll);
            this.tbPgTasks.Controls.Add(this.btnTasksHint);
            this.tbPgTasks.Controls.Add(this.txtFndTaskByDescr);
            this.tbPgTasks.Controls.Add(this.btnFindTask);
            this.tbPgTasks.Controls.Add(this.btnFilter);
            this.tbPgTasks.Controls.Add(this.lblTasksCount);
            this.tbPgTasks.Controls.Add(this.lstvwTasks);
            this.tbPgTasks.Controls.Add(this.grpTaskDetails);
            this.tbPgTasks.AutoScroll = true;
            this.tbPgTasks.Name = "tbPgTasks";
            this.tbPgTasks.TabIndex = 0;
            this.tbPgTasks.Text = "Tasks";
            // btnNewTask
            this.btnNewTask.Location = new System.Drawing.Point(8, 8);
            this.btnNewTask.Name = "btnNewTask";
            this.btnNewTask.Size = new System.Drawing.Size(75, 23);
            this.btnNewTask.TabIndex = 0;
            this.btnNewTask.Text = "New";
            this.btnNewTask.Click += new System.EventHandler(this.btnNewTask_Click);
            // btnSaveTask
            this.btnSaveTask.Location = new System.Drawing.Point(89, 8);
            this.btnSaveTask.Name = "btnSaveTask";
            this.btnSaveTask.Size = new System.Drawing.Size(75, 23);
            this.btnSaveTask.TabIndex = 1;
            this.btnSaveTask.Text = "Save";
            this.btnSaveTask.Click += new System.EventHandler(this.btnSaveTask_Click);
            // btnDeleteTask
            this.btnDeleteTask.Location = new System.Drawing.Point(170, 8);
            this.btnDeleteTask.Name = "btnDeleteTask";
            this.btnDeleteTask.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteTask.TabIndex = 2;
            this.btnDeleteTask.Text = "Delete";
            this.btnDeleteTask.Click += new System.EventHandler(this.btnDeleteTask_Click);
            // btnPrintTask
            this.btnPrintTask.Location = new System.Drawing.Point(251, 8);
            this.btnPrintTask.Name = "btnPrintTask";
            this.btnPrintTask.Size = new System.Drawing.Size(75, 23);
            this.btnPrintTask.TabIndex = 3;
            this.btnPrintTask.Text = "Print";
            this.btnPrintTask.Click += new System.EventHandler(this.btnPrintTask_Click);
            // btnRefresh
            this.btnRefresh.Location = new System.Drawing.Point(332, 8);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // btnPrintAllTasks
            this.btnPrintAllTasks.Location = new System.Drawing.Point(413, 8);
            this.btnPrintAllTasks.Name = "btnPrintAllTasks";
            this.btnPrintAllTasks.Size = new System.Drawing.Size(75, 23);
            this.btnPrintAllTasks.TabIndex = 5;
            this.btnPrintAllTasks.Text = "Print all";
            this.btnPrintAllTasks.Click += new System.EventHandler(this.btnPrintAllTasks_Click);
            // btnDeleteAll
            this.btnDeleteAll.Location = new System.Drawing.Point(494, 8);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(81, 23);
            this.btnDeleteAll.TabIndex = 6;
            this.btnDeleteAll.Text = "Delete all";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // btnTasksHint
            this.btnTasksHint.Location = new System.Drawing.Point(581, 8);
            this.btnTasksHint.Name = "btnTasksHint";
            this.btnTasksHint.Size = new System.Drawing.Size(75, 23);
            this.btnTasksHint.TabIndex = 7;
            this.btnTasksHint.Text = "Hints";
            this.btnTasksHint.Click += new System.EventHandler(this.btnTasksHint_Click);
            // txtFndTaskByDescr
            this.txtFndTaskByDescr.Location = new System.Drawing.Point(8, 37);
            this.txtFndTaskByDescr.Name = "txtFndTaskByDescr";
            this.txtFndTaskByDescr.Size = new System.Drawing.Size(220, 20);
            this.txtFndTaskByDescr.TabIndex = 8;
            this.txtFndTaskByDescr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFndTaskByDescr_KeyDown);
            // btnFindTask
            this.btnFindTask.Location = new System.Drawing.Point(234, 37);
            this.btnFindTask.Name = "btnFindTask";
            this.btnFindTask.Size = new System.Drawing.Size(75, 23);
            this.btnFindTask.TabIndex = 9;
            this.btnFindTask.Text = "Find";
            this.btnFindTask.Click += new System.EventHandler(this.btnFindTask_Click);
            // btnFilter
            this.btnFilter.Location = new System.Drawing.Point(315, 37);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.TabIndex = 10;
            this.btnFilter.Text = "Filter...";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // lblTasksCount
            this.lblTasksCount.AutoSize = true;
            this.lblTasksCount.Location = new System.Drawing.Point(396, 41);
            this.lblTasksCount.Name = "lblTasksCount";
            this.lblTasksCount.TabIndex = 11;
            this.lblTasksCount.Text = "No records found";
            // lstvwTasks
            this.lstvwTasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.colhdrTaskGUID, this.colhdrTaskID, this.colhdrTaskName, this.colhdrTaskCategory, this.colhdrTaskDueDate, this.colhdrTaskStatus, this.colhdrTaskPriority, this.colhdrTaskUpdatedOn, this.colhdrTaskUpdatedBy});
            this.lstvwTasks.View = System.Windows.Forms.View.Details;
            this.lstvwTasks.FullRowSelect = true;
            this.lstvwTasks.HideSelection = false;
            this.lstvwTasks.MultiSelect = false;
            this.lstvwTasks.Location = new System.Drawing.Point(8, 66);
            this.lstvwTasks.Name = "lstvwTasks";
            this.lstvwTasks.Size = new System.Drawing.Size(960, 160);
            this.lstvwTasks.TabIndex = 12;
            this.colhdrTaskGUID.Text = "GUID";
            this.colhdrTaskGUID.Width = 0;
            this.colhdrTaskID.Text = "Task ID";
            this.colhdrTaskID.Width = 60;
            this.colhdrTaskName.Text = "Name";
            this.colhdrTaskName.Width = 200;
            this.colhdrTaskCategory.Text = "Category";
            this.colhdrTaskCategory.Width = 110;
            this.colhdrTaskDueDate.Text = "Due date";
            this.colhdrTaskDueDate.Width = 120;
            this.colhdrTaskStatus.Text = "Status";
            this.colhdrTaskStatus.Width = 90;
            this.colhdrTaskPriority.Text = "Priority";
            this.colhdrTaskPriority.Width = 70;
            this.colhdrTaskUpdatedOn.Text = "Updated on";
            this.colhdrTaskUpdatedOn.Width = 120;
            this.colhdrTaskUpdatedBy.Text = "Updated by";
            this.colhdrTaskUpdatedBy.Width = 140;
            this.lstvwTasks.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstvwTasks_ColumnClick);
            this.lstvwTasks.SelectedIndexChanged += new System.EventHandler(this.lstvwTasks_SelectedIndexChanged);
            this.lstvwTasks.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lstvwTasks_ColumnWidthChanging);
            // grpTaskDetails
            this.grpTaskDetails.Controls.Add(this.lblTaskID);
            this.grpTaskDetails.Controls.Add(this.txtTaskID);
            this.grpTaskDetails.Controls.Add(this.lblTaskGUID);
            this.grpTaskDetails.Controls.Add(this.txtTaskGUID);
            this.grpTaskDetails.Controls.Add(this.btnHideOverDueNote);
            this.grpTaskDetails.Controls.Add(this.lblTaskName);
            this.grpTaskDetails.Controls.Add(this.txtTaskName);
            this.grpTaskDetails.Controls.Add(this.lblTaskStatus);
            this.grpTaskDetails.Controls.Add(this.cmbTaskStatus);
            this.grpTaskDetails.Controls.Add(this.lblPriority);
            this.grpTaskDetails.Controls.Add(this.cmbPriority);
            this.grpTaskDetails.Controls.Add(this.lblDueDate);
            this.grpTaskDetails.Controls.Add(this.dtDueDate);
            this.grpTaskDetails.Controls.Add(this.lblDueDateSteps);
            this.grpTaskDetails.Controls.Add(this.lblTaskCategory);
            this.grpTaskDetails.Controls.Add(this.cmbTaskCategory);
            this.grpTaskDetails.Controls.Add(this.btnEditTasksCategories);
            this.grpTaskDetails.Controls.Add(this.chkEncryptTask);
            this.grpTaskDetails.Controls.Add(this.lblTaskProgress);
            this.grpTaskDetails.Controls.Add(this.pgTaskProgress);
            this.grpTaskDetails.Controls.Add(this.btnDecreaseProgress);
            this.grpTaskDetails.Controls.Add(this.btnIncreaseProgress);
            this.grpTaskDetails.Controls.Add(this.lblTimeTaken);
            this.grpTaskDetails.Controls.Add(this.txtTotalTimeTaken);
            this.grpTaskDetails.Controls.Add(this.cmbTotalUnitOfTime);
            this.grpTaskDetails.Controls.Add(this.lblReminder);
            this.grpTaskDetails.Controls.Add(this.txtReminder);
            this.grpTaskDetails.Controls.Add(this.btnSetReminder);
            this.grpTaskDetails.Controls.Add(this.lblTaskDescr);
            this.grpTaskDetails.Controls.Add(this.btnTaskFont);
            this.grpTaskDetails.Controls.Add(this.btnTaskColor);
            this.grpTaskDetails.Controls.Add(this.txtTaskDescr);
            this.grpTaskDetails.Controls.Add(this.lblCreatedOnCaption);
            this.grpTaskDetails.Controls.Add(this.lblCreatedOn);
            this.grpTaskDetails.Controls.Add(this.lblUpdatedOnCaption);
            this.grpTaskDetails.Controls.Add(this.lblUpdatedOn);
            this.grpTaskDetails.Controls.Add(this.lblTaskUpdatedByCaption);
            this.grpTaskDetails.Controls.Add(this.lblTaskUpdatedBy);
            this.grpTaskDetails.Location = new System.Drawing.Point(8, 232);
            this.grpTaskDetails.Name = "grpTaskDetails";
            this.grpTaskDetails.Size = new System.Drawing.Size(946, 393);
            this.grpTaskDetails.TabIndex = 13;
            this.grpTaskDetails.TabStop = false;
            this.grpTaskDetails.Text = "Task details";
            // lblTaskID
            this.lblTaskID.AutoSize = true;
            this.lblTaskID.Location = new System.Drawing.Point(10, 24);
            this.lblTaskID.Name = "lblTaskID";
            this.lblTaskID.TabIndex = 0;
            this.lblTaskID.Text = "Task ID:";
            // txtTaskID
            this.txtTaskID.Location = new System.Drawing.Point(72, 20);
            this.txtTaskID.Name = "txtTaskID";
            this.txtTaskID.Size = new System.Drawing.Size(80, 20);
            this.txtTaskID.TabIndex = 1;
            // lblTaskGUID
            this.lblTaskGUID.AutoSize = true;
            this.lblTaskGUID.Location = new System.Drawing.Point(158, 24);
            this.lblTaskGUID.Name = "lblTaskGUID";
            this.lblTaskGUID.TabIndex = 2;
            this.lblTaskGUID.Text = "GUID:";
            // txtTaskGUID
            this.txtTaskGUID.Location = new System.Drawing.Point(200, 20);
            this.txtTaskGUID.Name = "txtTaskGUID";
            this.txtTaskGUID.Size = new System.Drawing.Size(260, 20);
            this.txtTaskGUID.TabIndex = 3;
            // btnHideOverDueNote
            this.btnHideOverDueNote.Visible = false;
            this.btnHideOverDueNote.Location = new System.Drawing.Point(466, 20);
            this.btnHideOverDueNote.Name = "btnHideOverDueNote";
            this.btnHideOverDueNote.Size = new System.Drawing.Size(160, 23);
            this.btnHideOverDueNote.TabIndex = 4;
            this.btnHideOverDueNote.Text = "Overdue";
            this.btnHideOverDueNote.Click += new System.EventHandler(this.btnHideOverDueNote_Click);
            // lblTaskName
            this.lblTaskName.AutoSize = true;
            this.lblTaskName.Location = new System.Drawing.Point(10, 53);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.TabIndex = 5;
            this.lblTaskName.Text = "Name:";
            // txtTaskName
            this.txtTaskName.Location = new System.Drawing.Point(52, 49);
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(420, 20);
            this.txtTaskName.TabIndex = 6;
            // lblTaskStatus
            this.lblTaskStatus.AutoSize = true;
            this.lblTaskStatus.Location = new System.Drawing.Point(10, 79);
            this.lblTaskStatus.Name = "lblTaskStatus";
            this.lblTaskStatus.TabIndex = 7;
            this.lblTaskStatus.Text = "Status:";
            // cmbTaskStatus
            this.cmbTaskStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTaskStatus.Items.AddRange(new object[] {"Not Started", "In Progress", "Completed", "On Hold", "Deferred"});
            this.cmbTaskStatus.Location = new System.Drawing.Point(65, 75);
            this.cmbTaskStatus.Name = "cmbTaskStatus";
            this.cmbTaskStatus.Size = new System.Drawing.Size(110, 21);
            this.cmbTaskStatus.TabIndex = 8;
            this.cmbTaskStatus.SelectedIndexChanged += new System.EventHandler(this.cmbTaskStatus_SelectedIndexChanged);
            // lblPriority
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(181, 79);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.TabIndex = 9;
            this.lblPriority.Text = "Priority:";
            // cmbPriority
            this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriority.Items.AddRange(new object[] {"Low", "Normal", "High"});
            this.cmbPriority.Location = new System.Drawing.Point(249, 75);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(90, 21);
            this.cmbPriority.TabIndex = 10;
            // lblDueDate
            this.lblDueDate.AutoSize = true;
            this.lblDueDate.Location = new System.Drawing.Point(345, 79);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.TabIndex = 11;
            this.lblDueDate.Text = "Due date:";
            // dtDueDate
            this.dtDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDueDate.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtDueDate.Location = new System.Drawing.Point(413, 75);
            this.dtDueDate.Name = "dtDueDate";
            this.dtDueDate.Size = new System.Drawing.Size(150, 20);
            this.dtDueDate.TabIndex = 12;
            // lblDueDateSteps
            this.lblDueDateSteps.AutoSize = true;
            this.lblDueDateSteps.Location = new System.Drawing.Point(569, 79);
            this.lblDueDateSteps.Name = "lblDueDateSteps";
            this.lblDueDateSteps.TabIndex = 13;
            this.lblDueDateSteps.Text = "(set in steps of 5 minutes)";
            // lblTaskCategory
            this.lblTaskCategory.AutoSize = true;
            this.lblTaskCategory.Location = new System.Drawing.Point(10, 106);
            this.lblTaskCategory.Name = "lblTaskCategory";
            this.lblTaskCategory.TabIndex = 14;
            this.lblTaskCategory.Text = "Category:";
            // cmbTaskCategory
            this.cmbTaskCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTaskCategory.Location = new System.Drawing.Point(78, 102);
            this.cmbTaskCategory.Name = "cmbTaskCategory";
            this.cmbTaskCategory.Size = new System.Drawing.Size(150, 21);
            this.cmbTaskCategory.TabIndex = 15;
            // btnEditTasksCategories
            this.btnEditTasksCategories.Location = new System.Drawing.Point(234, 102);
            this.btnEditTasksCategories.Name = "btnEditTasksCategories";
            this.btnEditTasksCategories.Size = new System.Drawing.Size(90, 23);
            this.btnEditTasksCategories.TabIndex = 16;
            this.btnEditTasksCategories.Text = "Categories...";
            this.btnEditTasksCategories.Click += new System.EventHandler(this.btnEditTasksCategories_Click);
            // chkEncryptTask
            this.chkEncryptTask.Location = new System.Drawing.Point(330, 105);
            this.chkEncryptTask.Name = "chkEncryptTask";
            this.chkEncryptTask.Size = new System.Drawing.Size(76, 17);
            this.chkEncryptTask.TabIndex = 17;
            this.chkEncryptTask.Text = "Encrypt";
            // lblTaskProgress
            this.lblTaskProgress.AutoSize = true;
            this.lblTaskProgress.Location = new System.Drawing.Point(10, 135);
            this.lblTaskProgress.Name = "lblTaskProgress";
            this.lblTaskProgress.TabIndex = 18;
            this.lblTaskProgress.Text = "Progress:";
            // pgTaskProgress
            this.pgTaskProgress.Location = new System.Drawing.Point(78, 131);
            this.pgTaskProgress.Name = "pgTaskProgress";
            this.pgTaskProgress.Size = new System.Drawing.Size(150, 20);
            this.pgTaskProgress.TabIndex = 19;
            // btnDecreaseProgress
            this.btnDecreaseProgress.Location = new System.Drawing.Point(234, 131);
            this.btnDecreaseProgress.Name = "btnDecreaseProgress";
            this.btnDecreaseProgress.Size = new System.Drawing.Size(30, 23);
            this.btnDecreaseProgress.TabIndex = 20;
            this.btnDecreaseProgress.Text = "-";
            this.btnDecreaseProgress.Click += new System.EventHandler(this.btnDecreaseProgress_Click);
            // btnIncreaseProgress
            this.btnIncreaseProgress.Location = new System.Drawing.Point(270, 131);
            this.btnIncreaseProgress.Name = "btnIncreaseProgress";
            this.btnIncreaseProgress.Size = new System.Drawing.Size(30, 23);
            this.btnIncreaseProgress.TabIndex = 21;
            this.btnIncreaseProgress.Text = "+";
            this.btnIncreaseProgress.Click += new System.EventHandler(this.btnIncreaseProgress_Click);
            // lblTimeTaken
            this.lblTimeTaken.AutoSize = true;
            this.lblTimeTaken.Location = new System.Drawing.Point(306, 135);
            this.lblTimeTaken.Name = "lblTimeTaken";
            this.lblTimeTaken.TabIndex = 22;
            this.lblTimeTaken.Text = "Time taken:";
            // txtTotalTimeTaken
            this.txtTotalTimeTaken.Location = new System.Drawing.Point(387, 131);
            this.txtTotalTimeTaken.Name = "txtTotalTimeTaken";
            this.txtTotalTimeTaken.Size = new System.Drawing.Size(60, 20);
            this.txtTotalTimeTaken.TabIndex = 23;
            this.txtTotalTimeTaken.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTotalTimeTaken_KeyDown);
            // cmbTotalUnitOfTime
            this.cmbTotalUnitOfTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTotalUnitOfTime.Items.AddRange(new object[] {"Days", "Hours", "Minutes"});
            this.cmbTotalUnitOfTime.Location = new System.Drawing.Point(453, 131);
            this.cmbTotalUnitOfTime.Name = "cmbTotalUnitOfTime";
            this.cmbTotalUnitOfTime.Size = new System.Drawing.Size(90, 21);
            this.cmbTotalUnitOfTime.TabIndex = 24;
            // lblReminder
            this.lblReminder.AutoSize = true;
            this.lblReminder.Location = new System.Drawing.Point(10, 164);
            this.lblReminder.Name = "lblReminder";
            this.lblReminder.TabIndex = 25;
            this.lblReminder.Text = "Reminder:";
            // txtReminder
            this.txtReminder.Location = new System.Drawing.Point(78, 160);
            this.txtReminder.Name = "txtReminder";
            this.txtReminder.Size = new System.Drawing.Size(150, 20);
            this.txtReminder.TabIndex = 26;
            // btnSetReminder
            this.btnSetReminder.Location = new System.Drawing.Point(234, 160);
            this.btnSetReminder.Name = "btnSetReminder";
            this.btnSetReminder.Size = new System.Drawing.Size(100, 23);
            this.btnSetReminder.TabIndex = 27;
            this.btnSetReminder.Text = "Set reminder...";
            this.btnSetReminder.Click += new System.EventHandler(this.btnSetReminder_Click);
            // lblTaskDescr
            this.lblTaskDescr.AutoSize = true;
            this.lblTaskDescr.Location = new System.Drawing.Point(10, 193);
            this.lblTaskDescr.Name = "lblTaskDescr";
            this.lblTaskDescr.TabIndex = 28;
            this.lblTaskDescr.Text = "Description:";
            // btnTaskFont
            this.btnTaskFont.Location = new System.Drawing.Point(98, 189);
            this.btnTaskFont.Name = "btnTaskFont";
            this.btnTaskFont.Size = new System.Drawing.Size(75, 23);
            this.btnTaskFont.TabIndex = 29;
            this.btnTaskFont.Text = "Font...";
            this.btnTaskFont.Click += new System.EventHandler(this.btnTaskFont_Click);
            // btnTaskColor
            this.btnTaskColor.Location = new System.Drawing.Point(179, 189);
            this.btnTaskColor.Name = "btnTaskColor";
            this.btnTaskColor.Size = new System.Drawing.Size(75, 23);
            this.btnTaskColor.TabIndex = 30;
            this.btnTaskColor.Text = "Color...";
            this.btnTaskColor.Click += new System.EventHandler(this.btnTaskColor_Click);
            // txtTaskDescr
            this.txtTaskDescr.ContextMenuStrip = this.ctxtmnuEdit;
            this.txtTaskDescr.Location = new System.Drawing.Point(10, 218);
            this.txtTaskDescr.Name = "txtTaskDescr";
            this.txtTaskDescr.Size = new System.Drawing.Size(920, 140);
            this.txtTaskDescr.TabIndex = 31;
            this.txtTaskDescr.TextChanged += new System.EventHandler(this.txtTaskDescr_TextChanged);
            // lblCreatedOnCaption
            this.lblCreatedOnCaption.AutoSize = true;
            this.lblCreatedOnCaption.Location = new System.Drawing.Point(10, 368);
            this.lblCreatedOnCaption.Name = "lblCreatedOnCaption";
            this.lblCreatedOnCaption.TabIndex = 32;
            this.lblCreatedOnCaption.Text = "Created on:";
            // lblCreatedOn
            this.lblCreatedOn.AutoSize = true;
            this.lblCreatedOn.Location = new System.Drawing.Point(91, 368);
            this.lblCreatedOn.Name = "lblCreatedOn";
            this.lblCreatedOn.TabIndex = 33;
            // lblUpdatedOnCaption
            this.lblUpdatedOnCaption.AutoSize = true;
            this.lblUpdatedOnCaption.Location = new System.Drawing.Point(210, 368);
            this.lblUpdatedOnCaption.Name = "lblUpdatedOnCaption";
            this.lblUpdatedOnCaption.TabIndex = 34;
            this.lblUpdatedOnCaption.Text = "Updated on:";
            // lblUpdatedOn
            this.lblUpdatedOn.AutoSize = true;
            this.lblUpdatedOn.Location = new System.Drawing.Point(291, 368);
            this.lblUpdatedOn.Name = "lblUpdatedOn";
            this.lblUpdatedOn.TabIndex = 35;
            // lblTaskUpdatedByCaption
            this.lblTaskUpdatedByCaption.AutoSize = true;
            this.lblTaskUpdatedByCaption.Location = new System.Drawing.Point(410, 368);
            this.lblTaskUpdatedByCaption.Name = "lblTaskUpdatedByCaption";
            this.lblTaskUpdatedByCaption.TabIndex = 36;
            this.lblTaskUpdatedByCaption.Text = "Updated by:";
            // lblTaskUpdatedBy
            this.lblTaskUpdatedBy.AutoSize = true;
            this.lblTaskUpdatedBy.Location = new System.Drawing.Point(491, 368);
            this.lblTaskUpdatedBy.Name = "lblTaskUpdatedBy";
            this.lblTaskUpdatedBy.TabIndex = 37;
            // tbPgNotes
            this.tbPgNotes.Controls.Add(this.btnNewNote);
            this.tbPgNotes.Controls.Add(this.btnSaveNote);
            this.tbPgNotes.Controls.Add(this.btnDelNote);
            this.tbPgNotes.Controls.Add(this.btnPrintNote);
            this.tbPgNotes.Controls.Add(this.btnRefreshNotes);
            this.tbPgNotes.Controls.Add(this.btnPrintAllNotes);
            this.tbPgNotes.Controls.Add(this.btnDeleteAllNotes);
            this.tbPgNotes.Controls.Add(this.btnNotesHint);
            this.tbPgNotes.Controls.Add(this.lblNotesCount);
            this.tbPgNotes.Controls.Add(this.grpSearchNotes);
            this.tbPgNotes.Controls.Add(this.lstvwNotes);
            this.tbPgNotes.Controls.Add(this.grpNoteDetails);
            this.tbPgNotes.AutoScroll = true;
            this.tbPgNotes.Name = "tbPgNotes";
            this.tbPgNotes.TabIndex = 1;
            this.tbPgNotes.Text = "Notes";
            // btnNewNote
            this.btnNewNote.Location = new System.Drawing.Point(8, 8);
            this.btnNewNote.Name = "btnNewNote";
            this.btnNewNote.Size = new System.Drawing.Size(75, 23);
            this.btnNewNote.TabIndex = 0;
            this.btnNewNote.Text = "New";
            this.btnNewNote.Click += new System.EventHandler(this.btnNewNote_Click);
            // btnSaveNote
            this.btnSaveNote.Location = new System.Drawing.Point(89, 8);
            this.btnSaveNote.Name = "btnSaveNote";
            this.btnSaveNote.Size = new System.Drawing.Size(75, 23);
            this.btnSaveNote.TabIndex = 1;
            this.btnSaveNote.Text = "Save";
            this.btnSaveNote.Click += new System.EventHandler(this.btnSaveNote_Click);
            // btnDelNote
            this.btnDelNote.Location = new System.Drawing.Point(170, 8);
            this.btnDelNote.Name = "btnDelNote";
            this.btnDelNote.Size = new System.Drawing.Size(75, 23);
            this.btnDelNote.TabIndex = 2;
            this.btnDelNote.Text = "Delete";
            this.btnDelNote.Click += new System.EventHandler(this.btnDelNote_Click);
            // btnPrintNote
            this.btnPrintNote.Location = new System.Drawing.Point(251, 8);
            this.btnPrintNote.Name = "btnPrintNote";
            this.btnPrintNote.Size = new System.Drawing.Size(75, 23);
            this.btnPrintNote.TabIndex = 3;
            this.btnPrintNote.Text = "Print";
            this.btnPrintNote.Click += new System.EventHandler(this.btnPrintNote_Click);
            // btnRefreshNotes
            this.btnRefreshNotes.Location = new System.Drawing.Point(332, 8);
            this.btnRefreshNotes.Name = "btnRefreshNotes";
            this.btnRefreshNotes.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshNotes.TabIndex = 4;
            this.btnRefreshNotes.Text = "Refresh";
            this.btnRefreshNotes.Click += new System.EventHandler(this.btnRefreshNotes_Click);
            // btnPrintAllNotes
            this.btnPrintAllNotes.Location = new System.Drawing.Point(413, 8);
            this.btnPrintAllNotes.Name = "btnPrintAllNotes";
            this.btnPrintAllNotes.Size = new System.Drawing.Size(75, 23);
            this.btnPrintAllNotes.TabIndex = 5;
            this.btnPrintAllNotes.Text = "Print all";
            this.btnPrintAllNotes.Click += new System.EventHandler(this.btnPrintAllNotes_Click);
            // btnDeleteAllNotes
            this.btnDeleteAllNotes.Location = new System.Drawing.Point(494, 8);
            this.btnDeleteAllNotes.Name = "btnDeleteAllNotes";
            this.btnDeleteAllNotes.Size = new System.Drawing.Size(81, 23);
            this.btnDeleteAllNotes.TabIndex = 6;
            this.btnDeleteAllNotes.Text = "Delete all";
            this.btnDeleteAllNotes.Click += new System.EventHandler(this.btnDeleteAllNotes_Click);
            // btnNotesHint
            this.btnNotesHint.Location = new System.Drawing.Point(581, 8);
            this.btnNotesHint.Name = "btnNotesHint";
            this.btnNotesHint.Size = new System.Drawing.Size(75, 23);
            this.btnNotesHint.TabIndex = 7;
            this.btnNotesHint.Text = "Hints";
            this.btnNotesHint.Click += new System.EventHandler(this.btnNotesHint_Click);
            // lblNotesCount
            this.lblNotesCount.AutoSize = true;
            this.lblNotesCount.Location = new System.Drawing.Point(662, 12);
            this.lblNotesCount.Name = "lblNotesCount";
            this.lblNotesCount.TabIndex = 8;
            this.lblNotesCount.Text = "No records found";
            // grpSearchNotes
            this.grpSearchNotes.Controls.Add(this.label25);
            this.grpSearchNotes.Controls.Add(this.txtSearchNotes);
            this.grpSearchNotes.Controls.Add(this.btnFindNotes);
            this.grpSearchNotes.Controls.Add(this.btnSaveSearch);
            this.grpSearchNotes.Controls.Add(this.btnAdvancedNoteSearch);
            this.grpSearchNotes.Controls.Add(this.rdoSearchAllNotes);
            this.grpSearchNotes.Controls.Add(this.rdoSearchTags);
            this.grpSearchNotes.Controls.Add(this.rdoSavedSearches);
            this.grpSearchNotes.Location = new System.Drawing.Point(8, 37);
            this.grpSearchNotes.Name = "grpSearchNotes";
            this.grpSearchNotes.Size = new System.Drawing.Size(909, 55);
            this.grpSearchNotes.TabIndex = 9;
            this.grpSearchNotes.TabStop = false;
            this.grpSearchNotes.Text = "Search notes";
            // label25
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 24);
            this.label25.Name = "label25";
            this.label25.TabIndex = 0;
            this.label25.Text = "Search for:";
            // txtSearchNotes
            this.txtSearchNotes.Location = new System.Drawing.Point(91, 20);
            this.txtSearchNotes.Name = "txtSearchNotes";
            this.txtSearchNotes.Size = new System.Drawing.Size(220, 20);
            this.txtSearchNotes.TabIndex = 1;
            this.txtSearchNotes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchNotes_KeyDown);
            // btnFindNotes
            this.btnFindNotes.Location = new System.Drawing.Point(317, 20);
            this.btnFindNotes.Name = "btnFindNotes";
            this.btnFindNotes.Size = new System.Drawing.Size(75, 23);
            this.btnFindNotes.TabIndex = 2;
            this.btnFindNotes.Text = "Find";
            this.btnFindNotes.Click += new System.EventHandler(this.btnFindNotes_Click);
            // btnSaveSearch
            this.btnSaveSearch.Location = new System.Drawing.Point(398, 20);
            this.btnSaveSearch.Name = "btnSaveSearch";
            this.btnSaveSearch.Size = new System.Drawing.Size(85, 23);
            this.btnSaveSearch.TabIndex = 3;
            this.btnSaveSearch.Text = "Save search";
            this.btnSaveSearch.Click += new System.EventHandler(this.btnSaveSearch_Click);
            // btnAdvancedNoteSearch
            this.btnAdvancedNoteSearch.Location = new System.Drawing.Point(489, 20);
            this.btnAdvancedNoteSearch.Name = "btnAdvancedNoteSearch";
            this.btnAdvancedNoteSearch.Size = new System.Drawing.Size(75, 23);
            this.btnAdvancedNoteSearch.TabIndex = 4;
            this.btnAdvancedNoteSearch.Text = "Filter...";
            this.btnAdvancedNoteSearch.Click += new System.EventHandler(this.btnAdvancedNoteSearch_Click);
            // rdoSearchAllNotes
            this.rdoSearchAllNotes.Checked = true;
            this.rdoSearchAllNotes.Location = new System.Drawing.Point(570, 23);
            this.rdoSearchAllNotes.Name = "rdoSearchAllNotes";
            this.rdoSearchAllNotes.Size = new System.Drawing.Size(91, 17);
            this.rdoSearchAllNotes.TabIndex = 5;
            this.rdoSearchAllNotes.Text = "All notes";
            // rdoSearchTags
            this.rdoSearchTags.Location = new System.Drawing.Point(667, 23);
            this.rdoSearchTags.Name = "rdoSearchTags";
            this.rdoSearchTags.Size = new System.Drawing.Size(91, 17);
            this.rdoSearchTags.TabIndex = 6;
            this.rdoSearchTags.Text = "Tags only";
            // rdoSavedSearches
            this.rdoSavedSearches.Location = new System.Drawing.Point(764, 23);
            this.rdoSavedSearches.Name = "rdoSavedSearches";
            this.rdoSavedSearches.Size = new System.Drawing.Size(129, 17);
            this.rdoSavedSearches.TabIndex = 7;
            this.rdoSavedSearches.Text = "Saved searches";
            // lstvwNotes
            this.lstvwNotes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader13, this.columnHeader14, this.columnHeader15, this.columnHeader17, this.columnHeader19});
            this.lstvwNotes.View = System.Windows.Forms.View.Details;
            this.lstvwNotes.FullRowSelect = true;
            this.lstvwNotes.HideSelection = false;
            this.lstvwNotes.MultiSelect = false;
            this.lstvwNotes.Location = new System.Drawing.Point(8, 98);
            this.lstvwNotes.Name = "lstvwNotes";
            this.lstvwNotes.Size = new System.Drawing.Size(960, 160);
            this.lstvwNotes.TabIndex = 10;
            this.columnHeader13.Text = "ID";
            this.columnHeader13.Width = 0;
            this.columnHeader14.Text = "Caption";
            this.columnHeader14.Width = 300;
            this.columnHeader15.Text = "Category";
            this.columnHeader15.Width = 150;
            this.columnHeader17.Text = "Updated on";
            this.columnHeader17.Width = 130;
            this.columnHeader19.Text = "Updated by";
            this.columnHeader19.Width = 160;
            this.lstvwNotes.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstvwNotes_ColumnClick);
            this.lstvwNotes.SelectedIndexChanged += new System.EventHandler(this.lstvwNotes_SelectedIndexChanged);
            // grpNoteDetails
            this.grpNoteDetails.Controls.Add(this.label18);
            this.grpNoteDetails.Controls.Add(this.txtNoteCaption);
            this.grpNoteDetails.Controls.Add(this.label19);
            this.grpNoteDetails.Controls.Add(this.txtNoteID);
            this.grpNoteDetails.Controls.Add(this.label21);
            this.grpNoteDetails.Controls.Add(this.cmbNoteCategories);
            this.grpNoteDetails.Controls.Add(this.btnManageCategories);
            this.grpNoteDetails.Controls.Add(this.chkEncryptNote);
            this.grpNoteDetails.Controls.Add(this.label20);
            this.grpNoteDetails.Controls.Add(this.btnNoteFont);
            this.grpNoteDetails.Controls.Add(this.btnNoteColor);
            this.grpNoteDetails.Controls.Add(this.btnAdvancedEdit);
            this.grpNoteDetails.Controls.Add(this.rtbNotes);
            this.grpNoteDetails.Controls.Add(this.label24);
            this.grpNoteDetails.Controls.Add(this.fltpnlNoteTags);
            this.grpNoteDetails.Controls.Add(this.btnEditNotesTags);
            this.grpNoteDetails.Controls.Add(this.label23);
            this.grpNoteDetails.Controls.Add(this.lblNoteCreatedOn);
            this.grpNoteDetails.Controls.Add(this.label22);
            this.grpNoteDetails.Controls.Add(this.lblNoteUpdatedOn);
            this.grpNoteDetails.Controls.Add(this.label46);
            this.grpNoteDetails.Controls.Add(this.lblNoteUpdatedBy);
            this.grpNoteDetails.Location = new System.Drawing.Point(8, 264);
            this.grpNoteDetails.Name = "grpNoteDetails";
            this.grpNoteDetails.Size = new System.Drawing.Size(946, 331);
            this.grpNoteDetails.TabIndex = 11;
            this.grpNoteDetails.TabStop = false;
            this.grpNoteDetails.Text = "Note details";
            // label18
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 24);
            this.label18.Name = "label18";
            this.label18.TabIndex = 0;
            this.label18.Text = "Caption:";
            // txtNoteCaption
            this.txtNoteCaption.Location = new System.Drawing.Point(72, 20);
            this.txtNoteCaption.Name = "txtNoteCaption";
            this.txtNoteCaption.Size = new System.Drawing.Size(320, 20);
            this.txtNoteCaption.TabIndex = 1;
            // label19
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(398, 24);
            this.label19.Name = "label19";
            this.label19.TabIndex = 2;
            this.label19.Text = "Note ID:";
            // txtNoteID
            this.txtNoteID.ReadOnly = true;
            this.txtNoteID.Location = new System.Drawing.Point(460, 20);
            this.txtNoteID.Name = "txtNoteID";
            this.txtNoteID.Size = new System.Drawing.Size(260, 20);
            this.txtNoteID.TabIndex = 3;
            // label21
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 50);
            this.label21.Name = "label21";
            this.label21.TabIndex = 4;
            this.label21.Text = "Category:";
            // cmbNoteCategories
            this.cmbNoteCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoteCategories.Location = new System.Drawing.Point(78, 46);
            this.cmbNoteCategories.Name = "cmbNoteCategories";
            this.cmbNoteCategories.Size = new System.Drawing.Size(150, 21);
            this.cmbNoteCategories.TabIndex = 5;
            // btnManageCategories
            this.btnManageCategories.Location = new System.Drawing.Point(234, 46);
            this.btnManageCategories.Name = "btnManageCategories";
            this.btnManageCategories.Size = new System.Drawing.Size(90, 23);
            this.btnManageCategories.TabIndex = 6;
            this.btnManageCategories.Text = "Categories...";
            this.btnManageCategories.Click += new System.EventHandler(this.btnManageCategories_Click);
            // chkEncryptNote
            this.chkEncryptNote.Location = new System.Drawing.Point(330, 49);
            this.chkEncryptNote.Name = "chkEncryptNote";
            this.chkEncryptNote.Size = new System.Drawing.Size(76, 17);
            this.chkEncryptNote.TabIndex = 7;
            this.chkEncryptNote.Text = "Encrypt";
            // label20
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 79);
            this.label20.Name = "label20";
            this.label20.TabIndex = 8;
            this.label20.Text = "Note:";
            // btnNoteFont
            this.btnNoteFont.Location = new System.Drawing.Point(52, 75);
            this.btnNoteFont.Name = "btnNoteFont";
            this.btnNoteFont.Size = new System.Drawing.Size(75, 23);
            this.btnNoteFont.TabIndex = 9;
            this.btnNoteFont.Text = "Font...";
            this.btnNoteFont.Click += new System.EventHandler(this.btnNoteFont_Click);
            // btnNoteColor
            this.btnNoteColor.Location = new System.Drawing.Point(133, 75);
            this.btnNoteColor.Name = "btnNoteColor";
            this.btnNoteColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteColor.TabIndex = 10;
            this.btnNoteColor.Text = "Color...";
            this.btnNoteColor.Click += new System.EventHandler(this.btnNoteColor_Click);
            // btnAdvancedEdit
            this.btnAdvancedEdit.Location = new System.Drawing.Point(214, 75);
            this.btnAdvancedEdit.Name = "btnAdvancedEdit";
            this.btnAdvancedEdit.Size = new System.Drawing.Size(100, 23);
            this.btnAdvancedEdit.TabIndex = 11;
            this.btnAdvancedEdit.Text = "Advanced edit...";
            this.btnAdvancedEdit.Click += new System.EventHandler(this.btnAdvancedEdit_Click);
            // rtbNotes
            this.rtbNotes.ContextMenuStrip = this.ctxtmnuEdit;
            this.rtbNotes.Location = new System.Drawing.Point(10, 104);
            this.rtbNotes.Name = "rtbNotes";
            this.rtbNotes.Size = new System.Drawing.Size(920, 160);
            this.rtbNotes.TabIndex = 12;
            this.rtbNotes.TextChanged += new System.EventHandler(this.rtbNotes_TextChanged);
            // label24
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 274);
            this.label24.Name = "label24";
            this.label24.TabIndex = 13;
            this.label24.Text = "Tags:";
            // fltpnlNoteTags
            this.fltpnlNoteTags.Location = new System.Drawing.Point(52, 270);
            this.fltpnlNoteTags.Name = "fltpnlNoteTags";
            this.fltpnlNoteTags.Size = new System.Drawing.Size(600, 26);
            this.fltpnlNoteTags.TabIndex = 14;
            this.fltpnlNoteTags.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.fltpnlNoteTags_ControlAdded);
            // btnEditNotesTags
            this.btnEditNotesTags.Location = new System.Drawing.Point(658, 270);
            this.btnEditNotesTags.Name = "btnEditNotesTags";
            this.btnEditNotesTags.Size = new System.Drawing.Size(85, 23);
            this.btnEditNotesTags.TabIndex = 15;
            this.btnEditNotesTags.Text = "Edit tags...";
            this.btnEditNotesTags.Click += new System.EventHandler(this.btnEditNotesTags_Click);
            // label23
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 306);
            this.label23.Name = "label23";
            this.label23.TabIndex = 16;
            this.label23.Text = "Created on:";
            // lblNoteCreatedOn
            this.lblNoteCreatedOn.AutoSize = true;
            this.lblNoteCreatedOn.Location = new System.Drawing.Point(91, 306);
            this.lblNoteCreatedOn.Name = "lblNoteCreatedOn";
            this.lblNoteCreatedOn.TabIndex = 17;
            this.lblNoteCreatedOn.Text = "-";
            // label22
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(250, 306);
            this.label22.Name = "label22";
            this.label22.TabIndex = 18;
            this.label22.Text = "Updated on:";
            // lblNoteUpdatedOn
            this.lblNoteUpdatedOn.AutoSize = true;
            this.lblNoteUpdatedOn.Location = new System.Drawing.Point(331, 306);
            this.lblNoteUpdatedOn.Name = "lblNoteUpdatedOn";
            this.lblNoteUpdatedOn.TabIndex = 19;
            this.lblNoteUpdatedOn.Text = "-";
            // label46
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(490, 306);
            this.label46.Name = "label46";
            this.label46.TabIndex = 20;
            this.label46.Text = "Updated by:";
            // lblNoteUpdatedBy
            this.lblNoteUpdatedBy.AutoSize = true;
            this.lblNoteUpdatedBy.Location = new System.Drawing.Point(571, 306);
            this.lblNoteUpdatedBy.Name = "lblNoteUpdatedBy";
            this.lblNoteUpdatedBy.TabIndex = 21;
            this.lblNoteUpdatedBy.Text = "-";
            // tbPgPwds
            this.tbPgPwds.Controls.Add(this.btnNewPwd);
            this.tbPgPwds.Controls.Add(this.btnSavePwd);
            this.tbPgPwds.Controls.Add(this.btnDeletePwd);
            this.tbPgPwds.Controls.Add(this.btnPrintPwd);
            this.tbPgPwds.Controls.Add(this.btnRefreshPwdList);
            this.tbPgPwds.Controls.Add(this.btnPrintPwdList);
            this.tbPgPwds.Controls.Add(this.btnDeleteAllPwds);
            this.tbPgPwds.Controls.Add(this.btnPasswordHints);
            this.tbPgPwds.Controls.Add(this.lblPasswordListCount);
            this.tbPgPwds.Controls.Add(this.grpFindPwd);
            this.tbPgPwds.Controls.Add(this.grpFilterPwds);
            this.tbPgPwds.Controls.Add(this.lstVwPasswords);
            this.tbPgPwds.Controls.Add(this.grpEditPwd);
            this.tbPgPwds.AutoScroll = true;
            this.tbPgPwds.Name = "tbPgPwds";
            this.tbPgPwds.TabIndex = 2;
            this.tbPgPwds.Text = "Passwords";
            // btnNewPwd
            this.btnNewPwd.Location = new System.Drawing.Point(8, 8);
            this.btnNewPwd.Name = "btnNewPwd";
            this.btnNewPwd.Size = new System.Drawing.Size(75, 23);
            this.btnNewPwd.TabIndex = 0;
            this.btnNewPwd.Text = "New";
            this.btnNewPwd.Click += new System.EventHandler(this.btnNewPwd_Click);
            // btnSavePwd
            this.btnSavePwd.Location = new System.Drawing.Point(89, 8);
            this.btnSavePwd.Name = "btnSavePwd";
            this.btnSavePwd.Size = new System.Drawing.Size(75, 23);
            this.btnSavePwd.TabIndex = 1;
            this.btnSavePwd.Text = "Save";
            this.btnSavePwd.Click += new System.EventHandler(this.btnSavePwd_Click);
            // btnDeletePwd
            this.btnDeletePwd.Location = new System.Drawing.Point(170, 8);
            this.btnDeletePwd.Name = "btnDeletePwd";
            this.btnDeletePwd.Size = new System.Drawing.Size(75, 23);
            this.btnDeletePwd.TabIndex = 2;
            this.btnDeletePwd.Text = "Delete";
            this.btnDeletePwd.Click += new System.EventHandler(this.btnDeletePwd_Click);
            // btnPrintPwd
            this.btnPrintPwd.Location = new System.Drawing.Point(251, 8);
            this.btnPrintPwd.Name = "btnPrintPwd";
            this.btnPrintPwd.Size = new System.Drawing.Size(75, 23);
            this.btnPrintPwd.TabIndex = 3;
            this.btnPrintPwd.Text = "Print";
            this.btnPrintPwd.Click += new System.EventHandler(this.btnPrintPwd_Click);
            // btnRefreshPwdList
            this.btnRefreshPwdList.Location = new System.Drawing.Point(332, 8);
            this.btnRefreshPwdList.Name = "btnRefreshPwdList";
            this.btnRefreshPwdList.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshPwdList.TabIndex = 4;
            this.btnRefreshPwdList.Text = "Refresh";
            this.btnRefreshPwdList.Click += new System.EventHandler(this.btnRefreshPwdList_Click);
            // btnPrintPwdList
            this.btnPrintPwdList.Location = new System.Drawing.Point(413, 8);
            this.btnPrintPwdList.Name = "btnPrintPwdList";
            this.btnPrintPwdList.Size = new System.Drawing.Size(81, 23);
            this.btnPrintPwdList.TabIndex = 5;
            this.btnPrintPwdList.Text = "Print list";
            this.btnPrintPwdList.Click += new System.EventHandler(this.btnPrintPwdList_Click);
            // btnDeleteAllPwds
            this.btnDeleteAllPwds.Location = new System.Drawing.Point(500, 8);
            this.btnDeleteAllPwds.Name = "btnDeleteAllPwds";
            this.btnDeleteAllPwds.Size = new System.Drawing.Size(81, 23);
            this.btnDeleteAllPwds.TabIndex = 6;
            this.btnDeleteAllPwds.Text = "Delete all";
            this.btnDeleteAllPwds.Click += new System.EventHandler(this.btnDeleteAllPwds_Click);
            // btnPasswordHints
            this.btnPasswordHints.Location = new System.Drawing.Point(587, 8);
            this.btnPasswordHints.Name = "btnPasswordHints";
            this.btnPasswordHints.Size = new System.Drawing.Size(75, 23);
            this.btnPasswordHints.TabIndex = 7;
            this.btnPasswordHints.Text = "Hints";
            this.btnPasswordHints.Click += new System.EventHandler(this.btnPasswordHints_Click);
            // lblPasswordListCount
            this.lblPasswordListCount.AutoSize = true;
            this.lblPasswordListCount.Location = new System.Drawing.Point(668, 12);
            this.lblPasswordListCount.Name = "lblPasswordListCount";
            this.lblPasswordListCount.TabIndex = 8;
            this.lblPasswordListCount.Text = "No records found";
            // grpFindPwd
            this.grpFindPwd.Controls.Add(this.label54);
            this.grpFindPwd.Controls.Add(this.txtFindByText);
            this.grpFindPwd.Controls.Add(this.btnFindPwd);
            this.grpFindPwd.Controls.Add(this.rdoFindByWebsite);
            this.grpFindPwd.Controls.Add(this.rdoFindByUser);
            this.grpFindPwd.Controls.Add(this.rdoFindByPwdDescr);
            this.grpFindPwd.Location = new System.Drawing.Point(8, 37);
            this.grpFindPwd.Name = "grpFindPwd";
            this.grpFindPwd.Size = new System.Drawing.Size(349, 81);
            this.grpFindPwd.TabIndex = 9;
            this.grpFindPwd.TabStop = false;
            this.grpFindPwd.Text = "Find";
            // label54
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(10, 24);
            this.label54.Name = "label54";
            this.label54.TabIndex = 0;
            this.label54.Text = "Find:";
            // txtFindByText
            this.txtFindByText.Location = new System.Drawing.Point(52, 20);
            this.txtFindByText.Name = "txtFindByText";
            this.txtFindByText.Size = new System.Drawing.Size(200, 20);
            this.txtFindByText.TabIndex = 1;
            this.txtFindByText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFindByText_KeyDown);
            // btnFindPwd
            this.btnFindPwd.Location = new System.Drawing.Point(258, 20);
            this.btnFindPwd.Name = "btnFindPwd";
            this.btnFindPwd.Size = new System.Drawing.Size(75, 23);
            this.btnFindPwd.TabIndex = 2;
            this.btnFindPwd.Text = "Find";
            this.btnFindPwd.Click += new System.EventHandler(this.btnFindPwd_Click);
            // rdoFindByWebsite
            this.rdoFindByWebsite.Checked = true;
            this.rdoFindByWebsite.Location = new System.Drawing.Point(10, 52);
            this.rdoFindByWebsite.Name = "rdoFindByWebsite";
            this.rdoFindByWebsite.Size = new System.Drawing.Size(76, 17);
            this.rdoFindByWebsite.TabIndex = 3;
            this.rdoFindByWebsite.Text = "Website";
            // rdoFindByUser
            this.rdoFindByUser.Location = new System.Drawing.Point(92, 52);
            this.rdoFindByUser.Name = "rdoFindByUser";
            this.rdoFindByUser.Size = new System.Drawing.Size(91, 17);
            this.rdoFindByUser.TabIndex = 4;
            this.rdoFindByUser.Text = "User name";
            // rdoFindByPwdDescr
            this.rdoFindByPwdDescr.Location = new System.Drawing.Point(189, 52);
            this.rdoFindByPwdDescr.Name = "rdoFindByPwdDescr";
            this.rdoFindByPwdDescr.Size = new System.Drawing.Size(106, 17);
            this.rdoFindByPwdDescr.TabIndex = 5;
            this.rdoFindByPwdDescr.Text = "Description";
            // grpFilterPwds
            this.grpFilterPwds.Controls.Add(this.rdoFilterPwdByDate);
            this.grpFilterPwds.Controls.Add(this.dtFilterPwdFrom);
            this.grpFilterPwds.Controls.Add(this.rdoFilterByPwdStrength);
            this.grpFilterPwds.Controls.Add(this.cmbPwdStrengths);
            this.grpFilterPwds.Controls.Add(this.rdoPwdCategory);
            this.grpFilterPwds.Controls.Add(this.cmbFilterPwdCategories);
            this.grpFilterPwds.Controls.Add(this.rdoShowExpiredPwds);
            this.grpFilterPwds.Controls.Add(this.btnFilterPwd);
            this.grpFilterPwds.Location = new System.Drawing.Point(365, 37);
            this.grpFilterPwds.Name = "grpFilterPwds";
            this.grpFilterPwds.Size = new System.Drawing.Size(437, 82);
            this.grpFilterPwds.TabIndex = 10;
            this.grpFilterPwds.TabStop = false;
            this.grpFilterPwds.Text = "Filter";
            // rdoFilterPwdByDate
            this.rdoFilterPwdByDate.Checked = true;
            this.rdoFilterPwdByDate.Location = new System.Drawing.Point(10, 23);
            this.rdoFilterPwdByDate.Name = "rdoFilterPwdByDate";
            this.rdoFilterPwdByDate.Size = new System.Drawing.Size(99, 17);
            this.rdoFilterPwdByDate.TabIndex = 0;
            this.rdoFilterPwdByDate.Text = "Updated on";
            // dtFilterPwdFrom
            this.dtFilterPwdFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFilterPwdFrom.Location = new System.Drawing.Point(115, 20);
            this.dtFilterPwdFrom.Name = "dtFilterPwdFrom";
            this.dtFilterPwdFrom.Size = new System.Drawing.Size(110, 20);
            this.dtFilterPwdFrom.TabIndex = 1;
            this.dtFilterPwdFrom.ValueChanged += new System.EventHandler(this.dtFilterPwdFrom_ValueChanged);
            // rdoFilterByPwdStrength
            this.rdoFilterByPwdStrength.Location = new System.Drawing.Point(231, 23);
            this.rdoFilterByPwdStrength.Name = "rdoFilterByPwdStrength";
            this.rdoFilterByPwdStrength.Size = new System.Drawing.Size(84, 17);
            this.rdoFilterByPwdStrength.TabIndex = 2;
            this.rdoFilterByPwdStrength.Text = "Strength";
            // cmbPwdStrengths
            this.cmbPwdStrengths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPwdStrengths.Items.AddRange(new object[] {"Weak", "Medium", "Strong", "Very Strong"});
            this.cmbPwdStrengths.Location = new System.Drawing.Point(321, 20);
            this.cmbPwdStrengths.Name = "cmbPwdStrengths";
            this.cmbPwdStrengths.Size = new System.Drawing.Size(100, 21);
            this.cmbPwdStrengths.TabIndex = 3;
            this.cmbPwdStrengths.SelectedIndexChanged += new System.EventHandler(this.cmbPwdStrengths_SelectedIndexChanged);
            // rdoPwdCategory
            this.rdoPwdCategory.Location = new System.Drawing.Point(10, 50);
            this.rdoPwdCategory.Name = "rdoPwdCategory";
            this.rdoPwdCategory.Size = new System.Drawing.Size(84, 17);
            this.rdoPwdCategory.TabIndex = 4;
            this.rdoPwdCategory.Text = "Category";
            // cmbFilterPwdCategories
            this.cmbFilterPwdCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilterPwdCategories.Location = new System.Drawing.Point(100, 47);
            this.cmbFilterPwdCategories.Name = "cmbFilterPwdCategories";
            this.cmbFilterPwdCategories.Size = new System.Drawing.Size(130, 21);
            this.cmbFilterPwdCategories.TabIndex = 5;
            this.cmbFilterPwdCategories.SelectedIndexChanged += new System.EventHandler(this.cmbFilterPwdCategories_SelectedIndexChanged);
            // rdoShowExpiredPwds
            this.rdoShowExpiredPwds.Location = new System.Drawing.Point(236, 50);
            this.rdoShowExpiredPwds.Name = "rdoShowExpiredPwds";
            this.rdoShowExpiredPwds.Size = new System.Drawing.Size(76, 17);
            this.rdoShowExpiredPwds.TabIndex = 6;
            this.rdoShowExpiredPwds.Text = "Expired";
            // btnFilterPwd
            this.btnFilterPwd.Location = new System.Drawing.Point(318, 47);
            this.btnFilterPwd.Name = "btnFilterPwd";
            this.btnFilterPwd.Size = new System.Drawing.Size(75, 23);
            this.btnFilterPwd.TabIndex = 7;
            this.btnFilterPwd.Text = "Filter";
            this.btnFilterPwd.Click += new System.EventHandler(this.btnFilterPwd_Click);
            // lstVwPasswords
            this.lstVwPasswords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader7, this.columnHeader8, this.columnHeader10, this.columnHeader21, this.columnHeader9, this.columnHeader11, this.columnHeader2});
            this.lstVwPasswords.View = System.Windows.Forms.View.Details;
            this.lstVwPasswords.FullRowSelect = true;
            this.lstVwPasswords.HideSelection = false;
            this.lstVwPasswords.MultiSelect = false;
            this.lstVwPasswords.Location = new System.Drawing.Point(8, 125);
            this.lstVwPasswords.Name = "lstVwPasswords";
            this.lstVwPasswords.Size = new System.Drawing.Size(960, 160);
            this.lstVwPasswords.TabIndex = 11;
            this.columnHeader7.Text = "ID";
            this.columnHeader7.Width = 0;
            this.columnHeader8.Text = "Website";
            this.columnHeader8.Width = 220;
            this.columnHeader10.Text = "User name";
            this.columnHeader10.Width = 150;
            this.columnHeader21.Text = "Category";
            this.columnHeader21.Width = 130;
            this.columnHeader9.Text = "Strength";
            this.columnHeader9.Width = 90;
            this.columnHeader11.Text = "Updated on";
            this.columnHeader11.Width = 130;
            this.columnHeader2.Text = "Updated by";
            this.columnHeader2.Width = 160;
            this.lstVwPasswords.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lstVwPasswords_ColumnWidthChanging);
            this.lstVwPasswords.SelectedIndexChanged += new System.EventHandler(this.lstVwPasswords_SelectedIndexChanged);
            this.lstVwPasswords.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstVwPasswords_ColumnClick);
            // grpEditPwd
            this.grpEditPwd.Controls.Add(this.label2);
            this.grpEditPwd.Controls.Add(this.txtWebsite);
            this.grpEditPwd.Controls.Add(this.btnGo);
            this.grpEditPwd.Controls.Add(this.label4);
            this.grpEditPwd.Controls.Add(this.txtPwdID);
            this.grpEditPwd.Controls.Add(this.label56);
            this.grpEditPwd.Controls.Add(this.txtDomainDescr);
            this.grpEditPwd.Controls.Add(this.label3);
            this.grpEditPwd.Controls.Add(this.txtUser);
            this.grpEditPwd.Controls.Add(this.label57);
            this.grpEditPwd.Controls.Add(this.cmbPwdCategories);
            this.grpEditPwd.Controls.Add(this.btnPwdCategories);
            this.grpEditPwd.Controls.Add(this.label14);
            this.grpEditPwd.Controls.Add(this.txtPassword);
            this.grpEditPwd.Controls.Add(this.btnShowHidePwd);
            this.grpEditPwd.Controls.Add(this.btnGenerateNewPwd);
            this.grpEditPwd.Controls.Add(this.label47);
            this.grpEditPwd.Controls.Add(this.txtConfirmPassword);
            this.grpEditPwd.Controls.Add(this.label15);
            this.grpEditPwd.Controls.Add(this.pgBarPwdStrength);
            this.grpEditPwd.Controls.Add(this.label41);
            this.grpEditPwd.Controls.Add(this.txtExpiresAfter);
            this.grpEditPwd.Controls.Add(this.label42);
            this.grpEditPwd.Controls.Add(this.imgPwdFlagged);
            this.grpEditPwd.Controls.Add(this.lblPwdExpiredInfo);
            this.grpEditPwd.Controls.Add(this.label13);
            this.grpEditPwd.Controls.Add(this.lblPwdCreatedOn);
            this.grpEditPwd.Controls.Add(this.label51);
            this.grpEditPwd.Controls.Add(this.lblPwdUpdatedOn);
            this.grpEditPwd.Controls.Add(this.label52);
            this.grpEditPwd.Controls.Add(this.lblPwdUpdatedBy);
            this.grpEditPwd.Location = new System.Drawing.Point(8, 291);
            this.grpEditPwd.Name = "grpEditPwd";
            this.grpEditPwd.Size = new System.Drawing.Size(734, 214);
            this.grpEditPwd.TabIndex = 12;
            this.grpEditPwd.TabStop = false;
            this.grpEditPwd.Text = "Password details";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 24);
            this.label2.Name = "label2";
            this.label2.TabIndex = 0;
            this.label2.Text = "Website/domain:";
            // txtWebsite
            this.txtWebsite.Location = new System.Drawing.Point(117, 20);
            this.txtWebsite.Name = "txtWebsite";
            this.txtWebsite.Size = new System.Drawing.Size(260, 20);
            this.txtWebsite.TabIndex = 1;
            this.txtWebsite.TextChanged += new System.EventHandler(this.txtWebsite_TextChanged);
            // btnGo
            this.btnGo.Location = new System.Drawing.Point(383, 20);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(40, 23);
            this.btnGo.TabIndex = 2;
            this.btnGo.Text = "Go";
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(429, 24);
            this.label4.Name = "label4";
            this.label4.TabIndex = 3;
            this.label4.Text = "ID:";
            // txtPwdID
            this.txtPwdID.ReadOnly = true;
            this.txtPwdID.Location = new System.Drawing.Point(458, 20);
            this.txtPwdID.Name = "txtPwdID";
            this.txtPwdID.Size = new System.Drawing.Size(260, 20);
            this.txtPwdID.TabIndex = 4;
            // label56
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(10, 53);
            this.label56.Name = "label56";
            this.label56.TabIndex = 5;
            this.label56.Text = "Description:";
            // txtDomainDescr
            this.txtDomainDescr.Location = new System.Drawing.Point(98, 49);
            this.txtDomainDescr.Name = "txtDomainDescr";
            this.txtDomainDescr.Size = new System.Drawing.Size(560, 20);
            this.txtDomainDescr.TabIndex = 6;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 79);
            this.label3.Name = "label3";
            this.label3.TabIndex = 7;
            this.label3.Text = "User name:";
            // txtUser
            this.txtUser.Location = new System.Drawing.Point(85, 75);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(200, 20);
            this.txtUser.TabIndex = 8;
            this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
            // label57
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(291, 79);
            this.label57.Name = "label57";
            this.label57.TabIndex = 9;
            this.label57.Text = "Category:";
            // cmbPwdCategories
            this.cmbPwdCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPwdCategories.Location = new System.Drawing.Point(359, 75);
            this.cmbPwdCategories.Name = "cmbPwdCategories";
            this.cmbPwdCategories.Size = new System.Drawing.Size(150, 21);
            this.cmbPwdCategories.TabIndex = 10;
            // btnPwdCategories
            this.btnPwdCategories.Location = new System.Drawing.Point(515, 75);
            this.btnPwdCategories.Name = "btnPwdCategories";
            this.btnPwdCategories.Size = new System.Drawing.Size(90, 23);
            this.btnPwdCategories.TabIndex = 11;
            this.btnPwdCategories.Text = "Categories...";
            this.btnPwdCategories.Click += new System.EventHandler(this.btnPwdCategories_Click);
            // label14
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 108);
            this.label14.Name = "label14";
            this.label14.TabIndex = 12;
            this.label14.Text = "Password:";
            // txtPassword
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Location = new System.Drawing.Point(78, 104);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(200, 20);
            this.txtPassword.TabIndex = 13;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // btnShowHidePwd
            this.btnShowHidePwd.Tag = "0";
            this.btnShowHidePwd.Location = new System.Drawing.Point(284, 104);
            this.btnShowHidePwd.Name = "btnShowHidePwd";
            this.btnShowHidePwd.Size = new System.Drawing.Size(75, 23);
            this.btnShowHidePwd.TabIndex = 14;
            this.btnShowHidePwd.Text = "Show/Hide";
            this.btnShowHidePwd.Click += new System.EventHandler(this.btnShowHidePwd_Click);
            // btnGenerateNewPwd
            this.btnGenerateNewPwd.Location = new System.Drawing.Point(365, 104);
            this.btnGenerateNewPwd.Name = "btnGenerateNewPwd";
            this.btnGenerateNewPwd.Size = new System.Drawing.Size(75, 23);
            this.btnGenerateNewPwd.TabIndex = 15;
            this.btnGenerateNewPwd.Text = "Generate";
            this.btnGenerateNewPwd.Click += new System.EventHandler(this.btnGenerateNewPwd_Click);
            // label47
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(10, 137);
            this.label47.Name = "label47";
            this.label47.TabIndex = 16;
            this.label47.Text = "Confirm password:";
            // txtConfirmPassword
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Location = new System.Drawing.Point(130, 133);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Size = new System.Drawing.Size(200, 20);
            this.txtConfirmPassword.TabIndex = 17;
            this.txtConfirmPassword.TextChanged += new System.EventHandler(this.txtConfirmPassword_TextChanged);
            // label15
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(336, 137);
            this.label15.Name = "label15";
            this.label15.TabIndex = 18;
            this.label15.Text = "Strength:";
            // pgBarPwdStrength
            this.pgBarPwdStrength.Location = new System.Drawing.Point(404, 133);
            this.pgBarPwdStrength.Name = "pgBarPwdStrength";
            this.pgBarPwdStrength.Size = new System.Drawing.Size(150, 20);
            this.pgBarPwdStrength.TabIndex = 19;
            // label41
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(10, 163);
            this.label41.Name = "label41";
            this.label41.TabIndex = 20;
            this.label41.Text = "Expires after:";
            // txtExpiresAfter
            this.txtExpiresAfter.Location = new System.Drawing.Point(111, 159);
            this.txtExpiresAfter.Name = "txtExpiresAfter";
            this.txtExpiresAfter.Size = new System.Drawing.Size(50, 20);
            this.txtExpiresAfter.TabIndex = 21;
            this.txtExpiresAfter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtExpiresAfter_KeyDown);
            this.txtExpiresAfter.TextChanged += new System.EventHandler(this.txtExpiresAfter_TextChanged);
            // label42
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(167, 163);
            this.label42.Name = "label42";
            this.label42.TabIndex = 22;
            this.label42.Text = "days";
            // imgPwdFlagged
            this.imgPwdFlagged.Location = new System.Drawing.Point(203, 159);
            this.imgPwdFlagged.Name = "imgPwdFlagged";
            this.imgPwdFlagged.Size = new System.Drawing.Size(16, 16);
            this.imgPwdFlagged.TabIndex = 23;
            // lblPwdExpiredInfo
            this.lblPwdExpiredInfo.AutoSize = true;
            this.lblPwdExpiredInfo.Visible = false;
            this.lblPwdExpiredInfo.Location = new System.Drawing.Point(225, 163);
            this.lblPwdExpiredInfo.Name = "lblPwdExpiredInfo";
            this.lblPwdExpiredInfo.TabIndex = 24;
            this.lblPwdExpiredInfo.Text = "Password expired";
            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 189);
            this.label13.Name = "label13";
            this.label13.TabIndex = 25;
            this.label13.Text = "Created on:";
            // lblPwdCreatedOn
            this.lblPwdCreatedOn.AutoSize = true;
            this.lblPwdCreatedOn.Location = new System.Drawing.Point(91, 189);
            this.lblPwdCreatedOn.Name = "lblPwdCreatedOn";
            this.lblPwdCreatedOn.TabIndex = 26;
            // label51
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(210, 189);
            this.label51.Name = "label51";
            this.label51.TabIndex = 27;
            this.label51.Text = "Updated on:";
            // lblPwdUpdatedOn
            this.lblPwdUpdatedOn.AutoSize = true;
            this.lblPwdUpdatedOn.Location = new System.Drawing.Point(291, 189);
            this.lblPwdUpdatedOn.Name = "lblPwdUpdatedOn";
            this.lblPwdUpdatedOn.TabIndex = 28;
            // label52
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(410, 189);
            this.label52.Name = "label52";
            this.label52.TabIndex = 29;
            this.label52.Text = "Updated by:";
            // lblPwdUpdatedBy
            this.lblPwdUpdatedBy.AutoSize = true;
            this.lblPwdUpdatedBy.Location = new System.Drawing.Point(491, 189);
            this.lblPwdUpdatedBy.Name = "lblPwdUpdatedBy";
            this.lblPwdUpdatedBy.TabIndex = 30;
            // tbPgTodo
            this.tbPgTodo.Controls.Add(this.dgvwTodoList);
            this.tbPgTodo.Controls.Add(this.bndNavgtrTodoList);
            this.tbPgTodo.Name = "tbPgTodo";
            this.tbPgTodo.TabIndex = 3;
            this.tbPgTodo.Text = "To-do";
            // dgvwTodoList
            this.dgvwTodoList.AllowUserToAddRows = false;
            this.dgvwTodoList.AutoGenerateColumns = false;
            this.dgvwTodoList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.ID, this.Category, this.Desc, this.completedDataGridViewCheckBoxColumn, this.dateDataGridViewTextBoxColumn});
            this.dgvwTodoList.DataSource = this.bndSrcTodoList;
            this.dgvwTodoList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvwTodoList.Name = "dgvwTodoList";
            this.dgvwTodoList.TabIndex = 0;
            this.dgvwTodoList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvwTodoList_CellEndEdit);
            this.dgvwTodoList.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvwTodoList_DataBindingComplete);
            this.dgvwTodoList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvwTodoList_CellBeginEdit);
            this.dgvwTodoList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvwTodoList_DataError);
            this.dgvwTodoList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvwTodoList_CellClick);
            this.dgvwTodoList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvwTodoList_CellValueChanged);
            this.dgvwTodoList.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvwTodoList_CurrentCellDirtyStateChanged);
            // ID
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 50;
            // Category
            this.Category.DataPropertyName = "Category";
            this.Category.HeaderText = "Category";
            this.Category.Name = "Category";
            this.Category.Width = 150;
            // Desc
            this.Desc.DataPropertyName = "Desc";
            this.Desc.HeaderText = "To-do";
            this.Desc.Name = "Desc";
            this.Desc.Width = 450;
            // completedDataGridViewCheckBoxColumn
            this.completedDataGridViewCheckBoxColumn.DataPropertyName = "Completed";
            this.completedDataGridViewCheckBoxColumn.HeaderText = "Completed";
            this.completedDataGridViewCheckBoxColumn.Name = "completedDataGridViewCheckBoxColumn";
            this.completedDataGridViewCheckBoxColumn.Width = 70;
            // dateDataGridViewTextBoxColumn
            this.dateDataGridViewTextBoxColumn.DataPropertyName = "Date";
            this.dateDataGridViewTextBoxColumn.HeaderText = "Date";
            this.dateDataGridViewTextBoxColumn.Name = "dateDataGridViewTextBoxColumn";
            this.dateDataGridViewTextBoxColumn.ReadOnly = true;
            this.dateDataGridViewTextBoxColumn.Width = 130;
            // bndNavgtrTodoList
            this.bndNavgtrTodoList.AddNewItem = this.bindingNavigatorAddNewItem;
            this.bndNavgtrTodoList.BindingSource = this.bndSrcTodoList;
            this.bndNavgtrTodoList.CountItem = this.bindingNavigatorCountItem;
            this.bndNavgtrTodoList.DeleteItem = this.bindingNavigatorDeleteItem;
            this.bndNavgtrTodoList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.bindingNavigatorMoveFirstItem, this.bindingNavigatorMovePreviousItem, this.bindingNavigatorSeparator, this.bindingNavigatorPositionItem, this.bindingNavigatorCountItem, this.bindingNavigatorSeparator1, this.bindingNavigatorMoveNextItem, this.bindingNavigatorMoveLastItem, this.bindingNavigatorSeparator2, this.bindingNavigatorAddNewItem, this.bindingNavigatorDeleteItem, this.toolStripSeparator1, this.tsRefreshTodoList, this.tsShowPendingItems, this.tsPrintTodoList, this.toolStripSeparator3, this.tsTodoHints});
            this.bndNavgtrTodoList.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bndNavgtrTodoList.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bndNavgtrTodoList.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bndNavgtrTodoList.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bndNavgtrTodoList.Name = "bndNavgtrTodoList";
            this.bndNavgtrTodoList.PositionItem = this.bindingNavigatorPositionItem;
            this.bndNavgtrTodoList.TabIndex = 1;
            // bindingNavigatorMoveFirstItem
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.Text = "|<";
            // bindingNavigatorMovePreviousItem
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.Text = "<";
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 23);
            // bindingNavigatorCountItem
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Text = "of {0}";
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            // bindingNavigatorMoveNextItem
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.Text = ">";
            // bindingNavigatorMoveLastItem
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.Text = ">|";
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            // bindingNavigatorAddNewItem
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.Text = "Add";
            this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
            // bindingNavigatorDeleteItem
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.Text = "Delete";
            this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // tsRefreshTodoList
            this.tsRefreshTodoList.Name = "tsRefreshTodoList";
            this.tsRefreshTodoList.Text = "Refresh";
            this.tsRefreshTodoList.Click += new System.EventHandler(this.tsRefreshTodoList_Click);
            // tsShowPendingItems
            this.tsShowPendingItems.Name = "tsShowPendingItems";
            this.tsShowPendingItems.Text = "Show pending";
            this.tsShowPendingItems.Click += new System.EventHandler(this.tsShowPendingItems_Click);
            // tsPrintTodoList
            this.tsPrintTodoList.Name = "tsPrintTodoList";
            this.tsPrintTodoList.Text = "Print";
            this.tsPrintTodoList.Click += new System.EventHandler(this.tsPrintTodoList_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // tsTodoHints
            this.tsTodoHints.Name = "tsTodoHints";
            this.tsTodoHints.Text = "Hints";
            this.tsTodoHints.Click += new System.EventHandler(this.tsTodoHints_Click);
            // tbPgExplorer
            this.tbPgExplorer.Controls.Add(this.btnBrowse);
            this.tbPgExplorer.Controls.Add(this.label36);
            this.tbPgExplorer.Controls.Add(this.txtImageDir);
            this.tbPgExplorer.Controls.Add(this.btnOpenFolder);
            this.tbPgExplorer.Controls.Add(this.chkOpenPictureFolder);
            this.tbPgExplorer.Controls.Add(this.btnRefreshImages);
            this.tbPgExplorer.Controls.Add(this.btnPictureViewerHints);
            this.tbPgExplorer.Controls.Add(this.txtSearchImages);
            this.tbPgExplorer.Controls.Add(this.btnSearchFiles);
            this.tbPgExplorer.Controls.Add(this.chkSearchAllImages);
            this.tbPgExplorer.Controls.Add(this.chkSearchPictureTagsOnly);
            this.tbPgExplorer.Controls.Add(this.chkIncludeBookmarkedItems);
            this.tbPgExplorer.Controls.Add(this.btnFilterPictures);
            this.tbPgExplorer.Controls.Add(this.picMyImage);
            this.tbPgExplorer.Controls.Add(this.btnFirstPic);
            this.tbPgExplorer.Controls.Add(this.btnPrevPicture);
            this.tbPgExplorer.Controls.Add(this.trkImages);
            this.tbPgExplorer.Controls.Add(this.btnNextPicture);
            this.tbPgExplorer.Controls.Add(this.btnLastPicture);
            this.tbPgExplorer.Controls.Add(this.lblImagesCount);
            this.tbPgExplorer.Controls.Add(this.label35);
            this.tbPgExplorer.Controls.Add(this.txtSelectedFile);
            this.tbPgExplorer.Controls.Add(this.btnBookmarkPicture);
            this.tbPgExplorer.Controls.Add(this.chkEncryptImageDescr);
            this.tbPgExplorer.Controls.Add(this.label26);
            this.tbPgExplorer.Controls.Add(this.txtFileDesc);
            this.tbPgExplorer.Controls.Add(this.label55);
            this.tbPgExplorer.Controls.Add(this.fltpnlPictureTags);
            this.tbPgExplorer.Controls.Add(this.btnEditPictureTags);
            this.tbPgExplorer.Controls.Add(this.btnSaveFileInfo);
            this.tbPgExplorer.Controls.Add(this.btnDeleteImageInfo);
            this.tbPgExplorer.Controls.Add(this.btnPrintPictureInfo);
            this.tbPgExplorer.Controls.Add(this.chkPrintAllImagesInfo);
            this.tbPgExplorer.Controls.Add(this.label38);
            this.tbPgExplorer.Controls.Add(this.lblFileInfoCreated);
            this.tbPgExplorer.Controls.Add(this.label39);
            this.tbPgExplorer.Controls.Add(this.lblFileInfoUpdated);
            this.tbPgExplorer.Controls.Add(this.label45);
            this.tbPgExplorer.Controls.Add(this.lblFileUpdatedBy);
            this.tbPgExplorer.AutoScroll = true;
            this.tbPgExplorer.Name = "tbPgExplorer";
            this.tbPgExplorer.TabIndex = 4;
            this.tbPgExplorer.Text = "Pictures";
            // btnBrowse
            this.btnBrowse.Location = new System.Drawing.Point(8, 8);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 0;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // label36
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(89, 12);
            this.label36.Name = "label36";
            this.label36.TabIndex = 1;
            this.label36.Text = "Folder:";
            // txtImageDir
            this.txtImageDir.Location = new System.Drawing.Point(144, 8);
            this.txtImageDir.Name = "txtImageDir";
            this.txtImageDir.Size = new System.Drawing.Size(320, 20);
            this.txtImageDir.TabIndex = 2;
            // btnOpenFolder
            this.btnOpenFolder.Location = new System.Drawing.Point(470, 8);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(85, 23);
            this.btnOpenFolder.TabIndex = 3;
            this.btnOpenFolder.Text = "Open folder";
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // chkOpenPictureFolder
            this.chkOpenPictureFolder.Location = new System.Drawing.Point(561, 11);
            this.chkOpenPictureFolder.Name = "chkOpenPictureFolder";
            this.chkOpenPictureFolder.Size = new System.Drawing.Size(136, 17);
            this.chkOpenPictureFolder.TabIndex = 4;
            this.chkOpenPictureFolder.Text = "Remember folder";
            // btnRefreshImages
            this.btnRefreshImages.Location = new System.Drawing.Point(703, 8);
            this.btnRefreshImages.Name = "btnRefreshImages";
            this.btnRefreshImages.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshImages.TabIndex = 5;
            this.btnRefreshImages.Text = "Refresh";
            this.btnRefreshImages.Click += new System.EventHandler(this.btnRefreshImages_Click);
            // btnPictureViewerHints
            this.btnPictureViewerHints.Location = new System.Drawing.Point(784, 8);
            this.btnPictureViewerHints.Name = "btnPictureViewerHints";
            this.btnPictureViewerHints.Size = new System.Drawing.Size(75, 23);
            this.btnPictureViewerHints.TabIndex = 6;
            this.btnPictureViewerHints.Text = "Hints";
            this.btnPictureViewerHints.Click += new System.EventHandler(this.btnPictureViewerHints_Click);
            // txtSearchImages
            this.txtSearchImages.Location = new System.Drawing.Point(8, 37);
            this.txtSearchImages.Name = "txtSearchImages";
            this.txtSearchImages.Size = new System.Drawing.Size(200, 20);
            this.txtSearchImages.TabIndex = 7;
            this.txtSearchImages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchImages_KeyDown);
            // btnSearchFiles
            this.btnSearchFiles.Location = new System.Drawing.Point(214, 37);
            this.btnSearchFiles.Name = "btnSearchFiles";
            this.btnSearchFiles.Size = new System.Drawing.Size(75, 23);
            this.btnSearchFiles.TabIndex = 8;
            this.btnSearchFiles.Text = "Search";
            this.btnSearchFiles.Click += new System.EventHandler(this.btnSearchFiles_Click);
            // chkSearchAllImages
            this.chkSearchAllImages.Checked = true;
            this.chkSearchAllImages.Location = new System.Drawing.Point(295, 40);
            this.chkSearchAllImages.Name = "chkSearchAllImages";
            this.chkSearchAllImages.Size = new System.Drawing.Size(46, 17);
            this.chkSearchAllImages.TabIndex = 9;
            this.chkSearchAllImages.Text = "All";
            // chkSearchPictureTagsOnly
            this.chkSearchPictureTagsOnly.Location = new System.Drawing.Point(347, 40);
            this.chkSearchPictureTagsOnly.Name = "chkSearchPictureTagsOnly";
            this.chkSearchPictureTagsOnly.Size = new System.Drawing.Size(91, 17);
            this.chkSearchPictureTagsOnly.TabIndex = 10;
            this.chkSearchPictureTagsOnly.Text = "Tags only";
            // chkIncludeBookmarkedItems
            this.chkIncludeBookmarkedItems.Location = new System.Drawing.Point(444, 40);
            this.chkIncludeBookmarkedItems.Name = "chkIncludeBookmarkedItems";
            this.chkIncludeBookmarkedItems.Size = new System.Drawing.Size(136, 17);
            this.chkIncludeBookmarkedItems.TabIndex = 11;
            this.chkIncludeBookmarkedItems.Text = "Bookmarked only";
            // btnFilterPictures
            this.btnFilterPictures.Location = new System.Drawing.Point(586, 37);
            this.btnFilterPictures.Name = "btnFilterPictures";
            this.btnFilterPictures.Size = new System.Drawing.Size(75, 23);
            this.btnFilterPictures.TabIndex = 12;
            this.btnFilterPictures.Text = "Filter...";
            this.btnFilterPictures.Click += new System.EventHandler(this.btnFilterPictures_Click);
            // picMyImage
            this.picMyImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMyImage.Location = new System.Drawing.Point(8, 66);
            this.picMyImage.Name = "picMyImage";
            this.picMyImage.Size = new System.Drawing.Size(600, 330);
            this.picMyImage.TabIndex = 13;
            // btnFirstPic
            this.btnFirstPic.Location = new System.Drawing.Point(8, 402);
            this.btnFirstPic.Name = "btnFirstPic";
            this.btnFirstPic.Size = new System.Drawing.Size(40, 23);
            this.btnFirstPic.TabIndex = 14;
            this.btnFirstPic.Text = "|<";
            this.btnFirstPic.Click += new System.EventHandler(this.btnFirstPic_Click);
            // btnPrevPicture
            this.btnPrevPicture.Location = new System.Drawing.Point(54, 402);
            this.btnPrevPicture.Name = "btnPrevPicture";
            this.btnPrevPicture.Size = new System.Drawing.Size(40, 23);
            this.btnPrevPicture.TabIndex = 15;
            this.btnPrevPicture.Text = "<";
            this.btnPrevPicture.Click += new System.EventHandler(this.btnPrevPicture_Click);
            // trkImages
            this.trkImages.Location = new System.Drawing.Point(100, 402);
            this.trkImages.Name = "trkImages";
            this.trkImages.Size = new System.Drawing.Size(300, 45);
            this.trkImages.TabIndex = 16;
            this.trkImages.Scroll += new System.EventHandler(this.trkImages_Scroll);
            // btnNextPicture
            this.btnNextPicture.Location = new System.Drawing.Point(406, 402);
            this.btnNextPicture.Name = "btnNextPicture";
            this.btnNextPicture.Size = new System.Drawing.Size(40, 23);
            this.btnNextPicture.TabIndex = 17;
            this.btnNextPicture.Text = ">";
            this.btnNextPicture.Click += new System.EventHandler(this.btnNextPicture_Click);
            // btnLastPicture
            this.btnLastPicture.Location = new System.Drawing.Point(452, 402);
            this.btnLastPicture.Name = "btnLastPicture";
            this.btnLastPicture.Size = new System.Drawing.Size(40, 23);
            this.btnLastPicture.TabIndex = 18;
            this.btnLastPicture.Text = ">|";
            this.btnLastPicture.Click += new System.EventHandler(this.btnLastPicture_Click);
            // lblImagesCount
            this.lblImagesCount.AutoSize = true;
            this.lblImagesCount.Location = new System.Drawing.Point(498, 406);
            this.lblImagesCount.Name = "lblImagesCount";
            this.lblImagesCount.TabIndex = 19;
            this.lblImagesCount.Text = "No images found.";
            // label35
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(8, 457);
            this.label35.Name = "label35";
            this.label35.TabIndex = 20;
            this.label35.Text = "File:";
            // txtSelectedFile
            this.txtSelectedFile.ReadOnly = true;
            this.txtSelectedFile.Location = new System.Drawing.Point(50, 453);
            this.txtSelectedFile.Name = "txtSelectedFile";
            this.txtSelectedFile.Size = new System.Drawing.Size(300, 20);
            this.txtSelectedFile.TabIndex = 21;
            // btnBookmarkPicture
            this.btnBookmarkPicture.Tag = "0";
            this.btnBookmarkPicture.Location = new System.Drawing.Point(356, 453);
            this.btnBookmarkPicture.Name = "btnBookmarkPicture";
            this.btnBookmarkPicture.Size = new System.Drawing.Size(75, 23);
            this.btnBookmarkPicture.TabIndex = 22;
            this.btnBookmarkPicture.Text = "Bookmark";
            this.btnBookmarkPicture.Click += new System.EventHandler(this.btnBookmarkPicture_Click);
            // chkEncryptImageDescr
            this.chkEncryptImageDescr.Location = new System.Drawing.Point(437, 456);
            this.chkEncryptImageDescr.Name = "chkEncryptImageDescr";
            this.chkEncryptImageDescr.Size = new System.Drawing.Size(76, 17);
            this.chkEncryptImageDescr.TabIndex = 23;
            this.chkEncryptImageDescr.Text = "Encrypt";
            // label26
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 486);
            this.label26.Name = "label26";
            this.label26.TabIndex = 24;
            this.label26.Text = "Description:";
            // txtFileDesc
            this.txtFileDesc.Multiline = true;
            this.txtFileDesc.Location = new System.Drawing.Point(96, 482);
            this.txtFileDesc.Name = "txtFileDesc";
            this.txtFileDesc.Size = new System.Drawing.Size(600, 60);
            this.txtFileDesc.TabIndex = 25;
            this.txtFileDesc.TextChanged += new System.EventHandler(this.txtFileDesc_TextChanged);
            // label55
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(8, 552);
            this.label55.Name = "label55";
            this.label55.TabIndex = 26;
            this.label55.Text = "Tags:";
            // fltpnlPictureTags
            this.fltpnlPictureTags.Location = new System.Drawing.Point(50, 548);
            this.fltpnlPictureTags.Name = "fltpnlPictureTags";
            this.fltpnlPictureTags.Size = new System.Drawing.Size(500, 26);
            this.fltpnlPictureTags.TabIndex = 27;
            this.fltpnlPictureTags.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.fltpnlPictureTags_ControlAdded);
            // btnEditPictureTags
            this.btnEditPictureTags.Location = new System.Drawing.Point(556, 548);
            this.btnEditPictureTags.Name = "btnEditPictureTags";
            this.btnEditPictureTags.Size = new System.Drawing.Size(85, 23);
            this.btnEditPictureTags.TabIndex = 28;
            this.btnEditPictureTags.Text = "Edit tags...";
            this.btnEditPictureTags.Click += new System.EventHandler(this.btnEditPictureTags_Click);
            // btnSaveFileInfo
            this.btnSaveFileInfo.Location = new System.Drawing.Point(8, 580);
            this.btnSaveFileInfo.Name = "btnSaveFileInfo";
            this.btnSaveFileInfo.Size = new System.Drawing.Size(75, 23);
            this.btnSaveFileInfo.TabIndex = 29;
            this.btnSaveFileInfo.Text = "Save";
            this.btnSaveFileInfo.Click += new System.EventHandler(this.btnSaveFileInfo_Click);
            // btnDeleteImageInfo
            this.btnDeleteImageInfo.Location = new System.Drawing.Point(89, 580);
            this.btnDeleteImageInfo.Name = "btnDeleteImageInfo";
            this.btnDeleteImageInfo.Size = new System.Drawing.Size(120, 23);
            this.btnDeleteImageInfo.TabIndex = 30;
            this.btnDeleteImageInfo.Text = "Delete description";
            this.btnDeleteImageInfo.Click += new System.EventHandler(this.btnDeleteImageInfo_Click);
            // btnPrintPictureInfo
            this.btnPrintPictureInfo.Location = new System.Drawing.Point(215, 580);
            this.btnPrintPictureInfo.Name = "btnPrintPictureInfo";
            this.btnPrintPictureInfo.Size = new System.Drawing.Size(75, 23);
            this.btnPrintPictureInfo.TabIndex = 31;
            this.btnPrintPictureInfo.Text = "Print";
            this.btnPrintPictureInfo.Click += new System.EventHandler(this.btnPrintPictureInfo_Click);
            // chkPrintAllImagesInfo
            this.chkPrintAllImagesInfo.Location = new System.Drawing.Point(296, 583);
            this.chkPrintAllImagesInfo.Name = "chkPrintAllImagesInfo";
            this.chkPrintAllImagesInfo.Size = new System.Drawing.Size(91, 17);
            this.chkPrintAllImagesInfo.TabIndex = 32;
            this.chkPrintAllImagesInfo.Text = "Print all";
            // label38
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(8, 613);
            this.label38.Name = "label38";
            this.label38.TabIndex = 33;
            this.label38.Text = "Created on:";
            // lblFileInfoCreated
            this.lblFileInfoCreated.AutoSize = true;
            this.lblFileInfoCreated.Location = new System.Drawing.Point(89, 613);
            this.lblFileInfoCreated.Name = "lblFileInfoCreated";
            this.lblFileInfoCreated.TabIndex = 34;
            // label39
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(220, 613);
            this.label39.Name = "label39";
            this.label39.TabIndex = 35;
            this.label39.Text = "Updated on:";
            // lblFileInfoUpdated
            this.lblFileInfoUpdated.AutoSize = true;
            this.lblFileInfoUpdated.Location = new System.Drawing.Point(301, 613);
            this.lblFileInfoUpdated.Name = "lblFileInfoUpdated";
            this.lblFileInfoUpdated.TabIndex = 36;
            // label45
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(432, 613);
            this.label45.Name = "label45";
            this.label45.TabIndex = 37;
            this.label45.Text = "Updated by:";
            // lblFileUpdatedBy
            this.lblFileUpdatedBy.AutoSize = true;
            this.lblFileUpdatedBy.Location = new System.Drawing.Point(513, 613);
            this.lblFileUpdatedBy.Name = "lblFileUpdatedBy";
            this.lblFileUpdatedBy.TabIndex = 38;
            // tbPgAdvOptions
            this.tbPgAdvOptions.Controls.Add(this.grpLoginInfo);
            this.tbPgAdvOptions.Controls.Add(this.grpSettings);
            this.tbPgAdvOptions.Controls.Add(this.grpMasterKey);
            this.tbPgAdvOptions.Controls.Add(this.btnTestWindow);
            this.tbPgAdvOptions.AutoScroll = true;
            this.tbPgAdvOptions.Name = "tbPgAdvOptions";
            this.tbPgAdvOptions.TabIndex = 5;
            this.tbPgAdvOptions.Text = "Advanced options";
            // grpLoginInfo
            this.grpLoginInfo.Controls.Add(this.lblLoginUserName);
            this.grpLoginInfo.Controls.Add(this.txtLoginUserName);
            this.grpLoginInfo.Controls.Add(this.lblLoginID);
            this.grpLoginInfo.Controls.Add(this.txtLoginID);
            this.grpLoginInfo.Controls.Add(this.lblLoginPwd);
            this.grpLoginInfo.Controls.Add(this.txtLoginPwd);
            this.grpLoginInfo.Controls.Add(this.lblLoginPwdStrength);
            this.grpLoginInfo.Controls.Add(this.pgBarLoginPwdStrength);
            this.grpLoginInfo.Controls.Add(this.lblRetypedPwd);
            this.grpLoginInfo.Controls.Add(this.txtRetypedPwd);
            this.grpLoginInfo.Controls.Add(this.lblHintQ);
            this.grpLoginInfo.Controls.Add(this.txtHintQ);
            this.grpLoginInfo.Controls.Add(this.lblHintA);
            this.grpLoginInfo.Controls.Add(this.txtHintA);
            this.grpLoginInfo.Controls.Add(this.lblUserCreatedOnCaption);
            this.grpLoginInfo.Controls.Add(this.lblUserCreatedOn);
            this.grpLoginInfo.Controls.Add(this.lblUserUpdatedOnCaption);
            this.grpLoginInfo.Controls.Add(this.lblUserUpdatedOn);
            this.grpLoginInfo.Controls.Add(this.lblUserUpdatedByCaption);
            this.grpLoginInfo.Controls.Add(this.lblUserUpdatedBy);
            this.grpLoginInfo.Controls.Add(this.btnNewUser);
            this.grpLoginInfo.Controls.Add(this.btnEditUser);
            this.grpLoginInfo.Controls.Add(this.btnSaveUser);
            this.grpLoginInfo.Controls.Add(this.btnDeleteUser);
            this.grpLoginInfo.Controls.Add(this.btnCancelEdit);
            this.grpLoginInfo.Location = new System.Drawing.Point(8, 8);
            this.grpLoginInfo.Name = "grpLoginInfo";
            this.grpLoginInfo.Size = new System.Drawing.Size(629, 208);
            this.grpLoginInfo.TabIndex = 0;
            this.grpLoginInfo.TabStop = false;
            this.grpLoginInfo.Text = "User details";
            // lblLoginUserName
            this.lblLoginUserName.AutoSize = true;
            this.lblLoginUserName.Location = new System.Drawing.Point(10, 24);
            this.lblLoginUserName.Name = "lblLoginUserName";
            this.lblLoginUserName.TabIndex = 0;
            this.lblLoginUserName.Text = "User name:";
            // txtLoginUserName
            this.txtLoginUserName.Location = new System.Drawing.Point(85, 20);
            this.txtLoginUserName.Name = "txtLoginUserName";
            this.txtLoginUserName.Size = new System.Drawing.Size(200, 20);
            this.txtLoginUserName.TabIndex = 1;
            // lblLoginID
            this.lblLoginID.AutoSize = true;
            this.lblLoginID.Location = new System.Drawing.Point(291, 24);
            this.lblLoginID.Name = "lblLoginID";
            this.lblLoginID.TabIndex = 2;
            this.lblLoginID.Text = "User ID:";
            // txtLoginID
            this.txtLoginID.ReadOnly = true;
            this.txtLoginID.Location = new System.Drawing.Point(353, 20);
            this.txtLoginID.Name = "txtLoginID";
            this.txtLoginID.Size = new System.Drawing.Size(260, 20);
            this.txtLoginID.TabIndex = 3;
            // lblLoginPwd
            this.lblLoginPwd.AutoSize = true;
            this.lblLoginPwd.Location = new System.Drawing.Point(10, 50);
            this.lblLoginPwd.Name = "lblLoginPwd";
            this.lblLoginPwd.TabIndex = 4;
            this.lblLoginPwd.Text = "Password:";
            // txtLoginPwd
            this.txtLoginPwd.PasswordChar = '*';
            this.txtLoginPwd.Location = new System.Drawing.Point(78, 46);
            this.txtLoginPwd.Name = "txtLoginPwd";
            this.txtLoginPwd.Size = new System.Drawing.Size(200, 20);
            this.txtLoginPwd.TabIndex = 5;
            this.txtLoginPwd.TextChanged += new System.EventHandler(this.txtLoginPwd_TextChanged);
            // lblLoginPwdStrength
            this.lblLoginPwdStrength.AutoSize = true;
            this.lblLoginPwdStrength.Location = new System.Drawing.Point(284, 50);
            this.lblLoginPwdStrength.Name = "lblLoginPwdStrength";
            this.lblLoginPwdStrength.TabIndex = 6;
            this.lblLoginPwdStrength.Text = "Strength:";
            // pgBarLoginPwdStrength
            this.pgBarLoginPwdStrength.Location = new System.Drawing.Point(352, 46);
            this.pgBarLoginPwdStrength.Name = "pgBarLoginPwdStrength";
            this.pgBarLoginPwdStrength.Size = new System.Drawing.Size(150, 20);
            this.pgBarLoginPwdStrength.TabIndex = 7;
            // lblRetypedPwd
            this.lblRetypedPwd.AutoSize = true;
            this.lblRetypedPwd.Location = new System.Drawing.Point(10, 76);
            this.lblRetypedPwd.Name = "lblRetypedPwd";
            this.lblRetypedPwd.TabIndex = 8;
            this.lblRetypedPwd.Text = "Retype password:";
            // txtRetypedPwd
            this.txtRetypedPwd.PasswordChar = '*';
            this.txtRetypedPwd.Location = new System.Drawing.Point(124, 72);
            this.txtRetypedPwd.Name = "txtRetypedPwd";
            this.txtRetypedPwd.Size = new System.Drawing.Size(200, 20);
            this.txtRetypedPwd.TabIndex = 9;
            // lblHintQ
            this.lblHintQ.AutoSize = true;
            this.lblHintQ.Location = new System.Drawing.Point(10, 102);
            this.lblHintQ.Name = "lblHintQ";
            this.lblHintQ.TabIndex = 10;
            this.lblHintQ.Text = "Hint question:";
            // txtHintQ
            this.txtHintQ.Location = new System.Drawing.Point(111, 98);
            this.txtHintQ.Name = "txtHintQ";
            this.txtHintQ.Size = new System.Drawing.Size(320, 20);
            this.txtHintQ.TabIndex = 11;
            // lblHintA
            this.lblHintA.AutoSize = true;
            this.lblHintA.Location = new System.Drawing.Point(10, 128);
            this.lblHintA.Name = "lblHintA";
            this.lblHintA.TabIndex = 12;
            this.lblHintA.Text = "Hint answer:";
            // txtHintA
            this.txtHintA.Location = new System.Drawing.Point(98, 124);
            this.txtHintA.Name = "txtHintA";
            this.txtHintA.Size = new System.Drawing.Size(320, 20);
            this.txtHintA.TabIndex = 13;
            // lblUserCreatedOnCaption
            this.lblUserCreatedOnCaption.AutoSize = true;
            this.lblUserCreatedOnCaption.Location = new System.Drawing.Point(10, 154);
            this.lblUserCreatedOnCaption.Name = "lblUserCreatedOnCaption";
            this.lblUserCreatedOnCaption.TabIndex = 14;
            this.lblUserCreatedOnCaption.Text = "Created on:";
            // lblUserCreatedOn
            this.lblUserCreatedOn.AutoSize = true;
            this.lblUserCreatedOn.Location = new System.Drawing.Point(91, 154);
            this.lblUserCreatedOn.Name = "lblUserCreatedOn";
            this.lblUserCreatedOn.TabIndex = 15;
            // lblUserUpdatedOnCaption
            this.lblUserUpdatedOnCaption.AutoSize = true;
            this.lblUserUpdatedOnCaption.Location = new System.Drawing.Point(210, 154);
            this.lblUserUpdatedOnCaption.Name = "lblUserUpdatedOnCaption";
            this.lblUserUpdatedOnCaption.TabIndex = 16;
            this.lblUserUpdatedOnCaption.Text = "Updated on:";
            // lblUserUpdatedOn
            this.lblUserUpdatedOn.AutoSize = true;
            this.lblUserUpdatedOn.Location = new System.Drawing.Point(291, 154);
            this.lblUserUpdatedOn.Name = "lblUserUpdatedOn";
            this.lblUserUpdatedOn.TabIndex = 17;
            // lblUserUpdatedByCaption
            this.lblUserUpdatedByCaption.AutoSize = true;
            this.lblUserUpdatedByCaption.Location = new System.Drawing.Point(410, 154);
            this.lblUserUpdatedByCaption.Name = "lblUserUpdatedByCaption";
            this.lblUserUpdatedByCaption.TabIndex = 18;
            this.lblUserUpdatedByCaption.Text = "Updated by:";
            // lblUserUpdatedBy
            this.lblUserUpdatedBy.AutoSize = true;
            this.lblUserUpdatedBy.Location = new System.Drawing.Point(491, 154);
            this.lblUserUpdatedBy.Name = "lblUserUpdatedBy";
            this.lblUserUpdatedBy.TabIndex = 19;
            // btnNewUser
            this.btnNewUser.Location = new System.Drawing.Point(10, 173);
            this.btnNewUser.Name = "btnNewUser";
            this.btnNewUser.Size = new System.Drawing.Size(75, 23);
            this.btnNewUser.TabIndex = 20;
            this.btnNewUser.Text = "New";
            this.btnNewUser.Click += new System.EventHandler(this.btnNewUser_Click);
            // btnEditUser
            this.btnEditUser.Location = new System.Drawing.Point(91, 173);
            this.btnEditUser.Name = "btnEditUser";
            this.btnEditUser.Size = new System.Drawing.Size(75, 23);
            this.btnEditUser.TabIndex = 21;
            this.btnEditUser.Text = "Edit";
            this.btnEditUser.Click += new System.EventHandler(this.btnEditUser_Click);
            // btnSaveUser
            this.btnSaveUser.Location = new System.Drawing.Point(172, 173);
            this.btnSaveUser.Name = "btnSaveUser";
            this.btnSaveUser.Size = new System.Drawing.Size(75, 23);
            this.btnSaveUser.TabIndex = 22;
            this.btnSaveUser.Text = "Save";
            this.btnSaveUser.Click += new System.EventHandler(this.btnSaveUser_Click);
            // btnDeleteUser
            this.btnDeleteUser.Location = new System.Drawing.Point(253, 173);
            this.btnDeleteUser.Name = "btnDeleteUser";
            this.btnDeleteUser.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteUser.TabIndex = 23;
            this.btnDeleteUser.Text = "Delete";
            this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
            // btnCancelEdit
            this.btnCancelEdit.Visible = false;
            this.btnCancelEdit.Location = new System.Drawing.Point(334, 173);
            this.btnCancelEdit.Name = "btnCancelEdit";
            this.btnCancelEdit.Size = new System.Drawing.Size(75, 23);
            this.btnCancelEdit.TabIndex = 24;
            this.btnCancelEdit.Text = "Cancel";
            this.btnCancelEdit.Click += new System.EventHandler(this.btnCancelEdit_Click);
            // grpSettings
            this.grpSettings.Controls.Add(this.lblStartupView);
            this.grpSettings.Controls.Add(this.cmbStartupView);
            this.grpSettings.Controls.Add(this.chkLogOutOnMinimize);
            this.grpSettings.Controls.Add(this.btnApplySettings);
            this.grpSettings.Controls.Add(this.btnRefreshSettings);
            this.grpSettings.Controls.Add(this.btnViewLog);
            this.grpSettings.Location = new System.Drawing.Point(8, 222);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(708, 55);
            this.grpSettings.TabIndex = 1;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "Settings";
            // lblStartupView
            this.lblStartupView.AutoSize = true;
            this.lblStartupView.Location = new System.Drawing.Point(10, 24);
            this.lblStartupView.Name = "lblStartupView";
            this.lblStartupView.TabIndex = 0;
            this.lblStartupView.Text = "Startup view:";
            // cmbStartupView
            this.cmbStartupView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStartupView.Items.AddRange(new object[] {"Tasks", "Notes", "Passwords", "To-do", "Pictures", "Advanced options"});
            this.cmbStartupView.Location = new System.Drawing.Point(104, 20);
            this.cmbStartupView.Name = "cmbStartupView";
            this.cmbStartupView.Size = new System.Drawing.Size(150, 21);
            this.cmbStartupView.TabIndex = 1;
            // chkLogOutOnMinimize
            this.chkLogOutOnMinimize.Location = new System.Drawing.Point(260, 23);
            this.chkLogOutOnMinimize.Name = "chkLogOutOnMinimize";
            this.chkLogOutOnMinimize.Size = new System.Drawing.Size(189, 17);
            this.chkLogOutOnMinimize.TabIndex = 2;
            this.chkLogOutOnMinimize.Text = "Log off when minimized";
            // btnApplySettings
            this.btnApplySettings.Location = new System.Drawing.Point(455, 20);
            this.btnApplySettings.Name = "btnApplySettings";
            this.btnApplySettings.Size = new System.Drawing.Size(75, 23);
            this.btnApplySettings.TabIndex = 3;
            this.btnApplySettings.Text = "Apply";
            this.btnApplySettings.Click += new System.EventHandler(this.btnApplySettings_Click);
            // btnRefreshSettings
            this.btnRefreshSettings.Location = new System.Drawing.Point(536, 20);
            this.btnRefreshSettings.Name = "btnRefreshSettings";
            this.btnRefreshSettings.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshSettings.TabIndex = 4;
            this.btnRefreshSettings.Text = "Refresh";
            this.btnRefreshSettings.Click += new System.EventHandler(this.btnRefreshSettings_Click);
            // btnViewLog
            this.btnViewLog.Location = new System.Drawing.Point(617, 20);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(75, 23);
            this.btnViewLog.TabIndex = 5;
            this.btnViewLog.Text = "View log";
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            // grpMasterKey
            this.grpMasterKey.Controls.Add(this.lblMasterKey);
            this.grpMasterKey.Controls.Add(this.txtMasterKey);
            this.grpMasterKey.Controls.Add(this.btnOkMasterKey);
            this.grpMasterKey.Controls.Add(this.lblMasterKeyInfo);
            this.grpMasterKey.Location = new System.Drawing.Point(8, 283);
            this.grpMasterKey.Name = "grpMasterKey";
            this.grpMasterKey.Size = new System.Drawing.Size(426, 78);
            this.grpMasterKey.TabIndex = 2;
            this.grpMasterKey.TabStop = false;
            this.grpMasterKey.Text = "Master key";
            // lblMasterKey
            this.lblMasterKey.AutoSize = true;
            this.lblMasterKey.Location = new System.Drawing.Point(10, 24);
            this.lblMasterKey.Name = "lblMasterKey";
            this.lblMasterKey.TabIndex = 0;
            this.lblMasterKey.Text = "Master key:";
            // txtMasterKey
            this.txtMasterKey.PasswordChar = '*';
            this.txtMasterKey.Location = new System.Drawing.Point(91, 20);
            this.txtMasterKey.Name = "txtMasterKey";
            this.txtMasterKey.Size = new System.Drawing.Size(200, 20);
            this.txtMasterKey.TabIndex = 1;
            // btnOkMasterKey
            this.btnOkMasterKey.Location = new System.Drawing.Point(297, 20);
            this.btnOkMasterKey.Name = "btnOkMasterKey";
            this.btnOkMasterKey.Size = new System.Drawing.Size(75, 23);
            this.btnOkMasterKey.TabIndex = 2;
            this.btnOkMasterKey.Text = "OK";
            this.btnOkMasterKey.Click += new System.EventHandler(this.btnOkMasterKey_Click);
            // lblMasterKeyInfo
            this.lblMasterKeyInfo.AutoSize = true;
            this.lblMasterKeyInfo.Location = new System.Drawing.Point(10, 53);
            this.lblMasterKeyInfo.Name = "lblMasterKeyInfo";
            this.lblMasterKeyInfo.TabIndex = 3;
            this.lblMasterKeyInfo.Text = "The master key encrypts and decrypts the data marked Encrypt.";
            // btnTestWindow
            this.btnTestWindow.Location = new System.Drawing.Point(8, 367);
            this.btnTestWindow.Name = "btnTestWindow";
            this.btnTestWindow.Size = new System.Drawing.Size(90, 23);
            this.btnTestWindow.TabIndex = 3;
            this.btnTestWindow.Text = "Test window";
            this.btnTestWindow.Click += new System.EventHandler(this.btnTestWindow_Click);
            // frmCuteAssist
            this.ClientSize = new System.Drawing.Size(1000, 740);
            this.Controls.Add(this.tbDataManager);
            this.Controls.Add(this.stStpApp);
            this.Controls.Add(this.mnuStpApp);
            this.MainMenuStrip = this.mnuStpApp;
            this.Name = "frmCuteAssist";
            this.Text = "AlviLio Data Organizer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCuteAssist_FormClosing);
            this.Load += new System.EventHandler(this.frmCuteAssist_Load);
            this.Resize += new System.EventHandler(this.frmCuteAssist_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
