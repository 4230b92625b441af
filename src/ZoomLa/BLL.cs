/*
 * Business classes that read and write the video module's tables and check who is signed in. Each
 * table class passes its table name and key column to B_Table. B_Table builds select, insert,
 * update and delete statements from T's public properties and runs them through SqlHelper, and
 * rows come back as models through SqlHelper.ToModel. B_Group reads ZL_Group on its own. B_User
 * and B_Admin look up the REMOTE_USER name in their tables through a bound parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Web;
using Npgsql;
using ZoomLa.Common;
using ZoomLa.Model;
using ZoomLa.SQLDAL;

namespace ZoomLa.BLL
{
    /// <summary>What the module's B_ classes share: one table with a serial key, its columns named as the model's properties.</summary>
    public abstract class B_Table<T> where T : new()
    {
        /// <summary>
        /// Protected so that subclasses can build their own statements, as Delete_Where does.
        /// </summary>
        protected readonly string TableName;
        private readonly string PK;

        protected B_Table(string tableName, string pk)
        {
            TableName = tableName;
            PK = pk;
        }

        /// <summary>The row of that key, or an empty model when there is none.</summary>
        public T GetSelect(int id)
        {
            // The key is joined in as an integer, so id 7 on B_VideoInfo gives select * from
            // ZL_VideoInfo where Vid=7; only the first row returned is used.
            DataTable dt = Select_Where(PK + "=" + id, "*", "");
            return dt.Rows.Count > 0 ? SqlHelper.ToModel<T>(dt.Rows[0]) : new T();
        }

        public DataTable Select_Where(string strWhere, string fields, string order)
        {
            // fields and order go in as given; an empty or null strWhere or order leaves out its
            // clause, so Select_Where("", "*", "") reads the whole table.
            string sql = "select " + fields + " from " + TableName;
            if (!string.IsNullOrEmpty(strWhere))
                sql += " where " + strWhere;
            if (!string.IsNullOrEmpty(order))
                sql += " order by " + order;
            return SqlHelper.ExecuteTable(sql);
        }

        public void GetInsert(T model)
        {
            List<string> fields = new List<string>();
            NpgsqlParameter[] sp = Parameters(model, fields);
            // Columns and parameters come from Parameters in the same order, so properties Jid,
            // Jname, Jnum give insert into ZL_VJobInfo (Jname,Jnum) values (@Jname,@Jnum); the key
            // column is not written.
            SqlHelper.ExecuteSql("insert into " + TableName + " (" + string.Join(",", fields) + ") values (@" + string.Join(",@", fields) + ")", sp);
        }

        public void GetUpdate(T model)
        {
            List<string> fields = new List<string>();
            NpgsqlParameter[] sp = Parameters(model, fields);
            // Every non-key column is overwritten, and null properties are written as NULL. The
            // row is picked by the value of the property named PK, which T must have, or
            // GetProperty returns null and the call throws.
            SqlHelper.ExecuteSql("update " + TableName + " set " + string.Join(",", fields.ConvertAll(f => f + "=@" + f)) + " where " + PK + "=" + typeof(T).GetProperty(PK).GetValue(model, null), sp);
        }

        public void GetDelete(int id)
        {
            SqlHelper.ExecuteSql("delete from " + TableName + " where " + PK + "=" + id);
        }

        /// <summary>
        /// Fills fields with the column names and returns one parameter per name; the key check is
        /// case-sensitive, so a property spelled differently from PK is written as an ordinary
        /// column.
        /// </summary>
        private NpgsqlParameter[] Parameters(T model, List<string> fields)
        {
            List<NpgsqlParameter> sp = new List<NpgsqlParameter>();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (p.Name == PK)
                    continue;
                fields.Add(p.Name);
                sp.Add(new NpgsqlParameter(p.Name, p.GetValue(model, null) ?? DBNull.Value));
            }
            return sp.ToArray();
        }
    }

    public class B_VJobInfo : B_Table<M_VJobInfo>
    {
        public B_VJobInfo() : base("ZL_VJobInfo", "Jid") { }

        public DataTable SelByField(string field, string value)
        {
            // Single quotes in value are doubled, so O'Neil becomes 'O''Neil'; field goes in
            // unchanged, and a null value throws in Replace.
            return Select_Where(field + "='" + value.Replace("'", "''") + "'", "*", "");
        }
    }

    public class B_VideoHouse : B_Table<M_VideoHouse>
    {
        public B_VideoHouse() : base("ZL_VideoHouse", "Rid") { }
    }

    public class B_VideoHouseApply : B_Table<M_VideoHouseApply>
    {
        public B_VideoHouseApply() : base("ZL_VideoHouseApply", "Rid") { }

        public DataTable Select_All()
        {
            return Select_Where("", "*", "");
        }

        public void Delete_Where(string strWhere)
        {
            // The where clause is added even when strWhere is empty, unlike in Select_Where, so
            // strWhere must hold a condition.
            SqlHelper.ExecuteSql("delete from " + TableName + " where " + strWhere);
        }
    }

    public class B_VideoInfo : B_Table<M_VideoInfo>
    {
        public B_VideoInfo() : base("ZL_VideoInfo", "Vid") { }

        public DataTable Select_All()
        {
            return Select_Where("", "*", "");
        }
    }

    public class B_Group
    {
        public M_Group GetByID(int groupID)
        {
            DataTable dt = SqlHelper.ExecuteTable("select * from ZL_Group where GroupID=" + groupID);
            // A missing group gives a new M_Group with zero fields rather than null.
            return dt.Rows.Count > 0 ? SqlHelper.ToModel<M_Group>(dt.Rows[0]) : new M_Group();
        }
    }

    /// <summary>The signed-in user: the name that the web server's sign-in hands on as REMOTE_USER, found in ZL_User.</summary>
    public class B_User
    {
        public M_UserInfo GetLogin()
        {
            // A missing REMOTE_USER is looked up as the empty name. A found row keeps IsNull false
            // unless ZL_User has a column of that name, since ToModel fills only matching columns.
            DataTable dt = SqlHelper.ExecuteTable("select * from ZL_User where UserName=@name", new NpgsqlParameter("name", LoginName() ?? ""));
            if (dt.Rows.Count == 0)
                return new M_UserInfo { IsNull = true };
            return SqlHelper.ToModel<M_UserInfo>(dt.Rows[0]);
        }

        public void CheckIsLogin()
        {
            // Does a full lookup on each call and passes the message to function.WriteErrMsg when
            // no user row matches.
            if (GetLogin().IsNull)
                function.WriteErrMsg("用户不存在或未登录！");
        }

        internal static string LoginName()
        {
            // Needs a current HTTP request; outside one, HttpContext.Current is null and this
            // throws.
            return HttpContext.Current.Request.ServerVariables["REMOTE_USER"];
        }
    }

    /// <summary>The signed-in administrator: the REMOTE_USER name, found in ZL_Manager.</summary>
    public class B_Admin
    {
        public void CheckIsLogin()
        {
            // Only whether a ZL_Manager row has that name counts; the row itself is not read.
            if (SqlHelper.ExecuteTable("select AdminID from ZL_Manager where AdminName=@name", new NpgsqlParameter("name", B_User.LoginName() ?? "")).Rows.Count == 0)
                function.WriteErrMsg("管理员不存在或未登录！");
        }
    }
}
