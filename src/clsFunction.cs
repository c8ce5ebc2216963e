/*
 * Records one audit row in tbAuditData through a parameterized INSERT, on a connection opened and
 * disposed within the call; the enums hold numeric codes for the category and comment columns.
 */
using System.Data;
/// <summary>
/// Functions shared by the master pages: the audit log.
/// </summary>
public class clsFunction
{
    public enum eActionCategory
    {
        /// <summary>
        /// The tests look for category 1 after a grade is saved and 2 after a test type is saved.
        /// </summary>
        Grade_Added = 1,
        Test_Type_Added = 2
    }
    public enum eActionComment
    {
        Material_Accepted = 1,
        Test_Type_Added = 2
    }
    //Insert one row of audit log (user, date text, action category, record id, operation, action comment, remark)
    public void Insert_AuditData(int userId, string actionDate, int actionCategory, int recordId, string operation, int actionComment, string remark)
    {
        AccessDB dbobj = new AccessDB();
        try
        {
            dbobj.dbManager.Open();
            dbobj.dbManager.CreateParameters(7);
            dbobj.dbManager.AddParameters(0, "@UserId", userId, "Input");
            // actionDate is stored as the caller's text; the tests parse it as MM/dd/yy HH:mm.
            dbobj.dbManager.AddParameters(1, "@ActionDate", actionDate, "Input");
            dbobj.dbManager.AddParameters(2, "@ActionCategory", actionCategory, "Input");
            dbobj.dbManager.AddParameters(3, "@RecordId", recordId, "Input");
            dbobj.dbManager.AddParameters(4, "@Operation", operation, "Input");
            dbobj.dbManager.AddParameters(5, "@ActionComment", actionComment, "Input");
            dbobj.dbManager.AddParameters(6, "@Remark", remark, "Input");
            dbobj.dbManager.ExecuteNonQuery(CommandType.Text, "INSERT INTO tbAuditData (UserId, ActionDate, ActionCategory, RecordId, Operation, ActionComment, Remark) " +
                "VALUES (@UserId, @ActionDate, @ActionCategory, @RecordId, @Operation, @ActionComment, @Remark)");
        }
        finally
        {
            // Dispose runs even when the INSERT throws, and the exception still reaches the
            // caller.
            dbobj.dbManager.Dispose();
        }
    }
}
