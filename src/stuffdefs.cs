using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using RichTextBoxPrintCtrl;
using System.Security.Cryptography;
using System.Security;

namespace AlviLio
{
	/// <summary>
	/// Holds one filed item as text only, so the dates and the encrypted and bookmarked flags must
	/// be parsed by callers.
	/// </summary>
	internal struct stExplorer
	{
		public string m_sDirName;
		public string m_sFileName;
		public string m_sDescr;
		public string m_sCreatedOn;
        public string m_sUpdatedOn;
        public string m_sTags;
        public string m_sEncrypted;
        public string m_sBookMarked;
		public string WindowsUser;
    }

	internal struct stCategory
	{
		public string m_sCategoryID;
		public string m_sCategoryName;
		public string m_sCategoryDescr;
        public string m_sUpdatedOn;
    }

	/// <summary>
	/// Licence details, each kept as a plain string.
	/// </summary>
	internal struct stLicense
	{
		public string Product;
		public string Version;
		public string Key;
	}
}
