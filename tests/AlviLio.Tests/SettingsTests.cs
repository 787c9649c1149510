/*
 * Checks that values and tags written to a data folder can be read back from disk. One test writes
 * section/key values with one clsINI instance and reads them through a second instance on the same
 * folder. The other test makes clsSettings and clsTags share Settings.xml, trying both orders of
 * first save, and checks that neither loses the other's data.
 */
using System.IO;
using Xunit;

namespace AlviLio.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void IniValuesAreWrittenAndReadBackByAnotherInstance()
        {
            string sDir = TestEnv.NewDataDir();
            clsINI oIni = new clsINI(sDir);
            // KEY under LIC is written twice, so reading back "second" shows that a repeated write
            // replaces the value instead of keeping the first one; "a=b" checks that an equals
            // sign inside a value survives the round trip.
            oIni.WriteValue("LIC", "KEY", "first");
            oIni.WriteValue("APPDEFS", "ID", "a=b");
            oIni.WriteValue("LIC", "KEY", "second");

            clsINI oRead = new clsINI(sDir);
            Assert.Equal("second", oRead.ReadValue("LIC", "KEY"));
            Assert.Equal("a=b", oRead.ReadValue("APPDEFS", "ID"));
            // Keys never written read back as an empty string. KEY exists only under LIC, so its
            // absence under APPDEFS shows that lookups are made per section.
            Assert.Equal("", oRead.ReadValue("LIC", "TRIALKEY"));
            Assert.Equal("", oRead.ReadValue("APPDEFS", "KEY"));
        }

        /// <summary>
        /// alpha is the first character of the tag, so an empty sTag would make Substring throw.
        /// </summary>
        private static stTag NewTag(string sTag)
        {
            stTag oTag = new stTag();
            oTag.alpha = sTag.Substring(0, 1);
            oTag.tag = sTag;
            return oTag;
        }

        [Fact]
        public void SettingsAndTagsBothSurviveInSettingsXml()
        {
            // Once the tags create the file, once the settings do.
            foreach (bool bTagsFirst in new bool[] { true, false })
            {
                string sDir = TestEnv.NewDataDir();
                clsTags oTags = new clsTags(sDir);
                clsSettings oSettings = new clsSettings(sDir);
                // Nothing has been saved yet, so UpdatedOn is still null.
                Assert.Null(oSettings.GetDefaultSettings().UpdatedOn);
                if (bTagsFirst)
                    Assert.True(oTags.SaveTag(NewTag("travel")));

                stSettings oApp = new stSettings();
                oApp.TabID = "3";
                oApp.LogOffAlways = bool.TrueString;
                Assert.True(oSettings.SaveSettings(oApp));
                Assert.True(oTags.SaveTag(NewTag("tea")));
                Assert.True(oTags.SaveTag(NewTag("home")));

                stSettings oRead = oSettings.GetDefaultSettings();
                Assert.Equal("3", oRead.TabID);
                Assert.Equal("True", oRead.LogOffAlways);
                Assert.NotNull(oRead.UpdatedOn);
                // "travel" exists only in the pass where it was saved before the settings, so that
                // pass proves saving settings keeps the tags already in the file.
                Assert.Equal(bTagsFirst, oTags.CheckIfTagExists("travel"));
                Assert.True(oTags.CheckIfTagExists("tea"));
                Assert.True(oTags.CheckIfTagExists("home"));
                // The folder holds exactly one file, so both classes write into the same
                // Settings.xml.
                Assert.Equal(new string[] { Path.Combine(sDir, "Settings.xml") }, Directory.GetFiles(sDir));
            }
        }
    }
}
