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

	/// <summary>
	/// The main window's tabs, in their order.
	/// </summary>
	internal enum enTabIndex
	{
		TASKS,
		NOTES,
		PASSWORDS,
		TODO,
		PICTURES,
		ADVOPTIONS
	}

	/// <summary>
	/// The kinds of category, as clsCategories reads them.
	/// </summary>
	internal enum enCategoryType
	{
		TASKS = 1,
		NOTES = 2,
		PASSWORDS = 3
	}

	/// <summary>
	/// Login state 2: logged off, the password is asked before the data is shown again.
	/// </summary>
	internal enum enLoginStatus
	{
		POSTPONE = 2
	}

	/// <summary>
	/// The element kinds that FilterDuplicates merges.
	/// </summary>
	internal enum arrayElementTypes
	{
		Task = 1,
		Note = 2,
		Explorer = 3,
		PasswordBook = 4
	}

	/// <summary>
	/// The units of a task's time taken, in the order of cmbTotalUnitOfTime.
	/// </summary>
	internal enum timeUnits
	{
		Days,
		Hours,
		Minutes
	}
}
