using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AlviLio
{
    public partial class frmCuteAssist : Form
    {
        /// <summary>
        /// Shown after the product name in the tray icon's tooltip when the window is minimized to
        /// the tray.
        /// </summary>
        private string m_sVersion = "Version 3.5";
        /// <summary>
        /// Data folder that PerformStartup passes to every module helper, the error handler and the
        /// settings store, and shows in the status bar. It must hold a usable path before the form
        /// loads, because nothing in this class assigns it.
        /// </summary>
        public string m_sDataDir;
        private frmErrorHandler m_oMsgHdlr = new frmErrorHandler();
        /// <summary>
        /// Set true in PerformStartup, together with the trial label's visibility, when the INI
        /// file holds a TRIALKEY value other than the empty string. Otherwise it keeps its default
        /// of false.
        /// </summary>
        private bool m_bTrial;

        #region Task Specific Members
        private clsTask m_oTask;
        private int m_nCurrentPos;
        private bool m_bNewTask;
        private ArrayList m_arrlstScheduledTasks = new ArrayList();
        private ArrayList m_arrlstPrintTasks = new ArrayList();
        private System.Threading.Thread m_oScheduleThread;
        // The following variable always holds the current date. It is used on tmrCheckTime_Tick to override the date. On this event 'Current date' is checked in order to reset the 'Schedule' flag to 'true'.
        private string m_sCurrentDate = System.DateTime.Now.ToShortDateString();
        #endregion

        #region Password Specific Members
        private clsPwd m_oPwd;
        private int m_nCurrentPwdPos;
        private bool m_bNewPwd;
        // The following collection holds the passwords which will be printed.
        ArrayList m_arrlstPrintPwds = new System.Collections.ArrayList();
        #endregion

        #region Notes Specific Members
        clsNotes m_oNote;
        int m_nCurrentNotePos;

        // The following array holds the individual search terms.
        String[] m_strNotesSearchTerms;

        // The following collection holds the notes which will be printed.
        ArrayList m_arrlstNotes = new System.Collections.ArrayList();
        #endregion

        #region User Specific Members
        private clsUsers m_oUser;
        #endregion

        #region Explorer Specific Members
        clsExplorer m_oExplorer; 

        private ArrayList m_arrlstImages = new System.Collections.ArrayList();
        #endregion

        #region Category specific members
        clsCategories m_oNotesCategories;
        clsCategories m_oTaskCategories;
        clsCategories m_oPwdCategories;
        #endregion

        #region Common properties of AlviLio
        private string m_sUser = ""; // Currently logged in user.
        private clsINI m_oINI = new clsINI(System.Windows.Forms.Application.StartupPath); // Provides methods to get and set the application's configuration info.
        /// <summary>
        /// Starts as an empty structure. It is replaced by m_oUser.GetUserInfo() only when
        /// m_nLogInStatus is 1 at startup.
        /// </summary>
        private stUser m_oCurrentUser = new stUser();
        clsCommonFunctions m_oCommFns;
        private string m_sTodoXmlPath = "";
        /// <summary>
        /// PerformStartup treats the value 1 as a valid login. ProcessSystemTrayEvent compares it
        /// with enLoginStatus.POSTPONE to decide whether restoring the window needs the password
        /// again.
        /// </summary>
        public int m_nLogInStatus; // Stores login status of user.
        private bool m_bFormClosing = false;
        private int m_nAuthorized; // '0'= unauthorized, '1'=authorized, '2'= cancelled

        // The following structure holds the default settings of the application.
        stSettings m_oAppSettings = new stSettings();
        #endregion

        private Printing.DataGridViewPrint.Tools.PrintingDataGridViewProvider printProvider;
        private bool m_bEditingInProgress;
        /// <summary>
        /// Each of the three sorters is its own instance assigned to one list view in
        /// PerformStartup, so sorting one list does not touch the state of the others.
        /// </summary>
        private clsListViewSorter lvNotesSorter;
        private clsListViewSorter lvTasksSorter;
        private clsListViewSorter lvPwdsSorter;
        /// <summary>
        /// Created in PerformStartup with the data folder, after the category helpers.
        /// </summary>
        private frmEditTags m_wndEditTags;
        /// <summary>
        /// Store that PerformStartup builds with the data folder. ReadAndSetApplicationSettings
        /// reads m_oAppSettings from it and writes defaults back to it.
        /// </summary>
        private clsSettings m_oSettings;

        #region Form Controls
        private System.ComponentModel.IContainer components;
        private FolderBrowserDialog dlgDataDir;
        private ToolTip tipInfo;
        /// <summary>
        /// Visible only while the window is minimized to the tray. MinimizeToTray(true) shows it,
        /// and both restoring and the non-minimized branch of the Resize handler hide it.
        /// </summary>
        private NotifyIcon notifySysTray;
        private PrintPreviewDialog dlgPrintPreviewPwds;
        private System.Windows.Forms.Timer tmrScheduleTasks;
        /// <summary>
        /// Started near the end of PerformStartup, after the startup tab is selected and before
        /// that tab is filled.
        /// </summary>
        private System.Windows.Forms.Timer tmrCheckTime;
        private ToolTip tipTaskStatus;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private MenuStrip mnuStpApp;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem logoutToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private StatusStrip stStpApp;
        private ToolStripStatusLabel tsLoginStatus;
        private BindingSource bndSrcTodoList;
        private System.Data.DataSet dsTodo;
        private System.Data.DataTable dtTodo;
        private System.Data.DataColumn colTodoID;
        private System.Data.DataColumn colTodoCategory;
        private System.Data.DataColumn colTodoDesc;
        private System.Data.DataColumn colTodoCompleted;
        private System.Data.DataColumn colTodoDate;
        private ToolStripStatusLabel tsLblWorkFolder;
        private DataGridViewTextBoxColumn todoDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn completedDataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dateDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn categoryDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
        internal ImageList imglstExplorer;
        private ContextMenu ViewStyleMenu;
        private MenuItem menuLargeIcons;
        private MenuItem menuThumbails;
        private MenuItem menuList;
        private MenuItem menuReport;
        private System.Diagnostics.EventLog eventLog1;
        private OpenFileDialog openFileDialog1;
        private ToolStripStatusLabel tsLblUserCaption;
        private ToolStripStatusLabel tsLblWorkFolderCaption;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem fgfgToolStripMenuItem;
        private FontDialog fontDialog1;
        private ColorDialog colorDialog1;
        private ErrorProvider errorProvider2;
        private ImageList imglstMarkers;
        private System.Drawing.Printing.PrintDocument printDocTodoList;
        private PrintPreviewDialog dlgPrintPreviewTodoList;
        private ToolStripMenuItem tsHelp;
        private ToolStripMenuItem tsAboutAlviLio;
        private ToolStripMenuItem tsHowDoI;
        private ToolStripSeparator toolStripSeparator2;
        private ContextMenuStrip ctxtmnuEdit;
        private ToolStripMenuItem tsCut;
        private ToolStripMenuItem tsCopy;
        private ToolStripMenuItem tsPaste;
        /// <summary>
        /// Started as the very last step of PerformStartup, so it runs only if every earlier
        /// startup step finished without an exception.
        /// </summary>
        private System.Windows.Forms.Timer tmrPwdExpiryChecker;
        /// <summary>
        /// Its SelectedIndex is compared with enTabIndex values in ProcessSelectedTab.
        /// PerformStartup sets it from the stored TabID.
        /// </summary>
        private TabControl tbDataManager;
        private TabPage tbPgTasks;
        private Button btnDeleteAll;
        private Label lblTasksCount;
        private Button btnFilter;
        private TextBox txtFndTaskByDescr;
        private Button btnFindTask;
        private Button btnPrintAllTasks;
        private GroupBox grpTaskDetails;
        private Label lblTaskUpdatedBy;
        private Label lblTaskUpdatedByCaption;
        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl txtTaskDescr;
        private Button btnTaskFont;
        private Button btnTaskColor;
        private CheckBox chkEncryptTask;
        private Button btnEditTasksCategories;
        private ComboBox cmbTaskCategory;
        private Label lblTaskCategory;
        private ExtendedDotNET.Controls.Progress.ProgressBar pgTaskProgress;
        private Button btnIncreaseProgress;
        private Button btnDecreaseProgress;
        private Label lblTaskProgress;
        private TextBox txtTotalTimeTaken;
        private ComboBox cmbTotalUnitOfTime;
        private Label lblTimeTaken;
        private TextBox txtReminder;
        private Label lblReminder;
        private Button btnSetReminder;
        private TextBox txtTaskName;
        private ComboBox cmbPriority;
        private Label lblTaskName;
        private Label lblPriority;
        private Label lblTaskDescr;
        private Label lblTaskID;
        private TextBox txtTaskID;
        private Label lblTaskStatus;
        private ComboBox cmbTaskStatus;
        private Label lblDueDate;
        private Label lblCreatedOnCaption;
        private Label lblCreatedOn;
        private DateTimePicker dtDueDate;
        private Label lblUpdatedOn;
        private Label lblUpdatedOnCaption;
        private Label lblDueDateSteps;
        private Button btnRefresh;
        private ListView lstvwTasks;
        private ColumnHeader colhdrTaskGUID;
        private ColumnHeader colhdrTaskID;
        private ColumnHeader colhdrTaskName;
        private ColumnHeader colhdrTaskCategory;
        private ColumnHeader colhdrTaskDueDate;
        private ColumnHeader colhdrTaskStatus;
        private ColumnHeader colhdrTaskPriority;
        private ColumnHeader colhdrTaskUpdatedOn;
        private Button btnPrintTask;
        private Button btnDeleteTask;
        private Button btnNewTask;
        private Button btnSaveTask;
        private TabPage tbPgNotes;
        private GroupBox grpSearchNotes;
        private RadioButton rdoSearchTags;
        private RadioButton rdoSavedSearches;
        private RadioButton rdoSearchAllNotes;
        private Button btnSaveSearch;
        private Button btnAdvancedNoteSearch;
        private TextBox txtSearchNotes;
        private Label label25;
        private Label lblNotesCount;
        private GroupBox grpNoteDetails;
        private Label lblNoteUpdatedBy;
        private Label label46;
        private Button btnNoteFont;
        private Button btnNoteColor;
        private Button btnEditNotesTags;
        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtbNotes;
        private FlowLayoutPanel fltpnlNoteTags;
        private CheckBox chkEncryptNote;
        private TextBox txtNoteID;
        private Label label18;
        private TextBox txtNoteCaption;
        private Button btnAdvancedEdit;
        private Label label19;
        private Label label20;
        private Button btnManageCategories;
        private Label label21;
        private ComboBox cmbNoteCategories;
        private Label label24;
        private Label lblNoteUpdatedOn;
        private Label label22;
        private Label lblNoteCreatedOn;
        private Label label23;
        private Button btnDeleteAllNotes;
        private Button btnFindNotes;
        private Button btnPrintAllNotes;
        private Button btnRefreshNotes;
        private ListView lstvwNotes;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader19;
        private Button btnPrintNote;
        private Button btnDelNote;
        private Button btnNewNote;
        private Button btnSaveNote;
        private TabPage tbPgPwds;
        private Label lblPasswordListCount;
        private GroupBox grpFindPwd;
        private TextBox txtFindByText;
        private RadioButton rdoFindByUser;
        private Button btnFindPwd;
        private RadioButton rdoFindByWebsite;
        private GroupBox grpFilterPwds;
        private RadioButton rdoShowExpiredPwds;
        private ComboBox cmbPwdStrengths;
        private RadioButton rdoFilterByPwdStrength;
        private Button btnFilterPwd;
        private DateTimePicker dtFilterPwdFrom;
        private RadioButton rdoFilterPwdByDate;
        private GroupBox grpEditPwd;
        private Label lblPwdUpdatedBy;
        private Label label13;
        private PictureBox imgPwdFlagged;
        private Label lblPwdExpiredInfo;
        private Label label42;
        private TextBox txtExpiresAfter;
        private Label label41;
        private TextBox txtWebsite;
        private Label lblPwdUpdatedOn;
        private Label label2;
        private Label lblPwdCreatedOn;
        private TextBox txtUser;
        private Label label15;
        private Label label3;
        private Label label14;
        private TextBox txtPassword;
        private TextBox txtPwdID;
        private Label label4;
        private Button btnShowHidePwd;
        private Button btnGenerateNewPwd;
        private ExtendedDotNET.Controls.Progress.ProgressBar pgBarPwdStrength;
        private Button btnDeleteAllPwds;
        private Button btnPrintPwdList;
        private Button btnRefreshPwdList;
        private ListView lstVwPasswords;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader2;
        private Button btnPrintPwd;
        private Button btnSavePwd;
        private Button btnDeletePwd;
        private Button btnNewPwd;
        private TabPage tbPgTodo;
        private BindingNavigator bndNavgtrTodoList;
        private ToolStripButton bindingNavigatorAddNewItem;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsPrintTodoList;
        private DataGridView dgvwTodoList;
        private TabPage tbPgExplorer;
        private Label lblFileUpdatedBy;
        private Label label45;
        private RadioButton chkSearchAllImages;
        private RadioButton chkSearchPictureTagsOnly;
        private Button btnBookmarkPicture;
        private Button btnFirstPic;
        private Button btnLastPicture;
        private TextBox txtSearchImages;
        private TextBox txtFileDesc;
        private TextBox txtSelectedFile;
        private TextBox txtImageDir;
        private Label label36;
        private CheckBox chkPrintAllImagesInfo;
        private Button btnPrintPictureInfo;
        private Button btnOpenFolder;
        private CheckBox chkOpenPictureFolder;
        private Button btnEditPictureTags;
        private Button btnDeleteImageInfo;
        private FlowLayoutPanel fltpnlPictureTags;
        private TrackBar trkImages;
        private CheckBox chkEncryptImageDescr;
        private Label lblFileInfoUpdated;
        private Label lblFileInfoCreated;
        private Label label38;
        private Label label39;
        private Label label35;
        private Button btnSearchFiles;
        private Button btnRefreshImages;
        private Button btnPrevPicture;
        private Button btnNextPicture;
        private Button btnSaveFileInfo;
        private Button btnBrowse;
        private PictureBox picMyImage;
        private TabPage tbPgAdvOptions;
        private Button btnViewLog;
        private GroupBox grpSettings;
        private Button btnRefreshSettings;
        private CheckBox chkLogOutOnMinimize;
        private Button btnApplySettings;
        /// <summary>
        /// Its SelectedIndex mirrors the stored TabID: it is index 0 when no TabID exists,
        /// otherwise the parsed number.
        /// </summary>
        private ComboBox cmbStartupView;
        private Label lblStartupView;
        private Button btnTestWindow;
        private GroupBox grpLoginInfo;
        private Label lblUserCreatedOn;
        private Label lblUserCreatedOnCaption;
        private TextBox txtRetypedPwd;
        private Label lblRetypedPwd;
        private Label lblHintQ;
        private TextBox txtHintA;
        private Label lblHintA;
        private Label lblUserUpdatedOn;
        private Label lblUserUpdatedOnCaption;
        private ExtendedDotNET.Controls.Progress.ProgressBar pgBarLoginPwdStrength;
        private TextBox txtLoginID;
        private TextBox txtHintQ;
        private Label lblLoginPwd;
        private TextBox txtLoginPwd;
        private Label lblLoginUserName;
        private TextBox txtLoginUserName;
        private Label lblLoginID;
        private Button btnCancelEdit;
        private Button btnEditUser;
        private Button btnDeleteUser;
        private Button btnNewUser;
        private Button btnSaveUser;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewAutoFilter.DataGridViewAutoFilterTextBoxColumn Category;
        private DataGridViewTextBoxColumn Desc;
        private DataGridViewCheckBoxColumn completedDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn dateDataGridViewTextBoxColumn;
        private Button btnHideOverDueNote;
        private Label lblTaskGUID;
        private TextBox txtTaskGUID;
        private ColumnHeader colhdrTaskUpdatedBy;
        private Label lblUserUpdatedBy;
        private Label lblUserUpdatedByCaption;
        private Label label47;
        private TextBox txtConfirmPassword;
        private GroupBox grpMasterKey;
        private TextBox txtMasterKey;
        private Button btnOkMasterKey;
        private Label lblMasterKey;
        private Label lblMasterKeyInfo;
        private Label label51;
        private Label label54;
        private Label lblLoginPwdStrength;
        private Label label52;
        private Label label26;
        private Label label55;
        private ToolStripButton tsShowPendingItems;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsSelectAll;
        private ToolStripMenuItem tsUndo;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ContextMenuStrip ctxtmnuSystemTray;
        private ToolStripMenuItem tsRestore;
        private ToolStripMenuItem tsClose;
        private ToolStripButton tsRefreshTodoList;
        private Label lblImagesCount;
        private RadioButton chkIncludeBookmarkedItems;
        private Button btnGo;
        private TextBox txtDomainDescr;
        private Label label56;
        private ComboBox cmbPwdCategories;
        private Label label57;
        private Button btnPwdCategories;
        private ColumnHeader columnHeader21;
        private RadioButton rdoPwdCategory;
        private ComboBox cmbFilterPwdCategories;
        private RadioButton rdoFindByPwdDescr;
        private Button btnFilterPictures;
        private ToolStripStatusLabel tsTrialVersion;
        private Button btnTasksHint;
        private Button btnNotesHint;
        private Button btnPasswordHints;
        private ToolStripButton tsTodoHints;
        private Button btnPictureViewerHints;
        #endregion

        public frmCuteAssist()
        {
            try
            {
                // Must run first, because the margin setting and the print provider below use
                // printDocTodoList and dgvwTodoList, which it creates.
                InitializeComponent();

                // Setting print specific information
                this.printDocTodoList.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(40, 40, 40,40);

                printProvider =
                Printing.DataGridViewPrint.Tools.PrintingDataGridViewProvider.Create(
                this.printDocTodoList,
                this.dgvwTodoList,
                true,
                true,
                true,
                new Printing.DataGridViewPrint.Tools.TitlePrintBlock("ToDo List", System.Drawing.Color.DarkBlue, this.dgvwTodoList.Font),
                null,
                null);
            }
            catch (Exception oExcep)
            {
                // A failure here is shown with a plain MessageBox, because the error handler of
                // the data folder is only created later in PerformStartup.
                System.Windows.Forms.MessageBox.Show(oExcep.Message, "Application startup failed");
            }
        }

        /// <summary>
        /// Runs when the form first loads. The bool returned by PerformStartup is dropped here,
        /// since PerformStartup reports its own failures.
        /// </summary>
        private void frmCuteAssist_Load(object sender, System.EventArgs e)
        {
            // Initializes the application and shows its main window.
            PerformStartup();
        }

        /// <summary>
        /// Stores the key, shows it in txtMasterKey and hands it to m_oCommFns as its pass phrase.
        /// m_oCommFns must already exist, so this can only be called after PerformStartup has
        /// created it.
        /// </summary>
        private void SetMasterKey(string sKey)
        {
            m_sMasterKey = sKey;
            this.txtMasterKey.Text = sKey;

            // Apply the master key to the encryption routines.
            this.m_oCommFns.m_sPassPhrase = m_sMasterKey;
        }

        /// <summary>
        /// Builds all module state and applies it to the UI, in an order where later steps rely on
        /// earlier ones: helpers before the master key, settings before the tab choice, the tab
        /// choice before filling the tab. It returns true only if every step ran without an
        /// exception. Otherwise it reports error 1091 and returns false, with the steps after the
        /// failing one skipped.
        /// </summary>
        private bool PerformStartup()
        {
            bool bResult = false;
            try
            {
                // Restored to the default cursor after the try/catch, so the wait cursor is
                // cleared on success and on failure alike.
                Cursor = Cursors.WaitCursor;

                /* Initializing module specific helper classes
                   **********************************************************/
                m_oTask = new clsTask(m_sDataDir);
                m_oPwd = new clsPwd(m_sDataDir);
                m_oNote = new clsNotes(m_sDataDir);
                m_oCommFns = new clsCommonFunctions();
                m_oUser = new clsUsers(m_sDataDir);
                m_sTodoXmlPath = m_sDataDir + "\\" + m_oCommFns.TODOXML;
                // The error handler is given the data folder after the helpers above. Until then,
                // the one the field starts with reports their errors.
                m_oMsgHdlr = new frmErrorHandler(m_sDataDir);
                // All three category stores share one data folder and differ only by the
                // enCategoryType value, cast to int.
                m_oNotesCategories = new clsCategories(m_sDataDir, (int)enCategoryType.NOTES);
                m_oTaskCategories = new clsCategories(m_sDataDir, (int)enCategoryType.TASKS);
                m_oPwdCategories = new clsCategories(m_sDataDir, (int)enCategoryType.PASSWORDS);
                m_oExplorer = new clsExplorer(m_sDataDir);
                this.m_wndEditTags = new frmEditTags(m_sDataDir);
                m_oSettings = new clsSettings(m_sDataDir);

                // Reads key TRIALKEY from section LIC of the INI file in the application's startup
                // folder.
                string trialKey = this.m_oINI.ReadValue("LIC", "TRIALKEY");

                // Only equality with the empty string is tested, so any other value, including
                // blanks, marks the copy as a trial.
                if (trialKey != "")
                {
                    // A chained assignment: m_bTrial is set to true, and that same value makes the
                    // trial label visible.
                    tsTrialVersion.Visible = m_bTrial = true;
                }

                // Take 'Master Key' input from user here.
                InputBoxResult oKeyInput = InputBox.Show(AlviLio.Properties.Resources.strEnterMasterKey, "Input Master Key", '*', "");

                // If the dialog is not confirmed with OK, SetMasterKey is skipped. m_sMasterKey
                // then stays null and m_oCommFns keeps whatever pass phrase it started with.
                if (oKeyInput.ReturnCode == DialogResult.OK)
                {
                    // Set the master key.
                    SetMasterKey(oKeyInput.Text);
                }

                //make these listview columns sortable
                lvNotesSorter = new clsListViewSorter();
                // With a sorter assigned, the list view orders its items through
                // clsListViewSorter.
                lstvwNotes.ListViewItemSorter = lvNotesSorter;
                //make these listview columns sortable
                lvTasksSorter = new clsListViewSorter();
                lstvwTasks.ListViewItemSorter = lvTasksSorter;
                //make these listview columns sortable
                lvPwdsSorter = new clsListViewSorter();
                lstVwPasswords.ListViewItemSorter = lvPwdsSorter;

                // Display the AlviLio.Data folder currently being used
                tsLblWorkFolder.Text = m_sDataDir;

                /* Displaying login status information on the UI
                   ************************************************/
                if (m_nLogInStatus == 1)
                {
                    // Its a valid login
                    this.m_oCurrentUser = m_oUser.GetUserInfo();
                    // Keeps the user name in its own field as well as in m_oCurrentUser.
                    this.m_sUser = this.m_oCurrentUser.User;
                    // Show the logged in user
                    DisplayLoginStatus(true);
                }
                else
                {
                    // Its an anonymous login
                    DisplayLoginStatus(false);
                }
                /* End Login Status Display
                 ************************************************/

                // Read the application settings and set them on the UI.
                ReadAndSetApplicationSettings();

                // TabID is read back as a string. With no tab stored, the first tab is shown, as
                // ReadAndSetApplicationSettings does.
                this.tbDataManager.SelectedIndex = int.Parse(m_oAppSettings.TabID ?? "0");

                // Here the the timer is enabled to allow 'ON-TIME' scheduling of tasks.
                this.tmrCheckTime.Start();

                // Fills only the tab now selected. The others are filled later, when they are
                // selected and found empty.
                ProcessSelectedTab();
                
                // Set before the expiry timer starts, so a true result also means that timer is
                // running.
                bResult = true;

                this.tmrPwdExpiryChecker.Start();
            }
            catch (System.Exception oExcep)
            {
                // Error code 1091 covers every startup step, including a stored TabID that
                // int.Parse cannot read.
                this.m_oMsgHdlr.ShowException("1091: Application failed to initialize. Reason:-  ", oExcep);
            }
            // Reached on both paths, because the catch block does not return.
            Cursor = Cursors.Default;
            return bResult;
        }

        /// <summary>
        /// Loads the stored settings into m_oAppSettings and shows them in the advanced options
        /// controls. When UpdatedOn is null, the settings are taken as never saved: defaults are
        /// written and read back first. If saving them fails, error 1306 is shown and the controls
        /// are left unchanged. Any other exception is reported as error 1299.
        /// </summary>
        private void ReadAndSetApplicationSettings()
        {
            try
            {
                
                // Replaces the whole structure, so the defaults created with the field are
                // discarded.
                m_oAppSettings = this.m_oSettings.GetDefaultSettings();

                 // Set the default settings first and then overwrite.
            // Set default.
            
            if (m_oAppSettings.UpdatedOn == null)
            {
                // bool.FalseString is "False", which bool.Parse accepts when the value is read
                // back below.
                m_oAppSettings.LogOffAlways = bool.FalseString;
                
                // "0" selects the first entry of the startup view combo box, and PerformStartup
                // uses it to select the first tab.
                m_oAppSettings.TabID = "0";
                
                // On failure the method returns early, so m_oAppSettings still holds the unsaved
                // defaults and the controls are left as they were.
                if (!m_oSettings.SaveSettings(m_oAppSettings))
                {
                    this.m_oMsgHdlr.ShowMessage("1306: Saving application settings failed.", (int)enMessageType.Error);
                    return;
                }

                // Read back after saving so that m_oAppSettings holds what the store now contains,
                // including its UpdatedOn value.
                m_oAppSettings = this.m_oSettings.GetDefaultSettings();
            }

            // A null TabID falls back to index 0 and an unchecked box. With a TabID present, a
            // null LogOffAlways makes bool.Parse throw, which ends in error 1299.
            if (m_oAppSettings.TabID != null)
            {
                // For example, a TabID of "2" selects the third entry. PerformStartup applies the
                // same number to tbDataManager separately.
                cmbStartupView.SelectedIndex = int.Parse(m_oAppSettings.TabID);
                chkLogOutOnMinimize.Checked = bool.Parse(m_oAppSettings.LogOffAlways);
            }
            else
            {
                cmbStartupView.SelectedIndex = 0;
                chkLogOutOnMinimize.Checked = false;
            }
       }
       catch (System.Exception oExcep)
       {
                m_oMsgHdlr.ShowException("1299: Setting default application settings failed. Reason:-  ", oExcep);
       }
        }

        /// <summary>
        /// Here based on the User and the status of the tab (want lock or unlock) a data module is either shown or locked.
        /// </summary>
        private void ProcessSelectedTab()
        {
            // Each data tab is reloaded only when it looks empty, which means no list items, no
            // grid rows or an empty picture folder box. Returning to a filled tab therefore only
            // repaints it, while the advanced options tab always reloads the user details.
            // Example: the passwords tab with 0 items calls RefreshPasswordsList, and with 5 items
            // it is only refreshed.
            try
            {
                if (tbDataManager.SelectedIndex == (int)enTabIndex.PASSWORDS)
                {
                    // Here depending on the size of lstVwPasswords.Items.Count decide whether to refresh it or not.
                    if (this.lstVwPasswords.Items.Count <= 0)
                    {
                        RefreshPasswordsList();
                    }
                    this.tbPgPwds.Refresh();
                }
                else if (tbDataManager.SelectedIndex == (int)enTabIndex.TASKS)
                {
                    if (this.lstvwTasks.Items.Count <= 0)
                    {
                        //Display all tasks
                        this.RefreshTaskList();
                    }

                    this.tbPgTasks.Refresh();
                }
                else if (tbDataManager.SelectedIndex == (int)enTabIndex.NOTES)
                {
                    if (lstvwNotes.Items.Count <= 0)
                    {
                        
                        this.RefreshNotesList();
                    }
                    this.tbPgNotes.Refresh();
                }
                else if (tbDataManager.SelectedIndex == (int)enTabIndex.TODO)
                {
                    if (this.dgvwTodoList.RowCount <= 0)
                    {
                        RefreshTodoList();
                    }
                    this.tbPgTodo.Refresh();
                }
                else if (tbDataManager.SelectedIndex == (int)enTabIndex.PICTURES)
                {
                    // The picture viewer counts as loaded once txtImageDir holds any text.
                    if (this.txtImageDir.Text == "")
                    {
                        RefreshPictureViewer();
                    }
                    // Display the Images List
                    this.tbPgExplorer.Refresh();
                }
                else if (tbDataManager.SelectedIndex == (int)enTabIndex.ADVOPTIONS)
                {
                    // Runs on every visit, unlike the other branches, so the user details always
                    // come fresh from ShowUserDetails.
                    ShowUserDetails();
                    this.tbPgAdvOptions.Refresh();
                }

            }
            catch (System.Exception oExcep)
            {
                this.m_oMsgHdlr.ShowException("1135: Processing selected feature failed.", oExcep);
            }
        }

        /// <summary>
        /// On minimize it logs off first if the stored setting says so, then hides the window to
        /// the tray. Any other window state hides the tray icon. If LogOffAlways is null, logoff is
        /// skipped. If it is text other than "True" or "False", bool.Parse throws and error 1109 is
        /// shown before the window reaches the tray.
        /// </summary>
        private void frmCuteAssist_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    // On window minimize automatically logoff
                    if (this.m_oAppSettings.LogOffAlways != null)
                    {
                        if (bool.Parse(this.m_oAppSettings.LogOffAlways))
                        {
                            // Runs before MinimizeToTray, so the logoff is complete before the
                            // window is hidden.
                            LogOff();
                        }
                    }
                    MinimizeToTray(true);
                }
                else
                {
                    // Runs on restore, maximize and ordinary resizing, so the tray icon never
                    // stays beside a visible window state.
                    notifySysTray.Visible = false;
                }
            }
            catch (System.Exception oExcep)
            {
                m_oMsgHdlr.ShowException("1109: Minimizing or maxmizing application window failed. Reason:- ", oExcep);
            }
        }

        /// <summary>
        /// With true, it hides the form and shows the tray icon with the product name and version.
        /// With false, it shows the form again, brings it to the front and maximizes it. Exceptions
        /// are shown as error 1110.
        /// </summary>
        private void MinimizeToTray(bool bMinimize)
        {
            try
            {
                if (bMinimize)
                {
                    //unload form to hide all child windows
                    this.Hide();
                    //show system tray icon
                    notifySysTray.Visible = true;
                    notifySysTray.Text = "AlviLio Data Organizer " + m_sVersion;
                }
                else
                {
                    //re-show hidden form
                    this.Show();
                    this.BringToFront();
                    // TopMost is turned on only while the window is maximized and the icon hidden,
                    // then turned off. The window comes to the top without staying above other
                    // applications.
                    TopMost = true;
                    WindowState = FormWindowState.Maximized;
                    notifySysTray.Visible = false;
                    TopMost = false;
                }
            }
            catch (System.Exception oExcep)
            {
                m_oMsgHdlr.ShowException("1110: Minimizing to system tray failed. Reason:- ", oExcep);
            }
        }

        /// <summary>
        /// Brings the window back from the tray. When login was postponed, the password must be
        /// entered first, and a failed attempt sends the window back to the tray. On success, or
        /// when no password is needed, the login status is shown and the window is restored through
        /// MinimizeToTray(false).
        /// </summary>
        private void ProcessSystemTrayEvent()
        {
            try
            {
                //remove form from system tray
                notifySysTray.Visible = false;
                //show form
                WindowState = FormWindowState.Maximized;
                //Check if we need to logoff the use
                if (m_nLogInStatus == (int)enLoginStatus.POSTPONE)
                {
                        // Only the POSTPONE status triggers this prompt. Any other status restores
                        // the window without asking.
                        if (!AuthenticateUser("Enter your password to login:"))
                        {
                            // Shows the tray icon again, since it was hidden at the start of this
                            // method, and returns before the window is restored.
                            MinimizeToTray(true);
                            return;
                        }
                        //show the login status
                        DisplayLoginStatus(true);
                }
                // Reached only when no password was needed or AuthenticateUser succeeded.
                MinimizeToTray(false);
                
            }
            catch (System.Exception oExcep)
            {
                m_oMsgHdlr.ShowException("1111: Displaying program's main window failed. Reason:- ", oExcep);
            }
        }


        #region Master Key Specific

        /// <summary>
        /// Null until SetMasterKey runs. It is set only after the startup dialog is confirmed with
        /// OK, and it matches the text put into txtMasterKey.
        /// </summary>
        private string m_sMasterKey;

        #endregion
    }
}
