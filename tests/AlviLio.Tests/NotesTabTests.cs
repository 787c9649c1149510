/*
 * Drives the Notes tab of the main window through its real controls. Notes are added, edited,
 * deleted, sorted, searched, tagged, filtered, printed and encrypted, and each result is checked
 * in the list view and, through a new clsNotes, in the stored file. Every test starts a main
 * window on a fresh data folder with a master key and closes all windows in finally, so each test
 * begins clean. Reflection raises protected event methods, such as column clicks and key presses,
 * and reads the print handler. TestEnv helpers act on a window of a given title while the click
 * that opens it runs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AlviLio.Tests
{
    public class NotesTabTests
    {
        /// <summary>
        /// These properties search again on every use, because each test starts a new main window
        /// with new controls.
        /// </summary>
        private static ListView List { get { return TestEnv.Find<ListView>("lstvwNotes"); } }
        private static RichTextBox Rtb { get { return TestEnv.Find<RichTextBox>("rtbNotes"); } }
        private static TextBox Caption { get { return TestEnv.Find<TextBox>("txtNoteCaption"); } }

        private static void Click(string sButton)
        {
            TestEnv.Find<Button>(sButton).PerformClick();
        }

        /// <summary>Raises a protected On... event method of a control, as the user's action would.</summary>
        private static void Raise(object oCtrl, string sMethod, EventArgs e)
        {
            // Protected OnXxx methods inherited from Control are found with NonPublic, and
            // invoking one raises the event so the form's handlers run as they would for real
            // input. A wrong name makes GetMethod return null, and the call then throws.
            oCtrl.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oCtrl, new object[] { e });
        }

        /// <summary>The main window on a new data folder, with the Notes tab open.</summary>
        private static string StartOnNotes()
        {
            string sDir = TestEnv.NewDataDir();
            TestEnv.StartMainWindow(sDir, "key");
            // Index 1 of the main tab control is the Notes tab.
            TestEnv.Find<TabControl>("tbDataManager").SelectedIndex = 1;
            return sDir;
        }

        private static void AddNote(string sCaption, string sText, bool bEncrypt = false)
        {
            // New comes first so the editor is cleared. The encrypt box is set before Save so the
            // flag is stored with the note.
            Click("btnNewNote");
            Caption.Text = sCaption;
            Rtb.Text = sText;
            TestEnv.Find<CheckBox>("chkEncryptNote").Checked = bEncrypt;
            Click("btnSaveNote");
        }

        private static void Select(int nIndex)
        {
            // Selecting an item loads that note into the editor, which the tests then read or
            // change.
            List.Items[nIndex].Selected = true;
        }

        private static string Join(IEnumerable oItems, Func<object, string> oText)
        {
            // A ";" follows every item, so an empty list gives "" and two items give "a;b;". The
            // assertions compare against exactly this form.
            return string.Concat(oItems.Cast<object>().Select(o => oText(o) + ";"));
        }

        private static string Captions()
        {
            // Sub-item 1 is the caption column; sub-item 2 holds the category name.
            return Join(List.Items, o => ((ListViewItem)o).SubItems[1].Text);
        }

        private static stNote Stored(string sDir, int nIndex)
        {
            // A fresh clsNotes reads the file again, so assertions see what was stored rather than
            // what the window shows. Indexes follow file order.
            return (stNote)new clsNotes(sDir).GetNotesList()[nIndex];
        }

        /// <summary>The Categories window of the Notes tab: sButton pressed with item nSelect selected and sName typed.</summary>
        private static void Category(string sButton, string sName, int nSelect = -1)
        {
            Click("btnManageCategories");
            // The Categories window is found through its list box. nSelect -1 leaves nothing
            // selected, which is what Add needs.
            Form oForm = TestEnv.Find<ListBox>("lstCategories").FindForm();
            ((ListBox)oForm.Controls["lstCategories"]).SelectedIndex = nSelect;
            oForm.Controls["txtCategoryName"].Text = sName;
            // A Confirm answer is armed for any button that asks first, such as Delete. The window
            // stays open after the button, so it is closed explicitly.
            using (TestEnv.Answer("Confirm", "Yes"))
                ((Button)oForm.Controls[sButton]).PerformClick();
            oForm.Close();
        }

        /// <summary>Edit tags of the shown note: the entries set to sSet (if given), each of arrAdd typed with Enter, then Save.</summary>
        private static void EditTags(string sSet, params string[] arrAdd)
        {
            // The handler is registered before the click that opens Edit Tags. sSet replaces every
            // entry, which drops tags not named. Each added tag is committed by a Return key press
            // in the tag box.
            using (TestEnv.OnDialog("Edit Tags", f =>
            {
                TextBox txtTag = (TextBox)f.Controls["txtTag"];
                if (sSet != null)
                    f.Controls["txtEntries"].Text = sSet;
                foreach (string sTag in arrAdd)
                {
                    txtTag.Text = sTag;
                    Raise(txtTag, "OnKeyDown", new KeyEventArgs(Keys.Return));
                }
                ((Button)f.Controls["btnOK"]).PerformClick();
            }))
                Click("btnEditNotesTags");
        }

        /// <summary>The shown tags, "!" before those that are no links.</summary>
        private static string Tags()
        {
            // Tags are shown as LinkLabels. Anything else, such as the label for a note without
            // tags, gets a "!" prefix, giving "!None.;".
            return Join(TestEnv.Find<FlowLayoutPanel>("fltpnlNoteTags").Controls, o => (o is LinkLabel ? "" : "!") + ((Control)o).Text);
        }

        private static void Find(string sRadio, string sWords)
        {
            TestEnv.Find<RadioButton>(sRadio).Checked = true;
            TestEnv.Find<TextBox>("txtSearchNotes").Text = sWords;
            Click("btnFindNotes");
        }

        [Fact]
        public void NewNoteIsSavedListedShownAndUpdated()
        {
            try
            {
                string sDir = StartOnNotes();
                Click("btnNewNote");
                // The category is added while a new note is open, so index 0 of the category combo
                // is "Home" when Shop is saved.
                Category("btnAdd", "Home");
                Caption.Text = "Shop";
                Rtb.Text = "milk";
                TestEnv.Find<ComboBox>("cmbNoteCategories").SelectedIndex = 0;
                Click("btnSaveNote");
                AddNote("Work", "report");
                Assert.Equal("Shop;Work;", Captions());
                Assert.Equal("Home", List.Items[0].SubItems[2].Text);

                Select(0);
                Assert.Equal("Shop", Caption.Text);
                // Loaded text is compared trimmed, so whitespace the rich text box keeps around
                // the text does not matter.
                Assert.Equal("milk", Rtb.Text.Trim());
                Assert.Equal("Home", TestEnv.Find<ComboBox>("cmbNoteCategories").Text);
                Caption.Text = "Shopping";
                Rtb.Text = "milk, eggs";
                // Saving with a listed note selected updates that note in place. The list still
                // holds two notes, and the file holds the new caption and text.
                Click("btnSaveNote");
                Assert.Equal("Shopping;Work;", Captions());
                Assert.Equal("Shopping", Stored(sDir, 0).m_sNoteName);
                Assert.Contains("milk, eggs", Stored(sDir, 0).m_sNoteDescr);

                Click("btnNewNote");
                Rtb.Text = "no caption";
                // A note with text but no caption must be refused with a message. The answering
                // timer must be stopped after Save, the test's sign that the message came up, and
                // the file still holds two notes.
                using (Timer oAnswer = TestEnv.Answer("AlviLio", "OK"))
                {
                    Click("btnSaveNote");
                    Assert.False(oAnswer.Enabled);
                }
                Assert.Equal(2, new clsNotes(sDir).GetNotesList().Count);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ANoteStoredWithAnEmptyDescriptionIsUpdated()
        {
            try
            {
                string sDir = StartOnNotes();
                AddNote("Shop", "milk");
                string sFile = new clsNotes(sDir).m_sXmlPath;
                System.Xml.XmlDocument oDoc = new System.Xml.XmlDocument();
                oDoc.Load(sFile);
                // The note element's whole text content is cleared in the file. Selecting and
                // saving the note must still update its caption.
                oDoc.SelectSingleNode("/Notes/Note").InnerText = "";
                oDoc.Save(sFile);
                Select(0);
                Caption.Text = "Shopping";
                using (TestEnv.Answer("AlviLio", "OK"))
                    Click("btnSaveNote");
                Assert.Equal("Shopping", Stored(sDir, 0).m_sNoteName);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void DeleteDeleteAllRefreshAndSort()
        {
            try
            {
                string sDir = StartOnNotes();
                AddNote("b", "two");
                AddNote("a", "one");
                AddNote("c", "three");
                ColumnClickEventArgs oCaptionColumn = new ColumnClickEventArgs(1);
                // A click on the caption column sorts ascending; a second click reverses it.
                Raise(List, "OnColumnClick", oCaptionColumn);
                Assert.Equal("a;b;c;", Captions());
                Raise(List, "OnColumnClick", oCaptionColumn);
                Assert.Equal("c;b;a;", Captions());
                // The editor still holds "c", the last note added, so this save renames it in
                // place, and the sorted order stays.
                Caption.Text = "c2";
                Click("btnSaveNote");
                Assert.Equal("c2;b;a;", Captions());
                AddNote("d", "four");
                // A new note goes to the top of the list and is left shown in the editor.
                Assert.Equal("d;c2;b;a;", Captions());
                Assert.Equal("d", Caption.Text);

                // Item 1 is c2. Once the delete is confirmed, three notes remain in the list and
                // in the file.
                Select(1);
                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDelNote");
                Assert.Equal("d;b;a;", Captions());
                Assert.Equal(3, new clsNotes(sDir).GetNotesList().Count);

                Find("rdoSearchAllNotes", "one");
                Assert.Equal("a;", Captions());
                // Refresh drops the search result and lists every stored note again.
                Click("btnRefreshNotes");
                Assert.Equal(3, List.Items.Count);

                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDeleteAllNotes");
                Assert.Empty(List.Items);
                Assert.Empty(new clsNotes(sDir).GetNotesList());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void FindInAllNotesTagsAndSavedSearchesHighlightsTheWords()
        {
            try
            {
                StartOnNotes();
                AddNote("Shop", "buy milk");
                EditTags(null, "errand");
                AddNote("Work", "report on milk");
                AddNote("Home", "paint");

                Find("rdoSearchAllNotes", "milk");
                Assert.Equal("Shop;Work;", Captions());
                Rtb.Select(Rtb.Text.IndexOf("milk"), 4);
                // The found word in the shown note's text is coloured blue.
                Assert.Equal(Color.Blue.ToArgb(), Rtb.SelectionColor.ToArgb());

                Find("rdoSearchTags", "errand");
                Assert.Equal("Shop;", Captions());
                // A tag search matches tags only. "milk" is in two notes' text but in no tag, so
                // nothing is listed.
                Find("rdoSearchTags", "milk");
                Assert.Empty(List.Items);

                TestEnv.Find<RadioButton>("rdoSearchAllNotes").Checked = true;
                TextBox txtSearch = TestEnv.Find<TextBox>("txtSearchNotes");
                // Home is listed although "2020" is in no note, so matching some of the words is
                // enough. The doubled space does no harm either.
                Find("rdoSearchAllNotes", "paint  2020");
                Assert.Equal("Home;", Captions());
                txtSearch.Text = "paint 2020";
                // Enter in the search box runs the same search as the button.
                Raise(txtSearch, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("Home;", Captions());
                // The last search is stored as a saved search, which later searches of saved
                // searches match by its words.
                Click("btnSaveSearch");

                Find("rdoSavedSearches", "2020");
                Assert.Equal("Home;", Captions());
                Find("rdoSavedSearches", "milk");
                Assert.Empty(List.Items);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ASavedSearchListsNothingForADeletedNote()
        {
            try
            {
                StartOnNotes();
                AddNote("Home", "paint");
                Find("rdoSearchAllNotes", "paint");
                Click("btnSaveSearch");
                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDelNote");
                // The saved search still matches "paint", but its note is gone, so nothing is
                // listed.
                Find("rdoSavedSearches", "paint");
                Assert.Empty(List.Items);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void AdvancedSearchListsTheNotesOfEachOption()
        {
            try
            {
                StartOnNotes();
                AddNote("Plain", "one");
                Category("btnAdd", "Home");
                // Plain is added before the category exists and Secret after, so only Secret is
                // listed under the category below.
                AddNote("Secret", "two", true);
                void Expect(string sExpected, Action<Form> oSet)
                {
                    using (TestEnv.OnDialog("Filter", f =>
                    {
                        oSet(f);
                        ((Button)f.Controls.Find("btnFilter", true)[0]).PerformClick();
                    }))
                        Click("btnAdvancedNoteSearch");
                    Assert.Equal(sExpected, Captions());
                }
                T Ctl<T>(Form f, string sName) where T : Control { return (T)f.Controls.Find(sName, true)[0]; }
                // The from date is now plus nDays and the to date one day later. With index 0
                // (on), a day of 0 lists both notes and -1 lists none. With index 1 (after), -1
                // lists both and 1 lists none. With index 2 (between), -1 to 0 lists both and 1 to
                // 2 lists none.
                Action<Form> Date(int nIndex, int nDays)
                {
                    return f =>
                    {
                        Ctl<ComboBox>(f, "cmbUpdatedOnAfter").SelectedIndex = nIndex;
                        Ctl<DateTimePicker>(f, "dtUpdatedOnAfter").Value = DateTime.Now.AddDays(nDays);
                        Ctl<DateTimePicker>(f, "dtToDate").Value = DateTime.Now.AddDays(nDays + 1);
                    };
                }
                Expect("Plain;Secret;", Date(0, 0));
                Expect("", Date(0, -1));
                Expect("Plain;Secret;", Date(1, -1));
                Expect("", Date(1, 1));
                Expect("Plain;Secret;", Date(2, -1));
                Expect("", Date(2, 1));
                Expect("Secret;", f => Ctl<ComboBox>(f, "cmbCategory").SelectedIndex = 0);
                Expect("Secret;", f => Ctl<RadioButton>(f, "rdoEncrypted").Checked = true);
                Expect("Plain;Secret;", f =>
                {
                    Ctl<RadioButton>(f, "rdoUpdatedBy").Checked = true;
                    // Notes record the Windows user who saved them, so the process's own user name
                    // matches both.
                    Ctl<TextBox>(f, "txtWinUser").Text = Environment.UserName;
                });
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void CategoriesAreAddedRenamedAndDeletedAndTheListFollows()
        {
            try
            {
                StartOnNotes();
                ComboBox cmbCategories = TestEnv.Find<ComboBox>("cmbNoteCategories");
                Click("btnNewNote");
                Category("btnAdd", "Home");
                Category("btnAdd", "Work");
                Assert.Equal("Home;Work;", Join(cmbCategories.Items, o => o.ToString()));
                // Selecting item 0 and Edit renames Home. Deleting item 1 removes Work. The note's
                // category combo follows every change.
                Category("btnEdit", "House", 0);
                Assert.Equal("House;Work;", Join(cmbCategories.Items, o => o.ToString()));
                Category("btnDelete", "", 1);
                Assert.Equal("House;", Join(cmbCategories.Items, o => o.ToString()));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void TagsAreAddedAndRemovedShownAsLinksAndListTheirNotes()
        {
            try
            {
                string sDir = StartOnNotes();
                AddNote("Shop", "milk");
                EditTags(null, "errand", "Food");
                // Tags are stored lower-cased, so "Food" is shown as "food".
                Assert.Equal("errand;food;", Tags());
                AddNote("Market", "fish");
                EditTags(null, "food");
                AddNote("Work", "report");
                Assert.Equal("!None.;", Tags());

                Select(0);
                // Setting the entries to "food" alone drops "errand" from Shop. Both notes then
                // store exactly "food".
                EditTags("food");
                Assert.Equal("food;", Tags());
                Assert.Equal("food", Stored(sDir, 0).m_sNoteTags);
                Assert.Equal("food", Stored(sDir, 1).m_sNoteTags);

                // Clicking the first tag link lists every note carrying that tag.
                Raise(TestEnv.Find<FlowLayoutPanel>("fltpnlNoteTags").Controls[0], "OnClick", EventArgs.Empty);
                Assert.Equal("Shop;Market;", Captions());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void AdvancedEditSavesToTheFileAndTheMainWindow()
        {
            try
            {
                string sDir = StartOnNotes();
                AddNote("Secret", "draft", true);
                Click("btnAdvancedEdit");
                // The advanced editor is found through its rich text box. Its title is the note's
                // caption.
                Form oEditor = TestEnv.Find<RichTextBox>("rtbNote").FindForm();
                Assert.Equal("Secret", oEditor.Text);
                Assert.Equal("draft", oEditor.Controls["rtbNote"].Text.Trim());
                oEditor.Controls["rtbNote"].Text = "final";
                ((Button)oEditor.Controls["btnSave"]).PerformClick();
                Assert.Equal("final", Rtb.Text.Trim());
                clsCommonFunctions oCommFns = new clsCommonFunctions();
                oCommFns.m_sPassPhrase = "key";
                // Secret was saved encrypted, so the stored description is decrypted with the same
                // passphrase before the new text is looked for.
                Assert.Contains("final", oCommFns.Decrypt(Stored(sDir, 0).m_sNoteDescr));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        /// <summary>The rich text box that a PrintPage handler prints (held by its closure).</summary>
        private static RichTextBox Printing(object oTarget)
        {
            // Walks the public fields of the handler's target and descends into values of nested
            // types until a RichTextBox turns up. If none is found it returns null, and Printed
            // then throws on .Text.
            foreach (FieldInfo oField in oTarget.GetType().GetFields())
            {
                object oValue = oField.GetValue(oTarget);
                if (oValue is RichTextBox || (oValue != null && oValue.GetType().IsNested))
                    return oValue as RichTextBox ?? Printing(oValue);
            }
            return null;
        }

        /// <summary>The text the print preview of sButton would print; the preview is closed.</summary>
        private static string Printed(string sButton)
        {
            string sText = null;
            using (TestEnv.OnDialog("PrintPreviewDialog", f =>
            {
                PrintDocument oDoc = ((PrintPreviewDialog)f).Document;
                // The delegate behind the PrintPage event is read from PrintDocument's non-public
                // field of that name. Its Target is the object the handler was created on.
                Delegate oHandler = (Delegate)typeof(PrintDocument).GetField("PrintPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oDoc);
                sText = Printing(oHandler.Target).Text;
                // Closing the preview lets the print click return.
                f.Close();
            }))
                Click(sButton);
            return sText;
        }

        private static T Dialog<T>(frmCuteAssist oMain, string sField)
        {
            // The main form's colour and font dialogs are private fields. Presetting them means
            // that answering OK applies the preset values to the selection.
            return (T)typeof(frmCuteAssist).GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oMain);
        }

        [Fact]
        public void PrintPreviewsTheNoteAndAllNotesAndFontAndColourApply()
        {
            try
            {
                StartOnNotes();
                AddNote("Shop", "milk");
                AddNote("Work", "report");
                // Print Note prints only the shown note, the last added, so Shop must be absent.
                // Print All covers both notes.
                string sNote = Printed("btnPrintNote");
                Assert.Contains("Work", sNote);
                Assert.Contains("report", sNote);
                Assert.DoesNotContain("Shop", sNote);
                string sAll = Printed("btnPrintAllNotes");
                Assert.Contains("milk", sAll);
                Assert.Contains("report", sAll);

                // All the text is selected first, so the colour and font are applied to it.
                Rtb.SelectAll();
                frmCuteAssist oMain = (frmCuteAssist)Rtb.FindForm();
                Dialog<ColorDialog>(oMain, "colorDialog1").Color = Color.Red;
                Dialog<FontDialog>(oMain, "fontDialog1").Font = new Font(FontFamily.GenericSerif, 20);
                using (TestEnv.Answer("Color", "OK"))
                using (TestEnv.Answer("Font", "OK"))
                {
                    Click("btnNoteColor");
                    Click("btnNoteFont");
                }
                Assert.Equal(Color.Red.ToArgb(), Rtb.SelectionColor.ToArgb());
                Assert.Equal(20, (int)Rtb.SelectionFont.Size);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void EncryptedNoteIsStoredEncryptedAndShownOnlyWithItsKey()
        {
            try
            {
                string sDir = StartOnNotes();
                AddNote("Secret", "pin 1234", true);
                AddNote("Plain", "hello");
                // Stored first, Secret must carry the flag "1", and its description must not hold
                // the plain text. Selecting it with the right key shows the text decrypted.
                Assert.Equal("1", Stored(sDir, 0).m_sNoteEncrypted);
                Assert.DoesNotContain("1234", Stored(sDir, 0).m_sNoteDescr);
                Select(0);
                Assert.Equal("pin 1234", Rtb.Text.Trim());

                // Item 1 is selected first so that selecting item 0 later is a change and loads
                // that note again.
                Select(1);
                TabControl tbTabs = TestEnv.Find<TabControl>("tbDataManager");
                // Tab 5 holds the master key. A different key is entered there before returning to
                // Notes.
                tbTabs.SelectedIndex = 5;
                TestEnv.Find<TextBox>("txtMasterKey").Text = "other";
                Click("btnOkMasterKey");
                tbTabs.SelectedIndex = 1;
                // With the wrong key the encrypted note must raise the invalid key message, and
                // its text must not be shown.
                using (TestEnv.Answer("AlviLio", "OK"))
                using (Timer oAnswer = TestEnv.Answer("Invalid Master Key", "OK"))
                {
                    Select(0);
                    Assert.False(oAnswer.Enabled);
                }
                Assert.DoesNotContain("1234", Rtb.Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void HintsShowAndTheTrialKeepsToTenNotes()
        {
            try
            {
                string sDir = StartOnNotes();
                Click("btnNotesHint");
                Assert.Contains(Properties.Resources.strNoteHint1, TestEnv.Find<Label>("lblHints").Text);

                // Ten notes fill the trial. A search still works, but New must then be refused
                // with a message, and no eleventh note is stored.
                for (int nI = 0; nI < 10; nI++)
                    AddNote("n" + nI, "word" + nI);
                Find("rdoSearchAllNotes", "word3");
                Assert.Equal("n3;", Captions());
                using (Timer oAnswer = TestEnv.Answer("AlviLio", "OK"))
                {
                    Click("btnNewNote");
                    Assert.False(oAnswer.Enabled);
                }
                Assert.Equal(10, new clsNotes(sDir).GetNotesList().Count);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }
    }
}
