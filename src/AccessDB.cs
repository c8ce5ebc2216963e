using System.Configuration;
/// <summary>
/// Gives a page its data manager, on the connection string "ConnectionString" of Web.config.
/// </summary>
public class AccessDB
{
    public DBManager dbManager = new DBManager(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
}
