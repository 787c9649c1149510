/*
 * Holds the key names for INI settings and the XML data file names, plus the parameters given to
 * the Rijndael wrapper, shared by the forms and data classes. Each method catches its own
 * exceptions and reports them through the error handler form. It then returns a neutral value
 * (false, an empty string or -1) instead of throwing, so callers cannot tell a failure from a
 * genuine negative result. Encrypt and Decrypt pass identical cipher settings, so text encrypted
 * by one instance decrypts with another as long as the writable m_sPassPhrase is left alone.
 * GetPasswordStrength builds its score from the four character-class tests.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

namespace AlviLio
{
    /// <summary>
    /// Other classes create their own instances freely, and each instance creates its own error
    /// handler form.
    /// </summary>
    class clsCommonFunctions
    {
        #region Constants
        /// <summary>
        /// Created in the constructor and used by every catch block in this class to report the
        /// failure.
        /// </summary>
        private frmErrorHandler m_oErrorHdlr;
        /// <summary>
        /// Section and key names for the INI file: frmLogin stores the remembered password under
        /// APPDEFS/ID with a timestamp under UPDATED, and the login time under SESSIONID/LOGINTIME.
        /// </summary>
        public readonly string APPDEFS = "APPDEFS";
        public readonly string DATADIR = "DATADIR";
        public readonly string SESSIONINFO = "SESSIONID";
        public readonly string LOGGEDINAT = "LOGINTIME";
        public readonly string LASTLOGOUT = "LOGOUTTIME";
        public readonly string ID = "ID";
        public readonly string UPDATED = "UPDATED";
        public readonly string DEFAULTPICTUREFOLDER = "IMGDIR";
        /// <summary>
        /// Bare file names that callers join onto the data directory, as clsTags does with
        /// APPSETTINGSXML.
        /// </summary>
        public readonly string TASKXML = "Tasks.xml";
        public readonly string NOTESXML = "Notes.xml";
        public readonly string PWDXML = "pwds.xml";
        public readonly string EXPLORERXML = "explorer.xml";
        public readonly string APPSETTINGSXML = "Settings.xml";
        public readonly string TODOXML = "Todo.xml";
        public readonly string IDHASH = "IDHASH";
        public readonly string g_sD1 = "D1";
        public readonly string g_sD2 = "D2";
        public readonly string g_sD3 = "D3";

        /// <summary>
        /// Passed unchanged to clsRijndaelSimple by both Encrypt and Decrypt. This is the only one
        /// that is not readonly, so changing it on one instance makes that instance's output
        /// unreadable to instances that keep the initial value.
        /// </summary>
        public string m_sPassPhrase = "PLACEHOLDER_PASSPHRASE";
        public readonly string m_sSaltValue = "PLACEHOLDER_SALT";
        public readonly string m_sHashAlgorithm = "SHA1";
        public readonly int m_nPasswordIterations = 16;
        public readonly string m_sInitVector = "PLACEHOLDER_IV16";
        public readonly int m_nKeySize = 256;
        /// <summary>
        /// USERDEFINEDDATA names the root element of the tag file, and SPLCHARS names the group
        /// clsTags uses for tags that do not start with a letter.
        /// </summary>
        public readonly string USERDEFINEDDATA = "CMNDATA";
        public readonly string SPLCHARS = "splchars";
        #endregion

        #region Constructor
        /// <summary>
        /// If creating the handler itself throws, the handler stays null and the failure is not
        /// shown.
        /// </summary>
        public clsCommonFunctions()
        {
            try
            {
                m_oErrorHdlr = new frmErrorHandler();
            }
            catch (Exception err)
            {
                if (m_oErrorHdlr != null)
                {
                    m_oErrorHdlr.ShowMessage("1014: Creating an application object failed. Possibly a low memory error." + err.Message, (int)enMessageType.Error);
                }
            }
        }
        #endregion

        #region Methods

        #region Password Strength methods
        /// <summary>
        /// True when at least one ASCII letter a to z appears anywhere, so accented letters do not
        /// count. A null argument makes IsMatch throw; the exception is caught and reported, and
        /// the method returns false.
        /// </summary>
        public bool IsLowerCase(string sText)
        {
            try
            {
                Regex oRgx = new Regex("[a-z]");
                return oRgx.IsMatch(sText);
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowMessage("201: Failed to process expression syntax." + err.Message, (int)enMessageType.Error);
                return false;
            }
        }

        public bool IsUpperCase(string sText)
        {
            try
            {
                Regex oRgx = new Regex("[A-Z]");
                return oRgx.IsMatch(sText);
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowMessage("202: Failed to process expression syntax." + err.Message, (int)enMessageType.Error);
                return false;
            }
        }

        /// <summary>
        /// Only ASCII digits 0 to 9 match.
        /// </summary>
        public bool IsNumeric(string sText)
        {
            try
            {
                Regex oRgx = new Regex("[0-9]");
                return oRgx.IsMatch(sText);
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowMessage("203: Failed to process expression syntax." + err.Message, (int)enMessageType.Error);
                return false;
            }
        }

        /// <summary>
        /// Only the ten characters inside the brackets count, so "abc-_" returns false.
        /// </summary>
        public bool AreThereSpecialChars(string sText)
        {
            try
            {
                Regex oRgx = new Regex("[!@#$%^&*()]");
                return oRgx.IsMatch(sText);
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowMessage("204: Failed to process expression syntax." + err.Message, (int)enMessageType.Error);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// File.Exists returns false, not an exception, for a null, invalid or inaccessible path.
        /// </summary>
        public bool DoesFileExist(string strFile)
        {
            try
            {
                return File.Exists(strFile);
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowMessage("205: I/0 error. One of the data files could be corrupted." + err.Message, (int)enMessageType.Error);
                return false;
            }
        }

        /// <summary>
        /// Used to encrypt data.
        /// </summary>
        public string Encrypt(string sText)
        {
            try
            {
                // An empty input is rejected with a message before the cipher is built. Callers
                // get "", the same result as a failed encryption.
                if (sText == "")
                {
                    m_oErrorHdlr.ShowMessage("Empty string cannot be encrypted.", (int)enMessageType.Error);
                    return "";
                }
                clsRijndaelSimple oRijndl = new clsRijndaelSimple();
                return oRijndl.Encrypt(sText, m_sPassPhrase, m_sSaltValue,
                    m_sHashAlgorithm, m_nPasswordIterations, m_sInitVector, m_nKeySize);
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowMessage("206: Encrypting data failed." + err.Message, (int)enMessageType.Error);
                return "";
            }
        }

        public string Decrypt(string sEncryptedText)
        {
            try
            {
                // An empty input and any exception from the cipher, such as text that is not valid
                // ciphertext, both produce "", so "" means "no plaintext available".
                if (sEncryptedText == "")
                {
                    m_oErrorHdlr.ShowMessage("Empty string cannot be decrypted.", (int)enMessageType.Error);
                    return "";
                }
                clsRijndaelSimple oRijndl = new clsRijndaelSimple();
                return oRijndl.Decrypt(sEncryptedText, m_sPassPhrase, m_sSaltValue,
                    m_sHashAlgorithm, m_nPasswordIterations, m_sInitVector, m_nKeySize);
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowMessage("207: Decrypting data failed." + err.Message, (int)enMessageType.Error);
                return "";
            }
        }
        /// <summary>
        /// Used to calculate password strength on a scale of zero to 100.
        /// </summary>
        public int GetPasswordStrength(string strPwd)
        {
            try
            {
                // Weights are 20 for a lowercase letter, 20 for uppercase, 30 for a digit and 30
                // for a special character, for a maximum of 100. For example, "abc1" scores
                // 20+30=50 and "aA1!" scores 100. Length is not considered. A null password scores
                // 0, because each test catches its own error.
                int nStrength = 0;
                // 1. Check if atleast 1 lowercase..
                // 2. Check if atleast 1 uppercase..
                // 3. Check if atleast 1 numeric..
                // 4. Check if atleast 1 special char..
                if (IsLowerCase(strPwd))
                    nStrength += 20;
                if (IsUpperCase(strPwd))
                    nStrength += 20;
                if (IsNumeric(strPwd))
                    nStrength += 30;
                if (AreThereSpecialChars(strPwd))
                    nStrength += 30;
                // 5. Return score..
                return nStrength;
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowMessage("208: Check for password strength failed." + err.Message, (int)enMessageType.Error);
                return -1;
            }
        }
        #endregion
    }
}
