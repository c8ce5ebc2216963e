/*
 * Runs MySQL commands on one connection for a caller that calls Open, then CreateParameters(n),
 * then AddParameters for each index below n, then one Execute method, then Dispose. Each Execute
 * method builds a fresh command through CreateCommand, which attaches the whole current parameter
 * array. It clears that command's collection before disposing the command, so the array still
 * holds the parameter objects afterwards.
 */
using System;
using System.Data;
using MySqlConnector;
/// <summary>
/// Holds one connection and the parameters of the next command. Open() keeps an open
/// connection as it is and makes a new one after Dispose(). Output values are read from
/// Parameters[i].Value after a call.
/// </summary>
public class DBManager : IDisposable
{
    string connectionString;
    MySqlConnection connection;
    MySqlParameter[] parameters;
    public DBManager(string connectionString)
    {
        this.connectionString = connectionString;
    }
    public MySqlParameter[] Parameters
    {
        get { return parameters; }
    }
    public void Open()
    {
        if (connection == null)
        {
            connection = new MySqlConnection(connectionString);
        }
        // After Close the object is kept, so a later Open reopens the same connection rather than
        // making another.
        if (connection.State != ConnectionState.Open)
        {
            connection.Open();
        }
    }
    public void Close()
    {
        if (connection != null)
        {
            connection.Close();
        }
    }
    public void Dispose()
    {
        if (connection != null)
        {
            connection.Dispose();
            connection = null;
        }
    }
    public void CreateParameters(int count)
    {
        parameters = new MySqlParameter[count];
    }
    // direction is "Input" or "Output"
    public void AddParameters(int index, string name, object value, string direction)
    {
        parameters[index] = new MySqlParameter(name, value);
        // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is not a
        // ParameterDirection member, so "output" or "Out" fail while "InputOutput" would pass.
        parameters[index].Direction = (ParameterDirection)Enum.Parse(typeof(ParameterDirection), direction);
    }
    public void AddParameters(int index, string name, object value, string direction, int size)
    {
        AddParameters(index, name, value, direction);
        // Size is set after the other overload has made the parameter; the string outputs in
        // GetSpecificationList use 150.
        parameters[index].Size = size;
    }
    public DataSet ExecuteDataSet(CommandType commandType, string commandText)
    {
        DataSet ds = new DataSet();
        using (MySqlCommand command = CreateCommand(commandType, commandText))
        {
            // Fill puts each result set in its own table, the first as Tables[0], which
            // GetSpecificationList reads.
            new MySqlDataAdapter(command).Fill(ds);
            command.Parameters.Clear();
        }
        return ds;
    }
    public int ExecuteNonQuery(CommandType commandType, string commandText)
    {
        using (MySqlCommand command = CreateCommand(commandType, commandText))
        {
            int rows = command.ExecuteNonQuery();
            command.Parameters.Clear();
            return rows;
        }
    }
    public object ExecuteScalar(CommandType commandType, string commandText)
    {
        using (MySqlCommand command = CreateCommand(commandType, commandText))
        {
            object value = command.ExecuteScalar();
            command.Parameters.Clear();
            return value;
        }
    }
    MySqlCommand CreateCommand(CommandType commandType, string commandText)
    {
        MySqlCommand command = new MySqlCommand(commandText, connection);
        command.CommandType = commandType;
        command.Parameters.AddRange(parameters);
        return command;
    }
}
