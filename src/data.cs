namespace AlviLio
{
    /// <summary>
    /// Holds one account record in plain public fields. Because this is a struct, each assignment
    /// or by-value pass copies every field, so edits made to a copy never reach the original.
    /// </summary>
    internal struct stUser
    {
        public string ID;
        public string User;
        public string Password;
        public string CreatedOn;
        public string UpdatedOn;
        public string UpdatedBy;
        public string HintQuestion;
        public string HintAnswer;
    }

    /// <summary>
    /// Every field is a string, including the timestamps, strength and expiry day count. Any
    /// numeric or date handling therefore needs a conversion wherever these values are read.
    /// </summary>
    internal struct stPwd
    {
        public string ID;
        public string Name;
        public string Descr;
        public string User;
        public string Password;
        public string CreatedOn;
        public string UpdatedOn;
        public string PasswordStrength;
        public string ExpiryDays;
        public string WindowsUser;
        public string CategoryID;
    }

    internal struct stNote
    {
        public string m_sNoteID;
        public string m_sNoteName;
        public string m_sNoteDescr;
        public string m_sNoteCategoryID;
        public string m_sNoteCreatedOn;
        public string m_sNoteUpdatedOn;
        public string m_sNoteTags;
        /// <summary>
        /// The favourite and encrypted flags are held as text rather than booleans.
        /// </summary>
        public string m_sNoteFavourite;
        public string m_sNoteEncrypted;
        public string WindowsUser;
    }

    internal struct stTask
    {
        public string m_sGUID;
        public string m_sTaskID;
        public string m_sTaskName;
        public string m_sTaskDescr;
        /// <summary>
        /// The due date, reminder, total time and progress are all text, so date comparison or
        /// arithmetic on them needs parsing first.
        /// </summary>
        public string m_sTaskDueDate;
        public string m_sTaskReminder;
        public string m_sTaskCreatedOn;
        public string m_sTaskUpdatedOn;
        public string m_sTaskStatus;
        public string m_sTaskPriority;
        public string m_sTotalTime;
        public string m_sUnitofTime;
        public string m_sTaskProgress;
        public string m_sTaskCategoryID;
        public string m_sEncrypted;
        public string m_sTicks;
        public string WindowsUser;
    }

    /// <summary>
    /// A default instance leaves all three strings null, not empty.
    /// </summary>
    internal struct stSettings
    {
        public string TabID;
        public string LogOffAlways;
        public string UpdatedOn;
    }
}
