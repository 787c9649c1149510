using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AlviLio.Tests
{
    public class TodoPicturesTabTests
    {
        /// <summary>The main window on a new data folder, on the tab nTab.</summary>
        private static void Start(string sDir, int nTab)
        {
            // The master key "key" must match the pass phrase that Described uses to encrypt, or
            // the seeded encrypted description would not come back readable.
            TestEnv.StartMainWindow(sDir, "key");
            // Setting SelectedIndex switches tabs as a click would; these tests use 3 for the
            // to-do list and 4 for the picture viewer.
            TestEnv.Find<TabControl>("tbDataManager").SelectedIndex = nTab;
        }

        private static void Click(string sButton)
        {
            // Find takes the first control with this name on any open form, so the name must be
            // unique among the open windows.
            TestEnv.Find<Button>(sButton).PerformClick();
        }

        /// <summary>Raises the protected event method sMethod of oCtrl, as the user's action would.</summary>
        private static void Raise(object oCtrl, string sMethod, EventArgs e)
        {
            // Calling the protected On method runs the control's own handling and then its event
            // subscribers, the same path that real input reaches; e is passed as its only
            // argument.
            oCtrl.GetType().GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oCtrl, new object[] { e });
        }

        // ---------------------------------------------------------------- to-do list

        private static DataGridView Grid()
        {
            return TestEnv.Find<DataGridView>("dgvwTodoList");
        }

        private static void Todo(string sItem)
        {
            // Items is indexed by item name here, and PerformClick raises that navigator item's
            // Click.
            TestEnv.Find<ToolStrip>("bndNavgtrTodoList").Items[sItem].PerformClick();
        }

        /// <summary>Types sText into a cell of the to-do grid and leaves the cell, as a user would.</summary>
        private static void Type(int nRow, int nCol, string sText)
        {
            DataGridView oGrid = Grid();
            // Moving CurrentCell first is required, because BeginEdit and EndEdit act on the
            // current cell only.
            oGrid.CurrentCell = oGrid.Rows[nRow].Cells[nCol];
            oGrid.BeginEdit(true);
            // EditingControl exists only while an edit is open, so this line depends on BeginEdit
            // having started one.
            oGrid.EditingControl.Text = sText;
            oGrid.EndEdit();
        }

        /// <summary>Ticks the Completed box of a row, as a user's click on it would.</summary>
        private static void Tick(int nRow)
        {
            DataGridView oGrid = Grid();
            // Column 3 is the Completed check box; the grid columns follow the row fields ID,
            // Category, Desc, Completed, Date.
            oGrid.CurrentCell = oGrid.Rows[nRow].Cells[3];
            oGrid.BeginEdit(true);
            ((DataGridViewCheckBoxCell)oGrid.CurrentCell).EditingCellFormattedValue = true;
            // Marking the cell dirty makes EndEdit commit the check box's new formatted value, as
            // a real click on it would.
            oGrid.NotifyCurrentCellDirty(true);
            oGrid.EndEdit();
        }

        private static string TodoFile(string sDir)
        {
            // Read again on every call, so each assert sees what the window has written up to that
            // point.
            return File.ReadAllText(Path.Combine(sDir, "Todo.xml"));
        }

        [Fact]
        public void TodoRowsAreStampedSavedAtOnceStruckThroughWhenCompletedAndKeptAfterARestart()
        {
            string sDir = TestEnv.NewDataDir();
            try
            {
                Start(sDir, 3);
                Todo("bindingNavigatorAddNewItem");
                // Only the date part of cell 4 is compared: the cell's text is split at its first
                // space, and both sides use the current culture's short date.
                Assert.Equal(DateTime.Now.ToShortDateString(), Grid().Rows[0].Cells[4].Value.ToString().Split(' ')[0]);
                Type(0, 1, "home");
                Type(0, 2, "buy milk");
                // Desc is on disk right after the cell edit, with no save button pressed, so each
                // committed cell is saved at once.
                Assert.Contains("<Desc>buy milk</Desc>", TodoFile(sDir));
                Todo("bindingNavigatorAddNewItem");
                // A count of 2 holds only if the grid shows no blank new-entry row besides the two
                // added.
                Assert.Equal(2, Grid().RowCount);
                Type(1, 2, "post letter");
                Tick(0);
                // Strike-through is read from the font of the row's DefaultCellStyle.
                Assert.True(Grid().Rows[0].DefaultCellStyle.Font.Strikeout);
                Assert.Contains("<Completed>true</Completed>", TodoFile(sDir));
                Assert.Contains("<Desc>post letter</Desc>", TodoFile(sDir));

                TestEnv.CloseAll();
                Start(sDir, 3);
                Assert.Equal(2, Grid().RowCount);
                Assert.Equal("home", Grid().Rows[0].Cells[1].Value);
                // The completed row is struck through again on load as well as on ticking.
                Assert.True(Grid().Rows[0].DefaultCellStyle.Font.Strikeout);
                Assert.False(Grid().Rows[1].DefaultCellStyle.Font.Strikeout);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        /// <summary>A to-do list of three rows (work, home, work), the first one completed.</summary>
        private static void ThreeRows(string sDir)
        {
            // Written before Start, so the window loads these rows when it starts up.
            File.WriteAllText(Path.Combine(sDir, "Todo.xml"), "<NewDataSet>" +
                "<dtTodo><ID>1</ID><Category>work</Category><Desc>report</Desc><Completed>true</Completed><Date>1/2/2024 10:00</Date></dtTodo>" +
                "<dtTodo><ID>2</ID><Category>home</Category><Desc>milk</Desc><Completed>false</Completed><Date>1/2/2024 10:00</Date></dtTodo>" +
                "<dtTodo><ID>3</ID><Category>work</Category><Desc>call</Desc><Completed>false</Completed><Date>1/2/2024 10:00</Date></dtTodo></NewDataSet>");
        }

        private static string Shown()
        {
            // Each row's Desc (column 2) is followed by a space; the three seeded rows give
            // "report milk call ", trailing space included.
            string sShown = "";
            foreach (DataGridViewRow oRow in Grid().Rows)
                sShown += oRow.Cells[2].Value + " ";
            return sShown;
        }

        [Fact]
        public void TodoRowsAreDeletedRefreshedAndFilteredByPendingAndByCategory()
        {
            string sDir = TestEnv.NewDataDir();
            ThreeRows(sDir);
            try
            {
                Start(sDir, 3);
                Assert.Equal("report milk call ", Shown());
                // Pending hides "report", the only completed row.
                Todo("tsShowPendingItems");
                Assert.Equal("milk call ", Shown());
                // Refresh brings the completed row back.
                Todo("tsRefreshTodoList");
                Assert.Equal("report milk call ", Shown());

                DataGridView oGrid = Grid();
                // Row index -1 gives the column header, so this is the header cell of column 1,
                // Category.
                Rectangle oHeader = oGrid.GetCellDisplayRectangle(1, -1, false);
                // The click lands 5 pixels inside the header's top-left corner and goes through
                // OnMouseClick, so the grid's handler sees a click on that header.
                Raise(oGrid, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, oHeader.Left + 5, oHeader.Top + 5, 0));
                // The test relies on the header click adding a ListBox of values as the grid's
                // last child control.
                ListBox lstValues = (ListBox)oGrid.Controls[oGrid.Controls.Count - 1];
                // "(All)" comes first, and "work" is listed once even though two rows carry it, so
                // repeated values are merged.
                Assert.Equal("(All) home work", String.Join(" ", new object[] { lstValues.Items[0], lstValues.Items[1], lstValues.Items[2] }));
                // Selecting "work" filters the grid at once, leaving report and call.
                lstValues.SelectedIndex = 2;
                Assert.Equal("report call ", Shown());

                // Refresh clears the category filter, so row 1 is "milk" again before it is
                // deleted.
                Todo("tsRefreshTodoList");
                oGrid.CurrentCell = oGrid.Rows[1].Cells[2];
                Todo("bindingNavigatorDeleteItem");
                Assert.Equal("report call ", Shown());
                Assert.DoesNotContain("milk", TodoFile(sDir));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        /// <summary>Prints oDoc into a preview and returns its first page.</summary>
        private static Bitmap PrintedPage(System.Drawing.Printing.PrintDocument oDoc)
        {
            // PreviewPrintController renders pages into in-memory images instead of sending them
            // to a printer.
            System.Drawing.Printing.PreviewPrintController oPreview = new System.Drawing.Printing.PreviewPrintController();
            oDoc.PrintController = oPreview;
            // Print runs the document's page handlers through that controller.
            oDoc.Print();
            return (Bitmap)oPreview.GetPreviewPageInfo()[0].Image;
        }

        [Fact]
        public void TodoPrintPreviewsTheTitleAndThePendingRows()
        {
            string sDir = TestEnv.NewDataDir();
            ThreeRows(sDir);
            try
            {
                Start(sDir, 3);
                string sPreviewed = null;
                bool bTitle = false;
                // An empty caption matches the first visible form whose title is empty; the test
                // expects that to be the print preview, and the cast below depends on it.
                using (TestEnv.OnDialog("", delegate (Form oForm)
                {
                    // Read while the preview is still open: only pending rows are shown and the
                    // Completed column is hidden, with the column's visibility appended as text.
                    sPreviewed = Shown() + Grid().Columns[3].Visible;
                    Bitmap oPage = PrintedPage(((PrintPreviewDialog)oForm).Document);
                    // Scans the top quarter of the first page for a DarkBlue pixel, taken as the
                    // drawn title; both loops stop at the first hit.
                    for (int x = 0; x < oPage.Width && !bTitle; x++)
                        for (int y = 0; y < oPage.Height / 4 && !bTitle; y++)
                            bTitle = oPage.GetPixel(x, y).ToArgb() == Color.DarkBlue.ToArgb();
                    // Closing the preview ends its modal loop, so the print click below can
                    // return.
                    oForm.Close();
                }))
                    Todo("tsPrintTodoList");
                Assert.Equal("milk call False", sPreviewed);
                Assert.True(bTitle);
                // Once the preview is closed, the grid shows all three rows again.
                Assert.Equal("report milk call ", Shown());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        // ---------------------------------------------------------------- pictures

        /// <summary>A folder of three pictures, 10, 20 and 30 pixels wide: pic1.png, pic2.jpg, pic3.gif.</summary>
        private static string Pictures()
        {
            string sPics = TestEnv.NewDataDir();
            // The widths differ, so Picture can tell from the width alone which file is shown.
            new Bitmap(10, 10).Save(Path.Combine(sPics, "pic1.png"), ImageFormat.Png);
            new Bitmap(20, 10).Save(Path.Combine(sPics, "pic2.jpg"), ImageFormat.Jpeg);
            new Bitmap(30, 10).Save(Path.Combine(sPics, "pic3.gif"), ImageFormat.Gif);
            return sPics;
        }

        /// <summary>Browses to the three pictures of sPics, typing them into the dialog as a user would.</summary>
        private static void Browse(string sPics)
        {
            string[] arrFiles = Directory.GetFiles(sPics);
            // Sorting fixes the order pic1, pic2, pic3 whatever order the directory listing gives.
            Array.Sort(arrFiles);
            using (TestEnv.OnDialog("Select one or more pictures:", delegate (Form oForm)
            {
                // Half a second, as a user takes: the dialog first lists its folder on another
                // thread, and Mono's dialog can deadlock when Open is pressed during that.
                for (int i = 0; i < 10; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                foreach (Control oCtrl in oForm.Controls)
                {
                    // Every ComboBox not showing "JPG" receives the quoted names separated by
                    // spaces; for files a and b the text becomes "a" "b" with each name in quotes,
                    // the form a multi-file selection takes.
                    if (oCtrl.GetType() == typeof(ComboBox) && oCtrl.Text != "JPG")
                        oCtrl.Text = "\"" + String.Join("\" \"", arrFiles) + "\"";
                }
                foreach (Control oCtrl in oForm.Controls)
                {
                    // Pressing the button captioned Open submits the names, and return ends the
                    // search after that click.
                    if (oCtrl.Text == "Open")
                    {
                        ((Button)oCtrl).PerformClick();
                        return;
                    }
                }
            }))
                Click("btnBrowse");
        }

        /// <summary>The width of the picture shown, and its file name.</summary>
        private static string Picture()
        {
            // Width first, then the name, for example "10 pic1.png"; the text box holds the bare
            // file name without its folder.
            return TestEnv.Find<PictureBox>("picMyImage").Image.Width + " " + TestEnv.Find<TextBox>("txtSelectedFile").Text;
        }

        [Fact]
        public void BrowsingShowsTheCountAndTheFirstPictureAndTheButtonsAndTrackBarStepThroughThem()
        {
            string sPics = Pictures();
            try
            {
                Start(TestEnv.NewDataDir(), 4);
                Browse(sPics);
                // The count label reports all three browsed files.
                Assert.Equal("3 image(s) found.", TestEnv.Find<Label>("lblImagesCount").Text);
                Assert.Equal(sPics, TestEnv.Find<TextBox>("txtImageDir").Text);
                Assert.Equal("10 pic1.png", Picture());
                Click("btnNextPicture");
                Assert.Equal("20 pic2.jpg", Picture());
                Click("btnLastPicture");
                Assert.Equal("30 pic3.gif", Picture());
                Click("btnPrevPicture");
                Assert.Equal("20 pic2.jpg", Picture());
                Click("btnFirstPic");
                Assert.Equal("10 pic1.png", Picture());
                TrackBar trkImages = TestEnv.Find<TrackBar>("trkImages");
                // Setting Value alone does not raise Scroll, so OnScroll is raised next; a value
                // of 3 shows the third picture, so the track bar counts from 1.
                trkImages.Value = 3;
                Raise(trkImages, "OnScroll", EventArgs.Empty);
                Assert.Equal("30 pic3.gif", Picture());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        /// <summary>Types sText into the picture's description (encrypted when bEncrypt) and saves it.</summary>
        private static void Describe(string sText, bool bEncrypt)
        {
            TestEnv.Find<TextBox>("txtFileDesc").Text = sText;
            // The box is set before saving, so the description is saved with that encryption
            // choice.
            TestEnv.Find<CheckBox>("chkEncryptImageDescr").Checked = bEncrypt;
            Click("btnSaveFileInfo");
        }

        /// <summary>Adds the tags sTags in the Edit Tags dialog (typed, then Enter) and saves them.</summary>
        private static void EditTags(string sTags)
        {
            using (TestEnv.OnDialog("Edit Tags", delegate (Form oForm)
            {
                Control txtTag = oForm.Controls.Find("txtTag", true)[0];
                txtTag.Text = sTags;
                // Return in the tag box turns the typed text into tags; "sun, sea" becomes the two
                // tags sun and sea, as Details later shows.
                Raise(txtTag, "OnKeyDown", new KeyEventArgs(Keys.Return));
                ((Button)oForm.Controls.Find("btnOK", true)[0]).PerformClick();
            }))
                Click("btnEditPictureTags");
        }

        /// <summary>The picture's description and encryption, and its tags as shown in links.</summary>
        private static string Details()
        {
            // Gives description, check state, a colon, then each tag link's text after a space,
            // for example "red square True: sun sea".
            string sDetails = TestEnv.Find<TextBox>("txtFileDesc").Text + " " + TestEnv.Find<CheckBox>("chkEncryptImageDescr").Checked + ":";
            foreach (Control oLink in TestEnv.Find<FlowLayoutPanel>("fltpnlPictureTags").Controls)
                sDetails += " " + oLink.Text;
            return sDetails;
        }

        [Fact]
        public void DescriptionSavedEncryptedAndTagsEditedComeBackWhenThePictureIsShownAgain()
        {
            string sDir = TestEnv.NewDataDir();
            try
            {
                Start(sDir, 4);
                Browse(Pictures());
                Describe("red square", true);
                EditTags("sun, sea");
                Assert.Equal("red square True: sun sea", Details());
                Click("btnNextPicture");
                // The second picture has no saved details yet: empty description, box unchecked,
                // no tag links.
                Assert.Equal(" False:", Details());
                Describe("green", false);
                EditTags("tree");
                Click("btnPrevPicture");
                // Going back reloads the first picture's saved description and tags.
                Assert.Equal("red square True: sun sea", Details());
                Click("btnNextPicture");
                Assert.Equal("green False: tree", Details());
                // explorer.xml in the data folder holds the saved details: the encrypted
                // description never appears as plain text, while the plain one sits between
                // element tags.
                string sFile = File.ReadAllText(Path.Combine(sDir, "explorer.xml"));
                Assert.DoesNotContain("red square", sFile);
                Assert.Contains(">green<", sFile);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ADescriptionTheStoreRefusesKeepsItsPictureShownWhenTheUserGoesBack()
        {
            string sDir = TestEnv.NewDataDir();
            // A directory named explorer.xml makes writing that file fail, so the store refuses
            // the description.
            Directory.CreateDirectory(Path.Combine(sDir, "explorer.xml"));
            try
            {
                Start(sDir, 4);
                Browse(Pictures());
                TextBox txtFileDesc = TestEnv.Find<TextBox>("txtFileDesc");
                txtFileDesc.Text = "red";
                // Modified is set by hand so the window treats the text as an unsaved user edit.
                txtFileDesc.Modified = true;
                // The two timers run side by side, each answering its own caption in turn: Confirm
                // gets Yes then No, and the AlviLio message box gets OK twice, in whatever order
                // they appear.
                using (TestEnv.Answer("AlviLio", "OK|OK"))
                using (TestEnv.Answer("Confirm", "Yes|No"))
                    Click("btnNextPicture");
                // Still the first picture, with the refused text kept in the box.
                Assert.Equal("10 pic1.png red", Picture() + " " + txtFileDesc.Text);
                // The edit stays marked unsaved, so it is not lost.
                Assert.True(txtFileDesc.Modified);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void PicturesAreBookmarkedAndUnbookmarkedAndTheirDescriptionDeleted()
        {
            string sDir = TestEnv.NewDataDir();
            string sPics = Pictures();
            // A separate clsExplorer on the same folder is consulted after each step to check what
            // the window stored.
            clsExplorer oExplorer = new clsExplorer(sDir);
            try
            {
                Start(sDir, 4);
                Browse(sPics);
                Click("btnBookmarkPicture");
                Describe("red", false);
                // The bookmark takes effect once the description is saved, stored as "1".
                Assert.Equal("1", oExplorer.GetFileInfoByPath(Path.Combine(sPics, "pic1.png")).m_sBookMarked);
                Click("btnNextPicture");
                Describe("green", false);
                // The second picture was never bookmarked, so it stores "0".
                Assert.Equal("0", oExplorer.GetFileInfoByPath(Path.Combine(sPics, "pic2.jpg")).m_sBookMarked);
                Click("btnPrevPicture");
                // A second bookmark click on the first picture turns its mark off again, saved as
                // "0" by the next Describe.
                Click("btnBookmarkPicture");
                Describe("red", false);
                Assert.Equal("0", oExplorer.GetFileInfoByPath(Path.Combine(sPics, "pic1.png")).m_sBookMarked);

                // Deleting asks Confirm first; Yes goes ahead.
                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDeleteImageInfo");
                // A null file name means no stored entry is found for that path any more.
                Assert.Null(oExplorer.GetFileInfoByPath(Path.Combine(sPics, "pic1.png")).m_sFileName);
                // The description, check box and tag links are cleared along with the stored
                // entry.
                Assert.Equal(" False:", Details());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        /// <summary>
        /// The fixed day that Described stamps on the pictures, so the filter tests can choose
        /// dates relative to it.
        /// </summary>
        private static readonly DateTime m_dtOn = new DateTime(2024, 3, 5);

        /// <summary>
        /// The pictures of sPics described in the data folder sDir: pic1 "red square" (encrypted
        /// with the key "key", bookmarked, tags sun and sea) and pic3 "red circle", both updated by
        /// ann on m_dtOn, and pic2 "green tree" (tags tree and sun), updated by bob 4 days later.
        /// </summary>
        private static void Described(string sDir, string sPics)
        {
            clsCommonFunctions oCommFns = new clsCommonFunctions();
            // The same pass phrase as the master key given at start, so the window can decrypt
            // what Encrypt produces here.
            oCommFns.m_sPassPhrase = "key";
            // Template slots: 0 file name, 1 comma-separated tags, 2 encrypted, 3 marked, 4 login
            // after the domain prefix, 5 the date used for both created and updated, 6 the
            // description text.
            string sFile = "<file dir=\"" + sPics + "\" filename=\"{0}\" tags=\"{1}\" encrypted=\"{2}\" marked=\"{3}\" WinLogin=\"DOM\\{4}\" created=\"{5} 10:00\" updated=\"{5} 10:00\">{6}</file>";
            // Short date in the current culture, the same culture the window reads it with.
            string sOn = m_dtOn.ToShortDateString();
            File.WriteAllText(Path.Combine(sDir, "explorer.xml"), "<files IDHASH=\"\">" +
                String.Format(sFile, "pic1.png", "sun,sea", "True", "1", "ann", sOn, oCommFns.Encrypt("red square")) +
                String.Format(sFile, "pic2.jpg", "tree,sun", "False", "0", "bob", m_dtOn.AddDays(4).ToShortDateString(), "green tree") +
                String.Format(sFile, "pic3.gif", "", "False", "0", "ann", sOn, "red circle") + "</files>");
        }

        /// <summary>The count of pictures found and the first one shown.</summary>
        private static string Found()
        {
            // For example "2 image(s) found. pic3.gif": the count label, then the file now shown.
            return TestEnv.Find<Label>("lblImagesCount").Text + " " + TestEnv.Find<TextBox>("txtSelectedFile").Text;
        }

        /// <summary>Clicks the picture's tag link nIndex with the mouse: button down, then up on the link.</summary>
        private static void ClickLink(int nIndex)
        {
            // Tag links are taken by position in the panel, so index 0 is the first tag of the
            // picture shown.
            Control oLink = TestEnv.Find<FlowLayoutPanel>("fltpnlPictureTags").Controls[nIndex];
            // Messages are fed through Control's WndProc by reflection, so the link handles them
            // as real mouse input and raises its click on the button-up message.
            MethodInfo oWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            // WM_LBUTTONDOWN and WM_LBUTTONUP at (3, 3), on the link's text.
            foreach (int nMsg in new int[] { 0x201, 0x202 })
                oWndProc.Invoke(oLink, new object[] { Message.Create(oLink.Handle, nMsg, (IntPtr)(nMsg == 0x201 ? 1 : 0), (IntPtr)0x30003) });
            // Lets any messages posted during the click run before the caller asserts.
            Application.DoEvents();
        }

        [Fact]
        public void PicturesAreSearchedByTextByTagsOnlyAmongBookmarkedAndByATagLink()
        {
            string sDir = TestEnv.NewDataDir();
            string sPics = Pictures();
            Described(sDir, sPics);
            try
            {
                Start(sDir, 4);
                TextBox txtSearch = TestEnv.Find<TextBox>("txtSearchImages");
                // "Red" finds pic1's decrypted "red square" and pic3's "red circle", so the text
                // search ignores case; pic3 is shown first.
                txtSearch.Text = "Red";
                Click("btnSearchFiles");
                Assert.Equal("2 image(s) found. pic3.gif", Found());
                // The extra word "moon" matches nothing, yet both pictures are still found, so one
                // matching word is enough; the double space adds no empty word that would match
                // all three.
                txtSearch.Text = "Red  moon";
                Click("btnSearchFiles");
                Assert.Equal("2 image(s) found. pic3.gif", Found());

                TestEnv.Find<RadioButton>("chkSearchPictureTagsOnly").Checked = true;
                txtSearch.Text = "sea";
                // Enter in the search box runs the search as the button does; only pic1 carries
                // the tag sea.
                Raise(txtSearch, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("1 image(s) found. pic1.png", Found());

                TestEnv.Find<RadioButton>("chkIncludeBookmarkedItems").Checked = true;
                txtSearch.Text = "red";
                // Among bookmarked pictures only pic1 is marked, so "red" finds just that one,
                // shown decrypted with its tags.
                Click("btnSearchFiles");
                Assert.Equal("1 image(s) found. pic1.png", Found());
                Assert.Equal("red square True: sun sea", Details());

                // Link 0 is the tag sun, carried by pic1 and pic2, hence two found.
                ClickLink(0);
                Assert.Equal("2 image(s) found. pic1.png", Found());
                Click("btnNextPicture");
                Assert.Equal("green tree False: tree sun", Details());
                // On pic2 link 0 is the tag tree, which only pic2 carries.
                ClickLink(0);
                Assert.Equal("1 image(s) found. pic2.jpg", Found());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        private static T Ctl<T>(Form oForm, string sName) where T : Control
        {
            // Searches all nested controls and takes the first match; a missing name throws on the
            // [0] index.
            return (T)oForm.Controls.Find(sName, true)[0];
        }

        /// <summary>Filters the pictures with the option oSet chooses in the filter dialog.</summary>
        private static string Filter(Action<Form> oSet)
        {
            // The timer is started before the click that opens the dialog; pressing btnFilter
            // inside it applies the chosen option.
            using (TestEnv.OnDialog("Filter Images", delegate (Form oForm)
            {
                oSet(oForm);
                Ctl<Button>(oForm, "btnFilter").PerformClick();
            }))
                Click("btnFilterPictures");
            return Found();
        }

        private static void Updated(Form oForm, int nIndex, int nDays)
        {
            // Only the selected index is set; the test shows index 0 keeps pictures updated on the
            // chosen day, 1 those after it and 2 those within the range up to dtToDate.
            Ctl<ComboBox>(oForm, "cmbUpdatedOnAfter").SelectedIndex = nIndex;
            Ctl<DateTimePicker>(oForm, "dtUpdatedOnAfter").Value = m_dtOn.AddDays(nDays);
            // The range end lies 3 days after m_dtOn, before pic2's update 4 days after.
            Ctl<DateTimePicker>(oForm, "dtToDate").Value = m_dtOn.AddDays(3);
        }

        [Fact]
        public void EachFilterOptionListsItsPictures()
        {
            string sDir = TestEnv.NewDataDir();
            Described(sDir, Pictures());
            try
            {
                Start(sDir, 4);
                // pic1 and pic3 were updated on m_dtOn itself, so they are found.
                Assert.Equal("2 image(s) found. pic1.png", Filter(o => Updated(o, 0, 0)));
                // Only pic2 was updated after m_dtOn plus one day.
                Assert.Equal("1 image(s) found. pic2.jpg", Filter(o => Updated(o, 1, 1)));
                // The range from m_dtOn to 3 days later holds pic1 and pic3.
                Assert.Equal("2 image(s) found. pic1.png", Filter(o => Updated(o, 2, 0)));
                // Only pic1 is stored as marked.
                Assert.Equal("1 image(s) found. pic1.png", Filter(o => Ctl<RadioButton>(o, "rdoBookmarks").Checked = true));
                // Only pic1 is stored encrypted.
                Assert.Equal("1 image(s) found. pic1.png", Filter(o => Ctl<RadioButton>(o, "rdoEncrypted").Checked = true));
                Assert.Equal("1 image(s) found. pic2.jpg", Filter(delegate (Form o)
                {
                    Ctl<RadioButton>(o, "rdoUpdatedBy").Checked = true;
                    // Upper case "BOB" still finds pic2, whose login is stored in lower case after
                    // the domain prefix, so the user match ignores case.
                    Ctl<TextBox>(o, "txtWinUser").Text = "BOB";
                }));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        /// <summary>
        /// The text of the rich text box that oTarget holds: the page handler of a print preview's
        /// document, or the closure of the scope around it.
        /// </summary>
        private static string PrintedText(object oTarget)
        {
            if (oTarget is PrintPreviewDialog)
            {
                // For a preview dialog, the document's non-public PrintPageEventHandler field is
                // the page handler; its Target is the object that holds the printed box, and the
                // search continues there.
                foreach (FieldInfo oField in typeof(System.Drawing.Printing.PrintDocument).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if (oField.FieldType == typeof(System.Drawing.Printing.PrintPageEventHandler))
                        return PrintedText(((Delegate)oField.GetValue(((PrintPreviewDialog)oTarget).Document)).Target);
                }
            }
            // GetFields with no flags sees public fields only; the first field whose type is
            // nested is followed and ends the search, whatever it yields.
            foreach (FieldInfo oField in oTarget.GetType().GetFields())
            {
                object oValue = oField.GetValue(oTarget);
                if (oValue is RichTextBoxPrintCtrl.RichTextBoxPrintCtrl)
                    return ((Control)oValue).Text;
                if (oField.FieldType.IsNested)
                    return PrintedText(oValue);
            }
            return null;
        }

        /// <summary>Presses Print of the picture viewer and returns the text previewed.</summary>
        private static string PrintPictures()
        {
            string sText = null;
            using (TestEnv.OnDialog("", delegate (Form oForm)
            {
                // Read while the preview is open, then closed so the print click returns.
                sText = PrintedText(oForm);
                oForm.Close();
            }))
                Click("btnPrintPictureInfo");
            return sText;
        }

        [Fact]
        public void PrintPreviewsThePictureDescriptionOrAllOfThemWithTheBoxTicked()
        {
            string sDir = TestEnv.NewDataDir();
            string sPics = Pictures();
            Described(sDir, sPics);
            try
            {
                Start(sDir, 4);
                TestEnv.Find<TextBox>("txtSearchImages").Text = "red";
                Click("btnSearchFiles");
                CheckBox chkAll = TestEnv.Find<CheckBox>("chkPrintAllImagesInfo");
                // With the box unchecked, only the picture now shown is printed; after the "red"
                // search that is pic3, so the square is absent.
                chkAll.Checked = false;
                string sText = PrintPictures();
                // The printed text begins with the pictures' folder path.
                Assert.StartsWith(sPics, sText);
                Assert.Contains("pic3.gif", sText);
                Assert.Contains("red circle", sText);
                Assert.DoesNotContain("square", sText);

                // With the box ticked, every found picture is printed, including pic1's decrypted
                // description and its tags as stored.
                chkAll.Checked = true;
                sText = PrintPictures();
                Assert.Contains("red circle", sText);
                Assert.Contains("red square", sText);
                Assert.Contains("Tags: sun,sea", sText);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void HintsButtonsShowTheTodoAndPictureViewerHints()
        {
            try
            {
                Start(TestEnv.NewDataDir(), 3);
                Todo("tsTodoHints");
                Label lblHints = TestEnv.Find<Label>("lblHints");
                Assert.StartsWith(Properties.Resources.strToDoHint1, lblHints.Text);
                // Find returns the first lblHints on any open form, so the first hints window is
                // closed before the second is looked up.
                lblHints.FindForm().Close();
                TestEnv.Find<TabControl>("tbDataManager").SelectedIndex = 4;
                Click("btnPictureViewerHints");
                Assert.StartsWith(Properties.Resources.strPVHint1, TestEnv.Find<Label>("lblHints").Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void OpenFolderHandsTheFolderToTheSystemWhichReportsOneItCannotOpen()
        {
            try
            {
                Start(TestEnv.NewDataDir(), 4);
                // A path under a fresh folder that is never created, so the system cannot open it.
                TestEnv.Find<TextBox>("txtImageDir").Text = Path.Combine(TestEnv.NewDataDir(), "none");
                using (Timer oAnswer = TestEnv.Answer("AlviLio", "OK"))
                {
                    Click("btnOpenFolder");
                    // The timer stops only after clicking OK, so false shows that the message box
                    // appeared and was answered during the click.
                    Assert.False(oAnswer.Enabled);
                }
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void TrialKeepsToTenTodoRowsAndTenDescribedPictures()
        {
            string sDir = TestEnv.NewDataDir();
            string sPics = Pictures();
            string sTodo = "", sFiles = "";
            // Ten to-do rows and ten described files, x0.png to x9.png, none of them pic1.
            for (int i = 0; i < 10; i++)
            {
                sTodo += "<dtTodo><ID>" + i + "</ID><Desc>row</Desc><Completed>false</Completed></dtTodo>";
                sFiles += "<file dir=\"" + sPics + "\" filename=\"x" + i + ".png\" tags=\"\" encrypted=\"False\" marked=\"0\" WinLogin=\"\" created=\"\" updated=\"\">x</file>";
            }
            File.WriteAllText(Path.Combine(sDir, "Todo.xml"), "<NewDataSet>" + sTodo + "</NewDataSet>");
            File.WriteAllText(Path.Combine(sDir, "explorer.xml"), "<files IDHASH=\"\">" + sFiles + "</files>");
            try
            {
                Start(sDir, 3);
                using (Timer oAnswer = TestEnv.Answer("AlviLio", "OK"))
                {
                    // The trial refuses an eleventh row with a message box, which the timer
                    // answers.
                    Todo("bindingNavigatorAddNewItem");
                    Assert.False(oAnswer.Enabled);
                }
                // Still ten rows, so the refused row was not kept.
                Assert.Equal(10, Grid().RowCount);

                TestEnv.Find<TabControl>("tbDataManager").SelectedIndex = 4;
                Browse(sPics);
                using (Timer oAnswer = TestEnv.Answer("AlviLio", "OK"))
                {
                    // Describing a picture beyond the ten already stored brings the same refusal.
                    Describe("red", false);
                    Assert.False(oAnswer.Enabled);
                }
                // No entry for pic1 was stored.
                Assert.Null(new clsExplorer(sDir).GetFileInfoByPath(Path.Combine(sPics, "pic1.png")).m_sFileName);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }
    }
}
