/*
 * Reads and writes category records kept as Category elements under a root element in an XML file.
 * The constructor picks the file and the root name from the category type. Every lookup, update or
 * delete loads the whole file into one shared XmlDocument and runs an XPath query on it; each
 * query is built with ToXPathLiteral. Update and delete then save the document back to the same
 * path. Matched elements become stCategory values through PopulateCategoryObject. Errors go to the
 * error handler and come back as empty results or false, not as exceptions.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Windows.Forms;

namespace AlviLio
{
	//class clsCategories	to manage categories.
	internal class clsCategories
	{
		private frmErrorHandler		m_oErrorHdlr			=	null;
		private clsCommonFunctions	m_oCommFns				=	null;
		public	string				m_sDataDir				=	"";
		public	string				m_sXml					=	"";
		public	string				m_sXmlPath				=	"";
		private	int					m_nType					=	0;
		private	string				m_sRootNode				=	"";
		public string				m_sattribCategoryID		=	"ID";
		public string				m_sattribCategoryName	=	"Name";
		public string				m_sattribCategoryDesc	=	"Desc";
		public string				m_sattribCategoryUpdatedOn	=	"Updated";
		/// <summary>
		/// Each method reloads this document from disk before using it, so nothing carries over
		/// between calls except what was saved.
		/// </summary>
		private System.Xml.XmlDocument	m_xmldocCategories	=	new XmlDocument();

		//constructor
		public clsCategories( string sDataDir, int nType )
		{
			try
			{
				m_nType			=	nType;
				m_oCommFns		=	new clsCommonFunctions();

				// A type matching none of the three branches leaves m_sXml and m_sRootNode empty,
				// so m_sXmlPath ends in a bare backslash.
				if(	m_nType	==	(int)enCategoryType.TASKS )
				{
					m_sXml = m_oCommFns.TASKXML;
					m_sRootNode = "Tasks";
				}
				else if(	m_nType	==	(int)enCategoryType.NOTES )
				{
					m_sXml = m_oCommFns.NOTESXML;
					m_sRootNode = "Notes";
				}
				else if(	m_nType	==	(int)enCategoryType.PASSWORDS )
				{
					m_sXml = m_oCommFns.PWDXML;
					m_sRootNode = "Passwords";
				}
				m_sDataDir		=	sDataDir;
				m_sXmlPath		=	m_sDataDir + "\\"	+	m_sXml;

				// The handler is created last, so if an earlier step throws, it is still null and
				// the catch below shows nothing.
				m_oErrorHdlr	=	new frmErrorHandler( sDataDir );
			}
			catch( Exception ex )
			{
				if( m_oErrorHdlr != null )
				{
					m_oErrorHdlr.ShowException( "1013: Creating a category object failed.", ex );
				}
			}
		}

		//build a quoted XPath string literal for a value
		private static string ToXPathLiteral( string sValue )
		{
			// XPath 1.0 string literals have no escape character, so the quote style is picked
			// from the content. For example, O'Brien becomes "O'Brien" in double quotes.
			if( sValue == null )
			{
				return "''";
			}
			if( sValue.IndexOf( '\'' ) < 0 )
			{
				return "'" + sValue + "'";
			}
			if( sValue.IndexOf( '"' ) < 0 )
			{
				return "\"" + sValue + "\"";
			}
			// Reached only when both quote kinds appear. Each apostrophe is split out as a
			// double-quoted piece, so a'b"c becomes concat('a',"'",'b"c').
			return "concat('" + sValue.Replace( "'", "',\"'\",'" ) + "')";
		}

		//get CategoryID
		public string GetCategoryID( string sName )
		{
			try
			{
				string sPath =	"/"	+	m_sRootNode	+	"/Category[@Name="	+	ToXPathLiteral( sName )	+	"]";

				m_xmldocCategories.Load( m_sXmlPath );
				XPathNavigator	navPath			=	m_xmldocCategories.CreateNavigator();
				XPathNodeIterator	nodeIter	=	navPath.Select( sPath );
				XmlNode				node		=	null;
				string sID						=	"";

				// Only the first matching element is read; if no element matches, sID stays "".
				while( nodeIter.MoveNext() )
				{
					node	=	(XmlNode)nodeIter.Current.UnderlyingObject;
					// A matching element without an ID attribute throws here, and the catch
					// reports error 701.
					sID		=	node.Attributes[ m_sattribCategoryID].Value;
					break;
				}

				return sID;
			}
			catch( Exception ex )
			{
				m_oErrorHdlr.ShowException( "701: Retrieving category details failed.", ex );
				return "";
			}
		}

		//get category details
		public stCategory GetCategoryInfo( string sID )
		{
			try
			{
				stCategory	stObj			=	new stCategory();

				string sPath =	"/"	+	m_sRootNode	+	"/Category[@ID="	+	ToXPathLiteral( sID )	+	"]";

				m_xmldocCategories.Load( m_sXmlPath );
				XPathNavigator		navPath					=	m_xmldocCategories.CreateNavigator();
				XPathNodeIterator	nodeIter				=	navPath.Select( sPath );

				// If no element has this ID, the freshly constructed stCategory is returned
				// unchanged.
				while( nodeIter.MoveNext() )
				{
					stObj	=	PopulateCategoryObject( nodeIter );
					break;
				}

				return stObj;
			}
			catch( Exception ex )
			{
				m_oErrorHdlr.ShowException( "702: Retrieving category details failed.", ex );
			}

			return new stCategory();
		}


		//populate a category object with the details of the current node
		private stCategory PopulateCategoryObject( XPathNodeIterator nodeIter )
		{
			try
			{
				stCategory	stObj	=	new stCategory();

				XmlNode node	=	(XmlNode)nodeIter.Current.UnderlyingObject;

				// Any of the four attributes being absent makes its indexer return null and
				// throws. The caller then gets an empty stCategory, and GetCategoriesList still
				// adds that empty entry to its list.
				stObj.m_sCategoryID			=	node.Attributes[ m_sattribCategoryID].Value;
				stObj.m_sCategoryName		=	node.Attributes[ m_sattribCategoryName ].Value;
				stObj.m_sCategoryDescr		=	node.Attributes[ m_sattribCategoryDesc ].Value;
				stObj.m_sUpdatedOn			=	node.Attributes[ m_sattribCategoryUpdatedOn ].Value;

				return stObj;
			}
			catch( Exception ex )
			{
				m_oErrorHdlr.ShowException( "703: Retrieving category details failed. Data in the file may be corrupted.", ex );
			}

			return new stCategory();
		}//PopulateCategoryObject

		//update category
		public bool UpdateCategory( stCategory oCategory )
		{
			try
			{
				m_xmldocCategories.Load( m_sXmlPath );
				
				//get the category details
				// GetCategoryInfo reloads the same document from disk, so it runs before any edit
				// to it here; an edit made first would be discarded.
				stCategory oCategoryNew		=	GetCategoryInfo( oCategory.m_sCategoryID );
				
				string sPath = "";

				//if the category ID didn't change
				if( oCategory.m_sCategoryID == oCategoryNew.m_sCategoryID )
				{
					sPath =	"/"	+	m_sRootNode	+	"/Category[@ID="	+	ToXPathLiteral( oCategory.m_sCategoryID )	+	"]";

					// Attributes are assigned through the existing nodes, so each of the four must
					// already exist on the element or this throws and false is returned.
					XmlNode oNode			=	m_xmldocCategories.SelectSingleNode( sPath );
					oNode.Attributes[m_sattribCategoryID].Value		=	oCategory.m_sCategoryID;
					oNode.Attributes[m_sattribCategoryName].Value	=	oCategory.m_sCategoryName;
					oNode.Attributes[m_sattribCategoryDesc].Value	=	oCategory.m_sCategoryDescr;
					oNode.Attributes[m_sattribCategoryUpdatedOn].Value	=	oCategory.m_sUpdatedOn;
				}
				//if the category ID changed
				else
				{
					m_xmldocCategories.SelectNodes(m_sRootNode);

					XmlElement elemNewCat			=	m_xmldocCategories.CreateElement( "Category" );
					// The new element is appended as the last child of the document's root
					// element.
					m_xmldocCategories.DocumentElement.AppendChild(elemNewCat);

					elemNewCat.SetAttribute(m_sattribCategoryID, oCategory.m_sCategoryID);
					elemNewCat.SetAttribute(m_sattribCategoryName, oCategory.m_sCategoryName);
					elemNewCat.SetAttribute(m_sattribCategoryDesc, oCategory.m_sCategoryDescr);
					elemNewCat.SetAttribute(m_sattribCategoryUpdatedOn, oCategory.m_sUpdatedOn);
				}

				// The whole document is rewritten to the file, so the save covers both the
				// in-place edit and the appended element.
				m_xmldocCategories.Save(m_sXmlPath);
				return true;
			}
			catch( Exception ex )
			{
				m_oErrorHdlr.ShowException( "704: Saving category details failed.", ex );
				return false;
			}
		}


		//get categories list
		public ArrayList GetCategoriesList()
		{
			try
			{
				ArrayList arCat				=	new ArrayList();
				// The leading // matches the root element at any depth, unlike the single / used
				// by the lookups.
				string sPath				=	"//" + m_sRootNode + "/Category";

				// A missing data file is treated as having no categories, not as an error.
				if( !m_oCommFns.DoesFileExist( m_sXmlPath ) )
				{
					return arCat;
				}

				stCategory oCategory		=	new stCategory();
				m_xmldocCategories.Load( m_sXmlPath );
				XPathNavigator			navPath		=	m_xmldocCategories.CreateNavigator();
				XPathNodeIterator		nodeIter	=	navPath.Select( sPath );
				
				while( nodeIter.MoveNext() )
				{
					oCategory						=	PopulateCategoryObject( nodeIter );					
					arCat.Add( oCategory );
				}

				return arCat;
			}
			catch( Exception ex )
			{
				m_oErrorHdlr.ShowException( "705: Retrieving categories list failed. Data may be corrupted.", ex );
			}
			return new ArrayList();
		}

		//delete the category
		public bool DeleteCategory( string sID )
		{
			try
			{
				m_xmldocCategories.Load( m_sXmlPath );
				string sCategoryPath	=	"/"	+	m_sRootNode	+	"/Category[@ID="	+	ToXPathLiteral( sID )	+	"]";
				XmlNode oCategoryNode	=	m_xmldocCategories.SelectSingleNode( sCategoryPath );
				// An unknown ID leaves oCategoryNode null, so this throws, the error is shown and
				// false is returned.
				XmlNode oRootNode		=	oCategoryNode.ParentNode;

				oRootNode.RemoveChild( oCategoryNode );
				// The removal exists only in memory until this save writes it back to the file.
				m_xmldocCategories.Save( m_sXmlPath );
				return true;
			}
			catch( Exception e )
			{
				m_oErrorHdlr.ShowException( "411: Deleting note failed.", e );
				return false;
			}
		}

	}//class clsCategories
}//namespace AlviLio
