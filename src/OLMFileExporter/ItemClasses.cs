using Aspose.Email.Storage.Olm;

namespace OLMFileExporter
{
    /// <summary>
    /// A folder of the opened file and its path (names joined by backslashes), as the export reads them.
    /// </summary>
    public class olmClass
    {
        public OlmFolder folder;
        public string path;
    }

    /// <summary>
    /// The folder that a tree node stands for.
    /// </summary>
    public class FolderNodeTag
    {
        public OlmFolder Folder;
        public string Path;
    }

    public class FolderInfoClass
    {
    }

    /// <summary>
    /// One grid row of each kind; Incr -11 asks for the grid's columns to be made anew.
    /// </summary>
    public class InBoxJournalClass
    {
        public int Incr;
        public string Subject, Body, From, To;
    }

    public class CalendarClass
    {
        public int Incr;
        public string SenderName, Subject, Body, StartDate, EndDate;
    }

    public class TasksClass
    {
        public int Incr;
        public string SenderName, Subject, Body, StartDate, EndDate;
    }

    public class NotesClass
    {
        public int Incr;
        public string Subject, Body, CreationDate;
    }

    public class ContactsClass
    {
        public int Incr;
        public string FullName, Company, Email, JobTitle, WebPageAddress, BusinessAddress, BusinessPhoneNo, HomePhoneNo,
            BusinessFaxNo, MobilePhoneNo, HomeAddress, HomeFax, DepartmentName,
            WorkAddress_City, WorkAddress_Address, WorkAddress_Country, WorkAddress_PostalCode, WorkAddress_StateOrProvince, WorkAddress_Street,
            HomeAddress_City, HomeAddress_Country, HomeAddress_PostalCode, HomeAddress_StateOrProvince, HomeAddress_Street;
    }
}
