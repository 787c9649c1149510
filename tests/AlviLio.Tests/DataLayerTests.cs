/*
 * Exercises the data classes and clsCommonFunctions' helpers against a fresh folder from
 * TestEnv.NewDataDir in each test, so no test sees another's records. The tests save records, read
 * them back by ID, GUID, path or XPath, and check numbering, update-in-place and deletion.
 * Encryption round trips, password scoring and password generation are checked without files.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

namespace AlviLio.Tests
{
    public class DataLayerTests
    {
        /// <summary>
        /// Builds a task with every field set as a string. Dates use the culture's short date and
        /// time, as frmReminder expects.
        /// </summary>
        internal static stTask NewTask(string sName)
        {
            stTask oTask = new stTask();
            oTask.m_sGUID = Guid.NewGuid().ToString();
            // Left empty: the test below expects SaveTask to give it the next number (1002 for the
            // second task).
            oTask.m_sTaskID = "";
            oTask.m_sTaskName = sName;
            oTask.m_sTaskDescr = sName + " description";
            oTask.m_sTaskCreatedOn = oTask.m_sTaskUpdatedOn = String.Format("{0:g}", DateTime.Now);
            oTask.m_sTaskDueDate = String.Format("{0:g}", DateTime.Now.AddDays(1));
            oTask.m_sTaskReminder = oTask.m_sTotalTime = oTask.m_sTaskCategoryID = oTask.WindowsUser = "";
            oTask.m_sTaskStatus = "Not Started";
            oTask.m_sTaskPriority = "Normal";
            oTask.m_sUnitofTime = "-1";
            oTask.m_sTaskProgress = "0";
            oTask.m_sEncrypted = "False";
            oTask.m_sTicks = DateTime.Now.Ticks.ToString();
            return oTask;
        }

        [Fact]
        public void TaskIsSavedReadBackAndNumbered()
        {
            clsTask oTasks = new clsTask(TestEnv.NewDataDir());
            // An empty folder starts task numbers at 1001, and each saved task moves the next one
            // up by one.
            Assert.Equal("1001", oTasks.GetNextTaskID());
            stTask oFirst = NewTask("first");
            Assert.True(oTasks.SaveTask(oFirst));
            Assert.Equal("1002", oTasks.GetNextTaskID());
            stTask oSecond = NewTask("second");
            Assert.True(oTasks.SaveTask(oSecond));

            // Looked up by its GUID, not by its number.
            stTask oRead = oTasks.GetTaskByID(oSecond.m_sGUID);
            Assert.Equal("1002", oRead.m_sTaskID);
            Assert.Equal("second", oRead.m_sTaskName);
            Assert.Equal("second description", oRead.m_sTaskDescr);
            Assert.Equal(2, oTasks.GetTasksList().Count);
        }

        [Fact]
        public void PasswordIsSavedFoundByQueryAndDeleted()
        {
            clsPwd oPwds = new clsPwd(TestEnv.NewDataDir());
            clsCommonFunctions oCommFns = new clsCommonFunctions();
            foreach (string sSite in new string[] { "alpha.example", "beta.example" })
            {
                stPwd oPwd = new stPwd();
                oPwd.ID = Guid.NewGuid().ToString();
                oPwd.Name = sSite;
                oPwd.User = "me";
                // Stored in encrypted form; the check at the end decrypts it back to the plain
                // text.
                oPwd.Password = oCommFns.Encrypt("Secret1!");
                oPwd.Descr = oPwd.CategoryID = oPwd.ExpiryDays = oPwd.WindowsUser = oPwd.UpdatedOn = "";
                oPwd.PasswordStrength = "100";
                oPwd.CreatedOn = DateTime.Now.ToString();
                Assert.True(oPwds.SavePassword(oPwd));
            }

            // The query matches on the Domain attribute, which is expected to hold the Name given
            // above. Only beta.example should match.
            ArrayList arrFound = oPwds.SearchByParameters("/Passwords/Data[@Domain='beta.example']");
            Assert.Single(arrFound);
            stPwd oFound = (stPwd)arrFound[0];
            Assert.Equal("Secret1!", oCommFns.Decrypt(oFound.Password));

            Assert.True(oPwds.DeletePassword(oFound.ID));
            Assert.Empty(oPwds.SearchByParameters("/Passwords/Data[@Domain='beta.example']"));
            // After the delete, only alpha.example is left of the two.
            Assert.Single(oPwds.SearchByParameters("/Passwords/Data"));
        }

        [Fact]
        public void CategoryIsAddedRenamedListedAndDeleted()
        {
            string sDataDir = TestEnv.NewDataDir();
            new clsTask(sDataDir).SaveTask(NewTask("holder"));
            clsCategories oCategories = new clsCategories(sDataDir, 1);

            stCategory oCat = new stCategory();
            oCat.m_sCategoryID = "7";
            oCat.m_sCategoryName = "Work";
            oCat.m_sCategoryDescr = "";
            oCat.m_sUpdatedOn = DateTime.Now.ToString();
            // The same ID is saved twice. The single entry found afterwards shows that the second
            // call renamed the category rather than adding another.
            Assert.True(oCategories.UpdateCategory(oCat));
            oCat.m_sCategoryName = "Home";
            Assert.True(oCategories.UpdateCategory(oCat));

            ArrayList arrCats = oCategories.GetCategoriesList();
            Assert.Single(arrCats);
            Assert.Equal("Home", ((stCategory)arrCats[0]).m_sCategoryName);
            Assert.Equal("7", oCategories.GetCategoryID("Home"));

            Assert.True(oCategories.DeleteCategory("7"));
            Assert.Empty(oCategories.GetCategoriesList());
        }

        [Fact]
        public void PictureDescriptionAndTagsAreFoundByPath()
        {
            string sDataDir = TestEnv.NewDataDir();
            clsExplorer oExplorer = new clsExplorer(sDataDir);
            stExplorer oFile = new stExplorer();
            oFile.m_sDirName = sDataDir;
            oFile.m_sFileName = "sunset.png";
            oFile.m_sDescr = "by the sea";
            oFile.m_sTags = "sea,evening";
            oFile.m_sEncrypted = oFile.m_sBookMarked = "False";
            oFile.m_sCreatedOn = oFile.m_sUpdatedOn = DateTime.Now.ToString();
            oFile.WindowsUser = "";
            // Saving the same folder and file name twice should update one record. The lookup uses
            // the full path joined from both parts, and the query at the end finds only one file.
            Assert.True(oExplorer.SaveFileInfo(oFile));
            oFile.m_sDescr = "by the sea at dusk";
            Assert.True(oExplorer.SaveFileInfo(oFile));

            stExplorer oRead = oExplorer.GetFileInfoByPath(Path.Combine(sDataDir, "sunset.png"));
            Assert.Equal("by the sea at dusk", oRead.m_sDescr);
            Assert.Equal("sea,evening", oRead.m_sTags);
            Assert.Single(oExplorer.SearchByParameters("/files/file"));
        }

        [Fact]
        public void TagIsSavedAndFound()
        {
            clsTags oTags = new clsTags(TestEnv.NewDataDir());
            foreach (string sTag in new string[] { "travel", "tea", "2024" })
            {
                stTag oTag = new stTag();
                // Tags are grouped by first letter; a tag starting with anything else, such as a
                // digit, goes to the SPLCHARS group.
                oTag.alpha = char.IsLetter(sTag[0]) ? sTag.Substring(0, 1) : new clsCommonFunctions().SPLCHARS;
                oTag.tag = sTag;
                Assert.True(oTags.SaveTag(oTag));
            }
            Assert.True(oTags.CheckIfTagExists("travel"));
            Assert.True(oTags.CheckIfTagExists("tea"));
            Assert.True(oTags.CheckIfTagExists("2024"));
            // "tram" shares its first letter with two saved tags but was never saved, so the check
            // must match the whole tag.
            Assert.False(oTags.CheckIfTagExists("tram"));
        }

        [Fact]
        public void EncryptionRoundTripsAndAnotherPassPhraseGivesNoPlainText()
        {
            clsCommonFunctions oCommFns = new clsCommonFunctions();
            string sCipher = oCommFns.Encrypt("meet at noon");
            Assert.NotEqual("meet at noon", sCipher);
            Assert.Equal("meet at noon", oCommFns.Decrypt(sCipher));

            // With another pass phrase the same cipher text must not decrypt to the original. The
            // call runs inside TestEnv.Answer, which answers a message box titled AlviLio with OK.
            oCommFns.m_sPassPhrase = "another master key";
            using (TestEnv.Answer("AlviLio", "OK"))
                Assert.NotEqual("meet at noon", oCommFns.Decrypt(sCipher));
        }

        [Fact]
        public void PasswordStrengthScoresEachKindOfCharacter()
        {
            clsCommonFunctions oCommFns = new clsCommonFunctions();
            // Each kind of character adds its own share: lowercase 20, uppercase 20, digits 30,
            // other characters 30. So "abcDEF12!" scores 20+20+30+30 = 100 and "12#" scores 30+30
            // = 60.
            Assert.Equal(20, oCommFns.GetPasswordStrength("abc"));
            Assert.Equal(40, oCommFns.GetPasswordStrength("abcDEF"));
            Assert.Equal(70, oCommFns.GetPasswordStrength("abcDEF12"));
            Assert.Equal(100, oCommFns.GetPasswordStrength("abcDEF12!"));
            Assert.Equal(60, oCommFns.GetPasswordStrength("12#"));
        }

        [Fact]
        public void GeneratedPasswordHasNineToTwelveVariedCharacters()
        {
            clsPwd oPwds = new clsPwd(TestEnv.NewDataDir());
            // Generation is random, so 20 passwords are drawn. Each must be 9 to 12 characters,
            // drawn only from a-y, A-Y, 0-8 and '!', with no character repeated next to itself.
            for (int i = 0; i < 20; i++)
            {
                string sPwd = oPwds.GetNewPassword();
                Assert.InRange(sPwd.Length, 9, 12);
                Assert.Matches("^[a-yA-Y0-8!]+$", sPwd);
                for (int k = 1; k < sPwd.Length; k++)
                    Assert.NotEqual(sPwd[k - 1], sPwd[k]);
            }
        }
    }
}
