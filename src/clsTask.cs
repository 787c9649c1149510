using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace AlviLio
{
    /// <summary>
    /// Stores tasks as Task elements under a Tasks root in one XML file in the data directory.
    /// Every operation reloads the file from disk before it reads or writes.
    /// </summary>
    class clsTask
    {
        //Data nodes
        public string m_sNodeTask = "Task";
        public string m_sAttribGUID = "GUID";
        public string m_sAttribTaskID = "ID";
        public string m_sAttribTotalTime = "TotalTime";
        public string m_sAttribTimeUnit = "Unit";
        public string m_sAttribTaskName = "Name";
        public string m_sNodeTaskDescr = "Description";
        public string m_sAttribTaskDueDate = "DueDate";
        public string m_sAttribTaskReminder = "Reminder";
        public string m_sAttribTaskCreatedOn = "CreatedOn";
        public string m_sAttribTaskUpdatedOn = "UpdatedOn";
        public string m_sAttribTaskStatus = "Status";
        public string m_sAttribTaskPriority = "Priority";
        public string m_sAttribTaskProgress = "Progress";
        public string m_sAttribTaskCategoryID = "CategoryID";
        public string m_sAttribTaskEncrypted = "Encrypted";
        public string m_sAttribTaskTicks = "Ticks";
        public string m_sAttribWinLogin = "WinLogin";       
                
        public string m_sDataDir = "";
        public string m_sXml = "";
        public string m_sXmlPath = "";

        public int m_nLowPriority;
        public int m_nMediumPriority;

        private frmErrorHandler m_oErrorHdlr;
        private clsCommonFunctions m_oCommFns;
        private clsCategories m_oCategories;

        //Xml document declaration
        private XmlDocument m_xmldocTasks = new XmlDocument { XmlResolver = null };


        /// <summary>Constructor for initializing the instance</summary>
        public clsTask(string sDataDir)
        {
            try
            {
                m_sDataDir = sDataDir;     
                // Priority thresholds kept for callers; the methods in this class never read them.
                m_nLowPriority = 4;
                m_nMediumPriority = 7;
                m_oErrorHdlr = new frmErrorHandler(sDataDir);
                m_oCommFns = new clsCommonFunctions();
                m_oCategories = new clsCategories(sDataDir, (int)enCategoryType.TASKS);
                m_sXml = m_oCommFns.TASKXML;
                // For example, data directory C:\Data with a TASKXML name of Tasks.xml gives
                // C:\Data\Tasks.xml.
                m_sXmlPath = m_sDataDir + "\\" + m_sXml;
            }
            catch (Exception eInit)
            {
                if (m_oErrorHdlr != null)
                    m_oErrorHdlr.ShowException("1068: Creating a task object failed." 
                        + Properties.Resources.strLowMemoryError, eInit);
            }
        }


        /// <summary>Creates a new Task data file and adds a task record.</summary>
        private bool CreateNewXml(stTask oTask)
        {
            //Declare a text writer to create a new XML data file
            System.Xml.XmlTextWriter tw = null;
            try
            {               
                
                //Create an instance of the text writer class
                tw = new XmlTextWriter(m_sXmlPath, null);

                //Specify writer instructions
                tw.Formatting = Formatting.Indented;
                tw.Indentation = 6;
                tw.Namespaces = false;
                
                //Write root elements
                tw.WriteStartDocument(); 
                tw.WriteStartElement("Tasks");                
                // The first file starts LastID at 1001, matching the ID given to its first task
                // and the value GetNextTaskID returns when no file exists.
                tw.WriteAttributeString("LastID","1001");             
 
                //Add the id hash
                stUser oUser = new clsUsers(m_sDataDir).GetUserInfo();
                string sHashID = "";
                // With no user record the hash attribute is still written, but empty, so that
                // UpdateIDHash and CheckIDHashMatch always find it.
                if(oUser.ID != null)
                {
                    // The hash is the trimmed user name joined to the decrypted password, with the
                    // result encrypted again.
                    sHashID = oUser.User.Trim() + m_oCommFns.Decrypt(oUser.Password);
                    sHashID = m_oCommFns.Encrypt(sHashID);
                }
                tw.WriteAttributeString(m_oCommFns.IDHASH, sHashID);

                //Write the first task the calling form wants added
                tw.WriteStartElement(m_sNodeTask);
                tw.WriteAttributeString(m_sAttribGUID, oTask.m_sGUID);
                // The first task always gets ID 1001; any ID already set on the task is ignored.
                tw.WriteAttributeString(m_sAttribTaskID, "1001");                                
                tw.WriteAttributeString(m_sAttribTaskName, oTask.m_sTaskName);
                tw.WriteAttributeString(m_sAttribTaskCategoryID, oTask.m_sTaskCategoryID);
                tw.WriteAttributeString(m_sAttribTaskPriority, oTask.m_sTaskPriority);
                tw.WriteAttributeString(m_sAttribTaskStatus, oTask.m_sTaskStatus);
                tw.WriteAttributeString(m_sAttribTaskDueDate, oTask.m_sTaskDueDate);
                tw.WriteAttributeString(m_sAttribTaskReminder, oTask.m_sTaskReminder);  
                tw.WriteAttributeString(m_sAttribTotalTime, oTask.m_sTotalTime);   
                tw.WriteAttributeString(m_sAttribTimeUnit, oTask.m_sUnitofTime);
                tw.WriteAttributeString(m_sAttribTaskProgress, oTask.m_sTaskProgress);
                tw.WriteAttributeString(m_sAttribTaskEncrypted, oTask.m_sEncrypted);
                tw.WriteAttributeString(m_sAttribTaskTicks, oTask.m_sTicks);
                tw.WriteAttributeString(m_sAttribWinLogin, oTask.WindowsUser);  
                tw.WriteAttributeString(m_sAttribTaskCreatedOn, oTask.m_sTaskCreatedOn);                                
                tw.WriteAttributeString(m_sAttribTaskUpdatedOn, oTask.m_sTaskUpdatedOn);
                tw.WriteStartElement(m_sNodeTaskDescr);
                tw.WriteString(oTask.m_sTaskDescr);           
                tw.WriteEndElement();
                tw.WriteEndElement();               
             
                //Add end root elements
                tw.WriteEndElement();
                tw.WriteEndDocument();
                
                //Close the writer
                tw.Flush();
                tw.Close();

                return true;
             }
             catch(Exception eCreateXml)
             {
                 if (tw != null)
                     tw.Close();
                 m_oErrorHdlr.ShowException("1069: Creating task file failed.", eCreateXml);
             }
            return false;
        }


        /// <summary>Generates the next task ID</summary>
        public string GetNextTaskID()
        {
            try
            {           
                //Check if the Tasks data file exists
                if(!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return "1001";

                //Get the Last ID
                string sNextID = "";
                XmlDocument xmlTasks = new XmlDocument();
                xmlTasks.XmlResolver = null;
                xmlTasks.Load(m_sXmlPath);

                //Select the attribute of the element to update
                XmlNode xmlAttrib;
                // Loads into a separate document so that m_xmldocTasks is left untouched while
                // AddTask is building a node in it.
                xmlAttrib = xmlTasks.SelectSingleNode("/Tasks[@LastID]");
                string sLastID = xmlAttrib.Attributes["LastID"].InnerText;

                //Increment the ID by 1
                int nLastID = int.Parse(sLastID) + 1;
                sNextID = nLastID.ToString();

                return sNextID;
            }
            catch(Exception eCreateId)
            {
                m_oErrorHdlr.ShowException("1070: Generating unique Task ID failed.", eCreateId);
                return "";
            }
        }


        /// <summary>Updates the id has with a new hash</summary>
        public bool UpdateIDHash(string sHash)
        {
            try
            {               
                //Check if the Tasks data file exists
                if(!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return false;

                //Load the Tasks data file
                m_xmldocTasks.Load(m_sXmlPath);
                
                //Get the root node, set the hash and save the file
                XmlNodeList nodeLst = m_xmldocTasks.SelectNodes("Tasks");
                // Throws if the root has no hash attribute, in which case false is returned.
                nodeLst[0].Attributes[m_oCommFns.IDHASH].Value = sHash;
                m_xmldocTasks.Save(m_sXmlPath);
                return true;            
            }
            catch(Exception eUpdateTask)
            {
                m_oErrorHdlr.ShowException("1318: Updating user information failed.", eUpdateTask);
                return false;
            }
        }


        /// <summary>Validated the login details against the hash</summary>
        public int CheckIDHashMatch(string sHash)
        {
            try
            {               
                //Check if the Tasks data file exists
                if(!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return 1;

                //Load the Tasks data file
                m_xmldocTasks.Load(m_sXmlPath);
                
                //Get the root node and compare its hash
                XmlNodeList nodeLst = m_xmldocTasks.SelectNodes("Tasks");
                if(nodeLst[0].Attributes[m_oCommFns.IDHASH].Value == sHash)
                    return 1;
                else
                    return 0;
            }
            catch(Exception eUpdateTask)
            {
                m_oErrorHdlr.ShowException("1320: Validating login details failed.", eUpdateTask);
                return -1;
            }
        }


        /// <summary>Appends the task to the data file</summary>
        private bool AddTask(stTask oTask)
        {
            try
            {
                //Load the xml document
                m_xmldocTasks.Load(m_sXmlPath); 
             
                //Get the node to write the task to
                XmlNodeList nodeLst = m_xmldocTasks.SelectNodes("Tasks");
                              
                //Add the task at the root of the tree
                XmlElement xmlTask = m_xmldocTasks.CreateElement(m_sNodeTask);
                // The new element is attached before the ID is worked out, so if an exception
                // occurs the in-memory change is never saved; the next Load throws it away.
                m_xmldocTasks.DocumentElement.AppendChild(xmlTask);

                //Get a unique id for the task, if the task id is blank             
                if(oTask.m_sTaskID == "")
                    oTask.m_sTaskID = GetNextTaskID();               
                // LastID is set to this task's ID, even a caller-supplied one, so a supplied ID
                // lower than the current one moves the counter back.
                nodeLst[0].Attributes["LastID"].Value = oTask.m_sTaskID.ToString();

                //Add the properties for the task node
                xmlTask.SetAttribute(m_sAttribGUID, oTask.m_sGUID);
                xmlTask.SetAttribute(m_sAttribTaskID, oTask.m_sTaskID);
                xmlTask.SetAttribute(m_sAttribTaskName, oTask.m_sTaskName);
                xmlTask.SetAttribute(m_sAttribTaskCategoryID, oTask.m_sTaskCategoryID);
                xmlTask.SetAttribute(m_sAttribTaskPriority, oTask.m_sTaskPriority);
                xmlTask.SetAttribute(m_sAttribTaskStatus, oTask.m_sTaskStatus);
                xmlTask.SetAttribute(m_sAttribTaskDueDate, oTask.m_sTaskDueDate);
                xmlTask.SetAttribute(m_sAttribTaskReminder, oTask.m_sTaskReminder);
                xmlTask.SetAttribute(m_sAttribTotalTime, oTask.m_sTotalTime);               
                xmlTask.SetAttribute(m_sAttribTimeUnit, oTask.m_sUnitofTime);
                xmlTask.SetAttribute(m_sAttribTaskProgress, oTask.m_sTaskProgress);
                xmlTask.SetAttribute(m_sAttribTaskEncrypted, oTask.m_sEncrypted);
                xmlTask.SetAttribute(m_sAttribTaskTicks, oTask.m_sTicks);
                xmlTask.SetAttribute(m_sAttribWinLogin, oTask.WindowsUser);                                                       
                xmlTask.SetAttribute(m_sAttribTaskCreatedOn, oTask.m_sTaskCreatedOn);
                xmlTask.SetAttribute(m_sAttribTaskUpdatedOn, oTask.m_sTaskUpdatedOn);
                XmlNode xmlDescription = m_xmldocTasks.CreateNode(XmlNodeType.Element, m_sNodeTaskDescr, null);
                xmlTask.AppendChild(xmlDescription);
                xmlDescription.InnerText = oTask.m_sTaskDescr;
            
                //Save the doc
                m_xmldocTasks.Save(m_sXmlPath);
                
                return true;
            }
            catch(Exception eAddTask)
            {
                m_oErrorHdlr.ShowException("1071 - Adding new task failed.", eAddTask);
            }
            return false;
        }


        /// <summary>Retrieves the Tasks list</summary>
        public ArrayList GetTasksList()
        {
            try
            {
                ArrayList oList = new ArrayList();

                //Check if the Tasks data file exists
                if(!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return oList;

                //Create the Xpath to the tasks list                
                string strXPath = "//Tasks/Task";
               
                //Search the tasks list                
                oList = SearchByParameters(strXPath);
                return oList;
            }
            catch(Exception eGetTaskList)
            {
                m_oErrorHdlr.ShowException("1073: Retrieving task list failed.", eGetTaskList);
                return (new ArrayList());
            }           
        }


        /// <summary>Retrieves the specified task's information</summary>
        public stTask GetTaskByID(string sTaskID)
        {
            try
            {
                //Variable declaration
                stTask oTask;
                oTask = new stTask();

                //Check if the Tasks data file exists
                if(!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return oTask;

                //Variable declaration
                string strXpath = "";

                //Load the Tasks data document
                m_xmldocTasks.Load(m_sXmlPath);

                //Create the XPathNavigator object for navigating the XML
                XPathNavigator xmlNav;
                xmlNav = m_xmldocTasks.CreateNavigator();

                //Specify the Xpath to get the task
                strXpath = "/Tasks/Task[@GUID='" + sTaskID + "']";
               
                //Select the matching task node
                XPathNodeIterator nodeIter;
                nodeIter = xmlNav.Select(strXpath);               
                while(nodeIter.MoveNext())
                {
                    oTask = PopulateTaskObject(nodeIter);
                }
                return oTask;
            }
            catch(Exception eGetTask)
            {
                m_oErrorHdlr.ShowException("1072: Could not retrieve selected task. ", eGetTask);
                return (new stTask());
            }
        }


        /// <summary>Populates a task object with the retrieved task</summary>
        private stTask PopulateTaskObject(XPathNodeIterator nodeIter)
        {
            try
            {
                stTask oTask;
                oTask = new stTask();
                XmlNode xmlNodeObject = null;

                //Get the task description
                oTask.m_sTaskDescr = nodeIter.Current.Value;

                //Populate the task information
                xmlNodeObject = (XmlNode)nodeIter.Current.UnderlyingObject;
                // Each attribute must be present. A missing one throws, and an empty task is
                // returned in its place.
                oTask.m_sTaskCreatedOn = xmlNodeObject.Attributes[m_sAttribTaskCreatedOn].Value;
                oTask.m_sTaskDueDate = xmlNodeObject.Attributes[m_sAttribTaskDueDate].Value;
                oTask.m_sTaskReminder = xmlNodeObject.Attributes[m_sAttribTaskReminder].Value;
                oTask.m_sTaskID = xmlNodeObject.Attributes[m_sAttribTaskID].Value;
                oTask.m_sGUID = xmlNodeObject.Attributes[m_sAttribGUID].Value;
                oTask.m_sTaskName = xmlNodeObject.Attributes[m_sAttribTaskName].Value;
                oTask.m_sTaskPriority = xmlNodeObject.Attributes[m_sAttribTaskPriority].Value;
                oTask.m_sTaskStatus = xmlNodeObject.Attributes[m_sAttribTaskStatus].Value;
                oTask.m_sTaskUpdatedOn = xmlNodeObject.Attributes[m_sAttribTaskUpdatedOn].Value;
                oTask.m_sTotalTime = xmlNodeObject.Attributes[m_sAttribTotalTime].Value;
                oTask.m_sUnitofTime = xmlNodeObject.Attributes[m_sAttribTimeUnit].Value;
                oTask.m_sTaskProgress = xmlNodeObject.Attributes[m_sAttribTaskProgress].Value;
                oTask.m_sEncrypted = xmlNodeObject.Attributes[m_sAttribTaskEncrypted].Value;
                oTask.m_sTaskCategoryID = xmlNodeObject.Attributes[m_sAttribTaskCategoryID].Value;
                oTask.m_sTicks = xmlNodeObject.Attributes[m_sAttribTaskTicks].Value;
                oTask.WindowsUser = xmlNodeObject.Attributes[m_sAttribWinLogin].Value;
                
                return oTask;
            }
            catch(Exception eGetTask)
            {
                m_oErrorHdlr.ShowException("1074: Populating task details failed. ", eGetTask);
                return (new stTask());
            }
        }


        /// <summary>Saves the task to the Tasks data file</summary>
        public bool SaveTask(stTask oTask)
        {
            try
            {
                //Variable declaration
                bool bStatus = false;

                //Check if the task file exists, else create a new one
                if(m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    //Add the task if it has a creation date, else update it
                    if(oTask.m_sTaskCreatedOn != "")
                        bStatus = AddTask(oTask);
                    else
                        bStatus = UpdateTask(oTask); 
                }
                else
                    bStatus = CreateNewXml(oTask);
                return bStatus;
            }
            catch(Exception eSave)
            {
                m_oErrorHdlr.ShowException("1075: Saving task details failed.", eSave);
                return false;
            }   
        }


        /// <summary>Updates a node in the Tasks data file</summary>
        private bool UpdateTask(stTask oTask)
        {
            try
            {
                //Load the Data File doc
                m_xmldocTasks.Load(m_sXmlPath);

                //Select the task to update
                string strXpath = "/Tasks/Task[@GUID= '" + oTask.m_sGUID + "']";
                XmlNode xmlTask;
                // Returns null when no task has this GUID, and the first attribute write then
                // throws, so false is returned.
                xmlTask = m_xmldocTasks.SelectSingleNode(strXpath);               
           
                //Update the attributes of the node      
                xmlTask.Attributes[m_sAttribTaskDueDate].Value = oTask.m_sTaskDueDate;                
                xmlTask.Attributes[m_sAttribTaskReminder].Value = oTask.m_sTaskReminder;
                xmlTask.Attributes[m_sAttribTaskID].Value = oTask.m_sTaskID;
                xmlTask.Attributes[m_sAttribTaskName].Value = oTask.m_sTaskName;
                xmlTask.Attributes[m_sAttribTaskCategoryID].Value = oTask.m_sTaskCategoryID;                
                xmlTask.Attributes[m_sAttribTaskPriority].Value = oTask.m_sTaskPriority;
                xmlTask.Attributes[m_sAttribTaskStatus].Value = oTask.m_sTaskStatus;
                xmlTask.Attributes[m_sAttribTaskUpdatedOn].Value = oTask.m_sTaskUpdatedOn;               
                xmlTask.Attributes[m_sAttribTotalTime].Value = oTask.m_sTotalTime;
                xmlTask.Attributes[m_sAttribTimeUnit].Value = oTask.m_sUnitofTime;
                xmlTask.Attributes[m_sAttribTaskProgress].Value = oTask.m_sTaskProgress;
                xmlTask.Attributes[m_sAttribTaskEncrypted].Value = oTask.m_sEncrypted;
                xmlTask.Attributes[m_sAttribTaskTicks].Value = oTask.m_sTicks;
                xmlTask.Attributes[m_sAttribWinLogin].Value = oTask.WindowsUser;
                // Assumes Description is the first child node, which holds for files written by
                // this class.
                xmlTask.ChildNodes[0].InnerText = oTask.m_sTaskDescr;               

                //Save the changes
                m_xmldocTasks.Save(m_sXmlPath);

                return true;
            }
            catch (Exception eUpdateNode)
            {
                m_oErrorHdlr.ShowException("1076: Saving task details failed.", eUpdateNode);
                return false;
            }
        }


        /// <summary>Removes a task from the xml file</summary>
        public bool DeleteTask(string sTaskID)
        {
            try
            {
                m_xmldocTasks.Load(m_sXmlPath);

                //Select the task to remove
                string strXpath = "/Tasks/Task[@GUID= '" + sTaskID + "']";               
                XmlNode xmlTask;
                // A GUID that does not exist gives null here, which throws below and returns
                // false. Unlike the other methods, there is no file-existence check, so a missing
                // file also ends up in the catch.
                xmlTask = m_xmldocTasks.SelectSingleNode(strXpath);              
              
                //Remove the task
                XmlNode xmlParent = xmlTask.ParentNode;
                xmlParent.RemoveChild(xmlTask);             
               
                //Save the changes
                m_xmldocTasks.Save(m_sXmlPath);

                return true;
            }
            catch (Exception eDeleteTask)
            {
                m_oErrorHdlr.ShowException("1077: Deleting task failed.", eDeleteTask);
                return false;
            }
        }


        /// <summary>Returns the tasks matching the search condition</summary>
        public ArrayList SearchByParameters(string strSearchCondition)
        {
            try
            {
                //Variable declaration 
                ArrayList oArrTaskList = new ArrayList();

                //Check if the Tasks data file exists
                if(!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return oArrTaskList;

                //Variable declaration
                XPathNavigator xmlNav;
                stTask oTask;

                //Load the Task data document
                m_xmldocTasks.Load(m_sXmlPath);

                //Create the XPathNavigator object for navigating the XML
                xmlNav = m_xmldocTasks.CreateNavigator(); 

                //Select the matching task nodes
                XPathNodeIterator nodeIter = xmlNav.Select(strSearchCondition);

                //Iterate through the nodes returned and add them to the tasks list
                while(nodeIter.MoveNext())
                {
                    //Populate the task object
                    oTask = PopulateTaskObject(nodeIter);

                    //Add the task to the tasks list
                    oArrTaskList.Add(oTask);
                }

                return oArrTaskList;
            }         
            catch(Exception eSearchByParam)
            {
                m_oErrorHdlr.ShowException("1078: Search by parameters failed.", eSearchByParam);
                return (new ArrayList());
            }
        }


        /// <summary>Return the number of child nodes of the specified node</summary>
        public int GetCount(string xpath)
        {
            try
            {
                int nCount = 0;  

                //Check if the Tasks data file exists
                if(!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return -1;

                //Load the xml doc
                m_xmldocTasks.Load(m_sXmlPath);

                //Select the node
                XmlNode xmlTotal = m_xmldocTasks.SelectSingleNode(xpath);
                nCount = xmlTotal.ChildNodes.Count;
                
                return nCount;
            }
            catch(Exception eGetCount)
            {
                m_oErrorHdlr.ShowException("1338: Querying data file failed. ", eGetCount);
                return 0;
            }
        }
    }
}
