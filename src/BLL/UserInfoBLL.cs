/*
 * Reads and writes rows of a UserInfo table through ADO.NET, taking the provider and connection
 * string from configuration. Each public method passes SQL with positional @pN placeholders and
 * its values to Query or Execute. Those get a ready, open command from CreateCommand, run it, and
 * dispose the command's connection afterwards, so every call works on its own connection and no
 * state is kept between calls.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using Model.Entities;

namespace BLL
{
    public class UserInfoBLL
    {
        public IList<UserInfo> GetUsers()
        {
            return Query("SELECT * FROM UserInfo");
        }
        public UserInfo GetUserInfoById(int id)
        {
            IList<UserInfo> users = Query("SELECT * FROM UserInfo WHERE UserInfoID = @p0", id);
            // No matching row gives null. Otherwise the first row read is returned.
            return users.Count > 0 ? users[0] : null;
        }
        public bool Insert(UserInfo userInfo)
        {
            // UserInfoID is left out so the database assigns it, and the new id is not written
            // back to userInfo.
            return Execute("INSERT INTO UserInfo (UserName, Email) VALUES (@p0, @p1)", userInfo.UserName, userInfo.Email);
        }
        public bool Update(UserInfo userInfo)
        {
            return Execute("UPDATE UserInfo SET UserName = @p0, Email = @p1 WHERE UserInfoID = @p2", userInfo.UserName, userInfo.Email, userInfo.UserInfoID);
        }
        public bool Delete(UserInfo userInfo)
        {
            // The && stops on null, so no connection is opened and false is returned.
            return userInfo != null && Execute("DELETE FROM UserInfo WHERE UserInfoID = @p0", userInfo.UserInfoID);
        }
        private IList<UserInfo> Query(string sql, params object[] values)
        {
            IList<UserInfo> users = new List<UserInfo>();
            // The usings dispose in reverse order: the reader, then the connection CreateCommand
            // opened, then the command.
            using (DbCommand cmd = CreateCommand(sql, values))
            using (cmd.Connection)
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Columns are read by position, matching the column order of the table
                    // CreateCommand creates: id, name, email.
                    users.Add(new UserInfo { UserInfoID = reader.GetInt32(0), UserName = reader.GetString(1), Email = reader.GetString(2) });
                }
            }
            return users;
        }
        private bool Execute(string sql, params object[] values)
        {
            using (DbCommand cmd = CreateCommand(sql, values))
            using (cmd.Connection)
            {
                // The result is true when at least one row changed, so updating or deleting an id
                // that no longer exists returns false.
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        // creates the table if missing and binds values to @p0, @p1, ...
        private DbCommand CreateCommand(string sql, object[] values)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["UserInfo"];
            DbConnection conn = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            conn.ConnectionString = setting.ConnectionString;
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            // This runs before every caller's SQL, so the first call against an empty database
            // still finds the table. It runs with no parameters because they are added only
            // afterwards.
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS UserInfo (UserInfoID INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT, Email TEXT)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = cmd.CreateParameter();
                // Parameter names follow argument order. Update passes name, email, id, which bind
                // to @p0, @p1, @p2.
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }
    }
}
