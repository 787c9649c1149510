/*
 * Provides a case-insensitive column comparer for list views, an XML file store for notes and
 * saved searches, and a license dialog that accepts a registered key or runs a seven-day trial
 * before opening the startup form. The notes file has a Notes root carrying an ID hash attribute,
 * one SavedSearches element, and one Note element per note, with the note's description as its
 * text. Every notes method that reads or changes the document first reloads it from disk into one
 * shared XmlDocument, and every change is saved straight back, so nothing carries over in memory
 * between calls. The license dialog starts hidden, and its Load handler shows it only when no
 * stored key validates.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Timers;
using System.Xml;
using System.Xml.XPath;

namespace AlviLio
{	
	public partial class frmCuteAssist : System.Windows.Forms.Form
	{
		private delegate void PrintInBackgroundDelegate();
	}
	#region Sort Algorithm for Note Header

	/// <summary>
	/// Implements the manual sorting of items by columns.
	/// </summary>
	public class clsListViewSorter: IComparer
	{
		/// <summary>
		/// Index into each item's SubItems; 0 is the item's own text. An index past an item's last
		/// subitem makes Compare throw.
		/// </summary>
		private int ColumnToSort;
		/// <summary>
		/// With None, Compare reports every pair as equal, so a sort leaves the order unchanged
		/// until Order is set.
		/// </summary>
		private SortOrder OrderOfSort;
		private System.Collections.CaseInsensitiveComparer ObjectCompare;

		/// <summary>
		/// Class constructor.  Initializes various elements
		/// </summary>
		public clsListViewSorter()
		{
			// Initialize the column to '0'
			ColumnToSort = 0;

			// Initialize the sort order to 'none'
			OrderOfSort = SortOrder.None;
            
			// Initialize the CaseInsensitiveComparer object
			ObjectCompare = new System.Collections.CaseInsensitiveComparer();
		}
        
		/// <summary>
		/// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
		/// </summary>
		/// <param name="x">First object to be compared</param>
		/// <param name="y">Second object to be compared</param>
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
		public int Compare(object x, object y)
		{
			int compareResult;
			ListViewItem listviewX = null, listviewY =null;
			
			// Cast the objects to be compared to ListViewItem objects
			listviewX = (ListViewItem) x;
			// The casts assume the list only holds ListViewItems; any other object throws
			// InvalidCastException here. Example: "apple" against "Banana" gives a negative
			// result, so "apple" sorts first when ascending and last when descending.
			listviewY = (ListViewItem) y;
			
			// Compare the two items
			compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text,  listviewY.SubItems[ColumnToSort].Text);

			// Calculate correct return value based on object comparison
			if (OrderOfSort == SortOrder.Ascending)
			{
				// Ascending sort is selected, return normal result of compare operation
				return compareResult;
			}
			else if (OrderOfSort == SortOrder.Descending)
			{
				// Descending sort is selected, return negative result of compare operation
				return (-compareResult);
			}
			else
			{
				// Return '0' to indicate they are equal
				return 0;
			}
		}
        
		/// <summary>
		/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
		/// </summary>
		public int SortColumn
		{
			set 
			{
				ColumnToSort = value;
			}
			get 
			{
				return ColumnToSort;
			}
		}
        
		/// <summary>
		/// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
		/// </summary>
		public SortOrder Order
		{
			set 
			{
				OrderOfSort = value;
			}
			get 
			{
				return OrderOfSort;
			}
		}
	}
	#endregion	

    #region Notes Class

    /// <summary>
    /// Reads and writes notes and saved searches in the notes XML file under the data directory.
    /// The public string fields hold the element and attribute names used in every query, so
    /// changing one changes the file format.
    /// </summary>
    internal class clsNotes
    {
        /// <summary>
        /// Created first in the constructor so that a failure in the later steps can still be
        /// reported.
        /// </summary>
        frmErrorHandler m_oErrorHdlr;
        clsCommonFunctions m_oCommFns;
        /// <summary>
        /// Built for the notes category type; the methods shown here do not read it.
        /// </summary>
        clsCategories m_oCategories;

        public string m_sNodeNote = "Note";

        public string m_sAttribNoteID = "ID";
        public string m_sAttribNoteName = "Name";
        public string m_sAttribNoteTags = "Tags";
        public string m_sAttribNoteStarred = "Favourite";
        public string m_sAttribNoteCategoryID = "CategoryID";
        public string m_sAttribNoteCreatedOn = "CreatedOn";
        public string m_sAttribNoteUpdatedOn = "UpdatedOn";
        public string m_sAttribNoteEncrypted = "Encrypted";
        public string m_sAttribWinLogin = "WinLogin";

        /// <summary>
        /// Element name of the container that holds one child element per saved search key.
        /// </summary>
        public string m_sNodeSavedSearch = "SavedSearches";

        public string m_sDataDir = "";

        public string m_sXml = "";
        public string m_sXmlPath = "";

        /// <summary>
        /// Shared by all methods and reloaded from m_sXmlPath at the start of each one. A method
        /// therefore never sees changes that have not been saved, and helper lookups only work
        /// after a load.
        /// </summary>
        XmlDocument m_xmldocNotes = new XmlDocument();

        /// <summary>
        /// Builds the helpers and the full file path, e.g. a data directory of C:\Data gives
        /// C:\Data\ followed by the notes file name. On failure the error is shown and the object
        /// stays partly set up, with later fields left at their defaults.
        /// </summary>
        public clsNotes(string sDataDir)
        {
            try
            {
                m_sDataDir = sDataDir;
                m_oErrorHdlr = new frmErrorHandler(sDataDir);
                m_oCommFns = new clsCommonFunctions();
                m_oCategories = new clsCategories(sDataDir, (int)enCategoryType.NOTES);
                m_sXml = m_oCommFns.NOTESXML;
                m_sXmlPath = m_sDataDir + "\\" + m_sXml;
            }
            catch (Exception Ex)
            {
                if (m_oErrorHdlr != null)
                {
                    m_oErrorHdlr.ShowException("1089: Initializing Notes object failed." + Properties.Resources.strLowMemoryError, Ex);
                }
            }
        }

        //Creates the notes xml file and saves a new note
        bool CreateNewXml(stNote oNote)
        {
            // Writes a brand-new notes file holding the root, an empty SavedSearches element and
            // the given note as the first Note. It is only called by SaveNote when the file does
            // not exist yet, and it overwrites any file at that path.
            XmlTextWriter xmlwriter = null;
            try
            {
                xmlwriter = new XmlTextWriter(m_sXmlPath, null);
                xmlwriter.Formatting = Formatting.Indented;
                xmlwriter.Indentation = 6;
                xmlwriter.Namespaces = false;

                // The ID hash attribute has to be written right after the root start tag, before
                // any child element, because XmlTextWriter only accepts attributes while a start
                // tag is still open.
                xmlwriter.WriteStartDocument();
                xmlwriter.WriteStartElement("Notes");
                stUser oUser = new stUser();
                clsUsers oUsers = new clsUsers(m_sDataDir);
                oUser = oUsers.GetUserInfo();

                // Left empty when there is no user ID; otherwise it is the trimmed user name
                // followed by the decrypted password, encrypted as one string. CheckIDHashMatch
                // later compares against this value.
                String sIDHash = "";
                if (oUser.ID != null)
                {
                    sIDHash = oUser.User.Trim() + m_oCommFns.Decrypt(oUser.Password);
                    sIDHash = m_oCommFns.Encrypt(sIDHash);
                }
                xmlwriter.WriteAttributeString(m_oCommFns.IDHASH, sIDHash);

                // An empty SavedSearches element is created up front so that AddSearchTerm can
                // always find its parent.
                xmlwriter.WriteStartElement(m_sNodeSavedSearch);
                xmlwriter.WriteEndElement();

                xmlwriter.WriteStartElement(m_sNodeNote);

                xmlwriter.WriteAttributeString(m_sAttribNoteID, oNote.m_sNoteID);
                xmlwriter.WriteAttributeString(m_sAttribNoteName, oNote.m_sNoteName);
                xmlwriter.WriteAttributeString(m_sAttribNoteCategoryID, oNote.m_sNoteCategoryID);
                xmlwriter.WriteAttributeString(m_sAttribNoteTags, oNote.m_sNoteTags);
                xmlwriter.WriteAttributeString(m_sAttribNoteStarred, oNote.m_sNoteFavourite);
                xmlwriter.WriteAttributeString(m_sAttribNoteCreatedOn, oNote.m_sNoteCreatedOn);
                xmlwriter.WriteAttributeString(m_sAttribNoteUpdatedOn, oNote.m_sNoteUpdatedOn);
                xmlwriter.WriteAttributeString(m_sAttribNoteEncrypted, oNote.m_sNoteEncrypted);
                xmlwriter.WriteAttributeString(m_sAttribWinLogin, oNote.WindowsUser);

                // The description is stored as the element's text; WriteString escapes markup
                // characters.
                xmlwriter.WriteString(oNote.m_sNoteDescr);

                xmlwriter.WriteEndElement();
                xmlwriter.WriteEndElement();
                xmlwriter.WriteEndDocument();

                // The writer is closed on both the success and the failure path so the file handle
                // is released.
                xmlwriter.Flush();
                xmlwriter.Close();

                return true;
            }
            catch (Exception Ex)
            {
                if (xmlwriter != null)
                    xmlwriter.Close();
                m_oErrorHdlr.ShowException("1088: Creating notes file failed.", Ex);
            }
            return false;
        }

        /// <summary>
        /// Replaces the ID hash on the root element and saves. Returns false when there is no file
        /// yet, or on any error, such as a root without the hash attribute.
        /// </summary>
        public bool UpdateIDHash(string sHash)
        {
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    return false;
                }

                m_xmldocNotes.Load(m_sXmlPath);
                XmlNodeList listN = m_xmldocNotes.SelectNodes("Notes");
                // Assumes the root exists and already carries the hash attribute; if it does not,
                // the access throws and the catch reports it.
                listN[0].Attributes[m_oCommFns.IDHASH].Value = sHash;

                //Updating the notes file at this time
                m_xmldocNotes.Save(m_sXmlPath);
                return true;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1322: Updating user information failed.", Ex);
            }
            return false;
        }

        /// <summary>
        /// Three-way result: 1 when there is no file yet or the stored hash equals sHash, 0 when
        /// they differ, -1 when loading or reading fails. Callers must tell -1 apart from 0.
        /// </summary>
        public int CheckIDHashMatch(string sHash)
        {
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    return 1;
                }

                m_xmldocNotes.Load(m_sXmlPath);
                XmlNodeList listN = m_xmldocNotes.SelectNodes("Notes");

                if (listN[0].Attributes[m_oCommFns.IDHASH].Value == sHash)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1321: Validating login details failed.", Ex);
            }
            return -1;
        }

        /// <summary>
        /// Sends a note to one of three paths. With no file, CreateNewXml starts one. Otherwise a
        /// note with a non-empty CreatedOn value goes to AddNote, and a note with an empty
        /// CreatedOn goes to UpdateNote.
        /// </summary>
        public bool SaveNote(stNote oNote)
        {
            try
            {
                bool bRes = false;
                if (m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    if (oNote.m_sNoteCreatedOn != "") //If new, well add note
                    {
                        bRes = AddNote(oNote);
                    }
                    else
                    {
                        bRes = UpdateNote(oNote);
                    }
                }
                else
                {
                    bRes = CreateNewXml(oNote);
                }
                return bRes;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1087: Saving note details failed.", Ex);
            }
            return false;
        }

        /// <summary>
        /// Appends a new Note element under the root and saves. It does not check for an existing
        /// note with the same ID, so a repeated ID gives two elements.
        /// </summary>
        bool AddNote(stNote oNote)
        {
            try
            {
                m_xmldocNotes.Load(m_sXmlPath);

                XmlElement newNote;

                newNote = m_xmldocNotes.CreateElement(m_sNodeNote);
                // The element is attached before its attributes are set; both are in the same
                // in-memory document, so the order makes no difference to what is saved.
                m_xmldocNotes.DocumentElement.AppendChild(newNote);

                newNote.SetAttribute(m_sAttribNoteID, oNote.m_sNoteID);
                newNote.SetAttribute(m_sAttribNoteName, oNote.m_sNoteName);
                newNote.SetAttribute(m_sAttribNoteCategoryID, oNote.m_sNoteCategoryID);
                newNote.SetAttribute(m_sAttribNoteTags, oNote.m_sNoteTags);
                newNote.SetAttribute(m_sAttribNoteStarred, oNote.m_sNoteFavourite);
                newNote.SetAttribute(m_sAttribNoteCreatedOn, oNote.m_sNoteCreatedOn);
                newNote.SetAttribute(m_sAttribNoteUpdatedOn, oNote.m_sNoteUpdatedOn);
                newNote.SetAttribute(m_sAttribNoteEncrypted, oNote.m_sNoteEncrypted);
                newNote.SetAttribute(m_sAttribWinLogin, oNote.WindowsUser);

                newNote.InnerText = oNote.m_sNoteDescr;

                //Updating the notes file at this time
                m_xmldocNotes.Save(m_sXmlPath);
                return true;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1086: Adding new note failed.", Ex);
            }
            return false;
        }

        /// <summary>
        /// Returns an empty stNote when the file is missing, when no note has the ID, or on error.
        /// The loop does not stop at the first match, so if IDs repeat, the last matching note is
        /// the one returned.
        /// </summary>
        public stNote GetNoteByID(string sNoteID)
        {
            stNote oNote = new stNote();
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    return oNote;
                }

                String strSearchCondition = "";
                m_xmldocNotes.Load(m_sXmlPath);

                XPathNavigator nav;
                nav = m_xmldocNotes.CreateNavigator();
                strSearchCondition = "/Notes/Note";
                XPathNodeIterator nodeIter = nav.Select(strSearchCondition);

                while (nodeIter.MoveNext())
                {
                    if (nodeIter.Current.GetAttribute(m_sAttribNoteID, "") == sNoteID)
                    {
                        oNote = PopulateNoteObject(nodeIter);
                    }
                }
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1085: Retrieving note details failed.", Ex);
            }
            return oNote;
        }

        /// <summary>
        /// Updates an existing note in place. Favourite and CreatedOn are never written here, so
        /// they keep their stored values. If no note has the ID, the node is null and the catch
        /// reports the failure and returns false.
        /// </summary>
        bool UpdateNote(stNote oNote)
        {
            try
            {
                // The reload has to come before FindNoteNode, because that helper searches the
                // shared document.
                m_xmldocNotes.Load(m_sXmlPath);

                XmlNode node = FindNoteNode(oNote.m_sNoteID);

                node.Attributes[m_sAttribNoteCategoryID].Value = oNote.m_sNoteCategoryID;
                node.Attributes[m_sAttribNoteName].Value = oNote.m_sNoteName;
                // A null Tags value leaves the stored tags as they are, while an empty string
                // clears them.
                if (oNote.m_sNoteTags != null) node.Attributes[m_sAttribNoteTags].Value = oNote.m_sNoteTags;
                node.Attributes[m_sAttribNoteUpdatedOn].Value = oNote.m_sNoteUpdatedOn;
                node.Attributes[m_sAttribNoteEncrypted].Value = oNote.m_sNoteEncrypted;
                node.Attributes[m_sAttribWinLogin].Value = oNote.WindowsUser;
                node.InnerText = oNote.m_sNoteDescr;

                //Updating the notes file at this time
                m_xmldocNotes.Save(m_sXmlPath);
                return true;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1084: Saving note details failed.", Ex);
            }
            return false;
        }

        /// <summary>
        /// Linear scan of Note elements under the root; returns the first whose ID attribute
        /// matches exactly, or null.
        /// </summary>
        private XmlNode FindNoteNode(string sNoteID)
        {
            foreach (XmlNode node in m_xmldocNotes.SelectNodes("/Notes/Note"))
            {
                XmlAttribute attr = node.Attributes[m_sAttribNoteID];
                if (attr != null && attr.Value == sNoteID) return node;
            }
            return null;
        }

        /// <summary>
        /// Looks up a saved search by key among the SavedSearches children. The key is passed
        /// through XmlConvert.EncodeLocalName, the same way AddSearchTerm names the element, so a
        /// key such as "my tag" matches the element named my_x0020_tag.
        /// </summary>
        private XmlNode FindSearchNode(string key)
        {
            XmlNode parent = m_xmldocNotes.SelectSingleNode("/Notes/" + m_sNodeSavedSearch);
            if (parent == null) return null;
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name == XmlConvert.EncodeLocalName(key)) return node;
            }
            return null;
        }

        /// <summary>
        /// Turns the navigator's current Note element into an stNote. A missing attribute, or a
        /// current node that is not an element, throws; the error is shown and an empty stNote is
        /// returned instead.
        /// </summary>
        private stNote PopulateNoteObject(XPathNodeIterator nodeIter)
        {
            try
            {
                stNote Note = new stNote();
                XmlNode node = null;

                // For an element, the navigator's Value is the concatenated text of all its
                // descendants, which is the description.
                Note.m_sNoteDescr = nodeIter.Current.Value;

                // The cast holds because the navigator comes from an XmlDocument, whose underlying
                // objects are XmlNodes.
                node = (XmlNode)nodeIter.Current.UnderlyingObject;

                Note.m_sNoteID = node.Attributes[m_sAttribNoteID].Value;
                Note.m_sNoteName = node.Attributes[m_sAttribNoteName].Value;
                Note.m_sNoteCategoryID = node.Attributes[m_sAttribNoteCategoryID].Value;
                Note.m_sNoteTags = node.Attributes[m_sAttribNoteTags].Value;
                Note.m_sNoteFavourite = node.Attributes[m_sAttribNoteStarred].Value;
                Note.m_sNoteCreatedOn = node.Attributes[m_sAttribNoteCreatedOn].Value;
                Note.m_sNoteUpdatedOn = node.Attributes[m_sAttribNoteUpdatedOn].Value;
                Note.m_sNoteEncrypted = node.Attributes[m_sAttribNoteEncrypted].Value;
                Note.WindowsUser = node.Attributes[m_sAttribWinLogin].Value;
                return Note;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1083: Populating note details failed. Data file may be corrupted.", Ex);
            }

            return new stNote();
        }

        /// <summary>
        /// Runs the caller's XPath expression and builds one stNote per selected node. The
        /// expression should select Note elements; anything else gives empty notes through
        /// PopulateNoteObject. Returns an empty list when there is no file or on error.
        /// </summary>
        public ArrayList SearchByParameters(string strSearchCondition)
        {
            ArrayList arrlstNotes = new ArrayList();
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    return arrlstNotes;
                }

                XPathNavigator nav;
                stNote Note = new stNote();

                m_xmldocNotes.Load(m_sXmlPath);

                nav = m_xmldocNotes.CreateNavigator();
                // An invalid XPath expression throws here and is reported by the catch.
                XPathNodeIterator nodeIter = nav.Select(strSearchCondition);

                while (nodeIter.MoveNext())
                {
                    // A note that failed to populate is still added, as an empty stNote.
                    Note = PopulateNoteObject(nodeIter);
                    arrlstNotes.Add(Note);
                }

                return arrlstNotes;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1082: Search by parameters failed.", Ex);
            }
            return new ArrayList();
        }

        /// <summary>
        /// Returns the stored text for a saved search key, or "" when the key is absent or on
        /// error. A key whose stored text is empty also returns "", which SaveSearch treats as
        /// absent. With no file, the load throws and the error is shown.
        /// </summary>
        public string GetSavedSearch(string strSearchTerm)
        {
            try
            {
                m_xmldocNotes.Load(m_sXmlPath);

                XmlNode node = FindSearchNode(strSearchTerm);

                if (node != null)
                {
                    return node.InnerText;
                }
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1347: Search by parameters failed.", Ex);
            }
            return "";
        }

        /// <summary>
        /// Removes the Note with the given ID and saves. An unknown ID gives a null node, so the
        /// ParentNode access throws, the error is shown, and false is returned.
        /// </summary>
        public bool DeleteNote(string sNoteID)
        {
            try
            {
                m_xmldocNotes.Load(m_sXmlPath);
                XmlNode node = FindNoteNode(sNoteID);
                XmlNode parentNode = node.ParentNode;
                parentNode.RemoveChild(node);


                //Updating the notes file at this time
                m_xmldocNotes.Save(m_sXmlPath);
                return true;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1081: Deleting note failed.", Ex);
            }
            return false;
        }

        /// <summary>
        /// Selects every Note whose parent is a Notes element at any depth, then delegates to
        /// SearchByParameters.
        /// </summary>
        public ArrayList GetNotesList()
        {
            try
            {
                ArrayList arrlstNotes = new ArrayList();
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    return arrlstNotes;
                }

                String strSearchCondition = "//Notes/Note";

                arrlstNotes = SearchByParameters(strSearchCondition);

                return arrlstNotes;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1080: Retrieving notes list failed.", Ex);
            }
            return new ArrayList();
        }

        /// <summary>
        /// Returns -1 when there is no file, or 0 after showing an error when the path matches
        /// nothing. Otherwise it counts all child nodes of the first match. For "/Notes", the
        /// SavedSearches element is counted as well as each note, so two notes give 3.
        /// </summary>
        public int GetCount(string xpath)
        {
            try
            {
                //No data file yet so no need to go further
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    return -1;
                }

                m_xmldocNotes.Load(m_sXmlPath);
                XmlNode headNode = m_xmldocNotes.SelectSingleNode(xpath);
                return headNode.ChildNodes.Count;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1339: Querying data file failed. ", Ex);
            }
            return 0;
        }

        /// <summary>
        /// Merges comma-separated tags into an existing saved search without repeating any.
        /// Example: stored "a,b" and value "b,c" gives "a,b,c". Matching is exact and
        /// case-sensitive with no trimming, so " b" is not treated as "b". Only called when the key
        /// is already present, so the node is not null.
        /// </summary>
        bool UpdateSearchTerm(string key, string value)
        {
            try
            {
                m_xmldocNotes.Load(m_sXmlPath);
                XmlNode node = FindSearchNode(key);

                //Save each tag separately, as there may be tags that are not saved yet
                char[] delim = { ',' };
                // Dropping empty entries means input such as "a,,b" adds only "a" and "b".
                string[] sSearchTags = value.Split(delim, StringSplitOptions.RemoveEmptyEntries);

                foreach (string sTag in sSearchTags)
                {
                    // The stored text is split again on each pass, so a tag that appears twice in
                    // the same value is only appended once.
                    if (Array.IndexOf(node.InnerText.Split(delim), sTag) < 0)
                    {
                        node.InnerText += ("," + sTag);
                    }
                }

                //Updating the notes file at this time
                m_xmldocNotes.Save(m_sXmlPath);
                return true;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1344: Updating search failed.", Ex);
            }
            return false;
        }

        /// <summary>
        /// Creates a new element named after the encoded key under SavedSearches, with value as its
        /// text, and saves. The parent must exist, which CreateNewXml ensures for files it writes.
        /// </summary>
        bool AddSearchTerm(string key, string value)
        {
            try
            {
                m_xmldocNotes.Load(m_sXmlPath);

                String strNode = "/Notes/" + m_sNodeSavedSearch;
                XmlNode node = m_xmldocNotes.SelectSingleNode(strNode);

                XmlElement newNode;

                // EncodeLocalName escapes characters that are not valid in XML names, so keys with
                // spaces or leading digits still form legal element names.
                newNode = m_xmldocNotes.CreateElement(XmlConvert.EncodeLocalName(key));
                node.AppendChild(newNode);

                newNode.InnerText = value;

                //Updating the notes file at this time
                m_xmldocNotes.Save(m_sXmlPath);
                return true;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1345: Saving search failed.", Ex);
            }
            return false;
        }

        /// <summary>
        /// Adds a new saved search or merges into an existing one. With no notes file it does
        /// nothing and returns false, so a search can only be saved after the first note has been
        /// saved.
        /// </summary>
        public bool SaveSearch(string key, string value)
        {
            try
            {
                bool bRes = false;
                if (m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    //Means no node with this name exists so we have to create one
                    if (GetSavedSearch(key) == "")
                    {
                        bRes = AddSearchTerm(key, value);
                    }
                    else
                    {
                        bRes = UpdateSearchTerm(key, value);
                    }
                }
                return bRes;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowException("1346: Saving search failed.", Ex);
            }
            return false;
        }
    }

    #endregion

    #region frmLicenseChecker class
    /// <summary>
    /// Startup gate that checks the license stored in the INI file under section LIC. It opens
    /// frmStartup when a valid key or an active trial is found, and otherwise shows itself so a key
    /// can be entered.
    /// </summary>
    public class frmLicenseChecker : System.Windows.Forms.Form
    {
        frmErrorHandler m_oErrorHdlr;
        clsINI m_oINI;
        clsCommonFunctions m_oCommFns;
        stLicense oLicense;

        private Button btnValidate;
        private Button btnCancel;
        private Label label1;
        private TextBox txtLicenseSerial;
        private System.ComponentModel.IContainer components;
        private Button btnEvaluate;
        /// <summary>
        /// Initialized to true and only read; the Load handler uses it to show Evaluate and hide
        /// Close. Both buttons sit at the same position, so only one can be visible at a time.
        /// </summary>
        bool m_bTrial = true;

        /// <summary>
        /// The form starts hidden and out of the taskbar so it does not flash on screen before the
        /// Load handler decides whether it is needed.
        /// </summary>
        public frmLicenseChecker()
        {
            InitializeComponent();
            m_oErrorHdlr = new frmErrorHandler();
            m_oCommFns = new clsCommonFunctions();
            oLicense = new stLicense();
            m_oINI = new clsINI(Application.StartupPath);

            this.Hide();
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
            this.Visible = false;
        }

        /// <summary>
        /// Also runs when Enter is pressed in the key box. A blank entry only refocuses the box. A
        /// valid key is encrypted and saved as KEY, the trial key is cleared, and the app starts.
        /// An invalid key is selected so it can be retyped.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            try
            {
                bool IsValid = false;
                if (txtLicenseSerial.Text.Trim() == "")
                {
                    txtLicenseSerial.Focus();
                    return;
                }

                IsValid = IsLicenseValid(txtLicenseSerial.Text.Trim());

                if (IsValid == true)
                {
                    // An empty result from Encrypt is treated as a failure to save. The trial key
                    // is still cleared and startup still runs, so this session continues while the
                    // next launch finds no stored key.
                    string sTemp = m_oCommFns.Encrypt(txtLicenseSerial.Text.Trim());
                    if (sTemp != "")
                    {
                        m_oINI.WriteValue("LIC", "KEY", sTemp);
                    }
                    else
                    {
                        m_oErrorHdlr.ShowMessage("Saving license failed.", 2);
                    }

                    //For both Trial and Full we clear Trial Key
                    m_oINI.WriteValue("LIC", "TRIALKEY", "");
                    Startup();
                }
                else //If Invalid key
                {
                    m_oErrorHdlr.ShowMessage("Invalid license key.", 2);
                    txtLicenseSerial.SelectAll();
                    txtLicenseSerial.Focus();
                }
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowMessage("1358: License check failed." + Ex.Message, 2);
            }
        }

        /// <summary>
        /// Decrypts the entered key with "==" appended, splits the result on backslashes into
        /// product, version and key number, and accepts it only if the number parses and lies from
        /// 1 to 7000. Example: a decrypted "P\\V\\42" passes, while "P\\V\\0" or fewer than three
        /// parts fail. Every failure returns false, and exceptions also show a message.
        /// </summary>
        private bool IsLicenseValid(string strLicKey)
        {
            string sDecrypt;

            try
            {
                sDecrypt = m_oCommFns.Decrypt(strLicKey + "==");
                if (sDecrypt == "") return false;

                // Any parts after the third are ignored; fewer than three parts make the indexing
                // throw, which is handled by the catch.
                string[] sLicSplit = sDecrypt.Split("\\".ToCharArray());
                oLicense.Product = sLicSplit[0];
                oLicense.Version = sLicSplit[1];
                oLicense.Key = sLicSplit[2];

                //There are less than or equal to 7000 keys so we do comparison
                int nKey = Int32.Parse(oLicense.Key);

                bool bResult = false;

                // oLicense keeps the parsed product, version and key even when the number is out
                // of range.
                if (nKey >= 1 && nKey <= 7000) bResult = true;

                return bResult;
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowMessage("1359: License validation failed." + Ex.Message, 2);
                return false;
            }
        }

        /// <summary>
        /// Exits the whole application rather than only closing this dialog; Escape in the key box
        /// does the same.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// A stored KEY holds the encrypted form of the entered text, so it is decrypted once here
        /// before IsLicenseValid performs its own decryption. With no key or an invalid one, the
        /// hidden form is restored and brought to the front for entry.
        /// </summary>
        private void frmLicenseChecker_Load(object sender, EventArgs e)
        {
            try
            {
                btnCancel.Visible = !m_bTrial;
                btnEvaluate.Visible = m_bTrial;
                
                string sKey = m_oINI.ReadValue("LIC", "KEY");
                bool bIsValid = false;

                //Not a trial yet
                //show registration form only then
                if (sKey != "")
                {
                    // Reverses the Encrypt call made in btnValidate_Click, giving back exactly the
                    // text that was typed.
                    sKey = m_oCommFns.Decrypt(sKey);

                    bIsValid = IsLicenseValid(sKey);

                    if (bIsValid == true)
                    {
                        //Clean up the trial key that is saved if any
                        m_oINI.WriteValue("LIC", "TRIALKEY", "");
                        Startup();
                    }
                    else
                    {
                        m_oErrorHdlr.ShowMessage("Invalid license key.", 2);
                        bIsValid = false;
                    }
                }

                if (!bIsValid)
                {
                    this.ShowInTaskbar = true;
                    this.Visible = true;
                    this.WindowState = FormWindowState.Normal;
                    this.Show();
                    this.BringToFront();
                    txtLicenseSerial.Focus();
                }
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowMessage("1357: License checker failed." + Ex.Message, 2);
            }
        }

        /// <summary>
        /// Hides this form rather than closing it, so it stays alive while frmStartup is shown.
        /// </summary>
        private void Startup()
        {
            try
            {
                this.Visible = false;
                this.Opacity = 0d;
                this.Hide();
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;

                frmStartup oStartupFrm = new frmStartup();
                oStartupFrm.Show();
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowMessage("1360: Startup failed." + Ex.Message, 2);
            }
        }

        /// <summary>
        /// Runs the seven-day trial. The first click stores today's date, encrypted, as TRIALKEY.
        /// Later clicks exit if the stored date is in the future or more than seven days old, and
        /// otherwise report the days left and start. The date is written and parsed in the current
        /// culture's short date format; a stored value that does not parse throws and is reported.
        /// </summary>
        private void btnEvaluate_Click(object sender, EventArgs e)
        {
            try
            {
                string sKey = m_oINI.ReadValue("LIC", "TRIALKEY");
                string sEnc;
                string sDec;
                DateTime dt;
                TimeSpan ts;

                if (sKey == "")
                {
                    sEnc = m_oCommFns.Encrypt(DateTime.Now.ToShortDateString());
                    m_oINI.WriteValue("LIC", "TRIALKEY", sEnc);
                    m_oErrorHdlr.ShowMessage("Your trial starts today and ends on " + DateTime.Now.AddDays(7).ToShortDateString() + ". " + "Visit www.notes-product.example anytime to purchase the full version of the software.", 0);
                    Startup();
                }
                else
                {
                    sDec = m_oCommFns.Decrypt(sKey);
                    dt = DateTime.Parse(sDec);
                    // A stored start date later than today ends the trial at once.
                    if (dt > DateTime.Now)
                    {
                        m_oErrorHdlr.ShowMessage("Trial date not valid! Visit www.notes-product.example now to purchase the full version of the software.", 0);
                        Application.Exit();
                    }
                    else if (DateTime.Now > dt.AddDays(7))
                    {
                        m_oErrorHdlr.ShowMessage("Your trial period is over as of " + DateTime.Now.ToShortDateString() + "." + "Visit www.notes-product.example now to purchase the full version of the software.", 0);
                        Application.Exit();
                    }
                    else
                    {
                        // The parsed date has no time part, so ts.Days counts whole days since the
                        // start. Example: started on the 1st, run at noon on the 3rd gives 2,
                        // shown as 5 day(s) left.
                        ts = DateTime.Now.Subtract(dt.Date);
                        if (ts.Days >= 0)
                        {
                            m_oErrorHdlr.ShowMessage("You have " + (7 - ts.Days).ToString() + " day(s) left to evaluate this trial version of AlviLio. " +
                                "Please upgrade to the full version by purchasing the software at www.notes-product.example. " +
                                "If you have any questions, contact support@notes-product.example. ", 0);
                            Startup();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                m_oErrorHdlr.ShowMessage("1403: Loading trial version of the software failed." + Ex.Message, 2);
            }
        }

        /// <summary>
        /// Enter acts as Validate and Escape as Close, reusing the click handlers with the key
        /// event args.
        /// </summary>
        private void txtLicenseSerial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnValidate_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(sender, e);
            }
        }

        /// <summary>
        /// Releases designer components along with the form when disposing is true.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLicenseChecker));
            this.label1 = new System.Windows.Forms.Label();
            this.txtLicenseSerial = new System.Windows.Forms.TextBox();
            this.btnValidate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEvaluate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Enter the license key provided to you:";
            // 
            // txtLicenseSerial
            // 
            this.txtLicenseSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLicenseSerial.Location = new System.Drawing.Point(9, 43);
            this.txtLicenseSerial.MaxLength = 100;
            this.txtLicenseSerial.Name = "txtLicenseSerial";
            this.txtLicenseSerial.Size = new System.Drawing.Size(281, 20);
            this.txtLicenseSerial.TabIndex = 0;
            this.txtLicenseSerial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLicenseSerial_KeyDown);
            // 
            // btnValidate
            // 
            this.btnValidate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnValidate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnValidate.Image = global::AlviLio.Properties.Resources.OK;
            this.btnValidate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnValidate.Location = new System.Drawing.Point(63, 77);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(85, 39);
            this.btnValidate.TabIndex = 1;
            this.btnValidate.Text = "&Validate";
            this.btnValidate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = global::AlviLio.Properties.Resources._33;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(154, 77);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 39);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "     &Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEvaluate
            // 
            this.btnEvaluate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEvaluate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEvaluate.Image = global::AlviLio.Properties.Resources.Next;
            this.btnEvaluate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEvaluate.Location = new System.Drawing.Point(154, 77);
            this.btnEvaluate.Name = "btnEvaluate";
            this.btnEvaluate.Size = new System.Drawing.Size(85, 39);
            this.btnEvaluate.TabIndex = 4;
            this.btnEvaluate.Text = "        &Evaluate";
            this.btnEvaluate.UseVisualStyleBackColor = true;
            this.btnEvaluate.Visible = false;
            this.btnEvaluate.Click += new System.EventHandler(this.btnEvaluate_Click);
            // 
            // frmLicenseChecker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 134);
            this.Controls.Add(this.btnEvaluate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.txtLicenseSerial);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmLicenseChecker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Register Product";
            this.Load += new System.EventHandler(this.frmLicenseChecker_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
    #endregion
}
