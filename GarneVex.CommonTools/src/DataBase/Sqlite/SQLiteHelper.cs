/*
 * Wraps one SQLite database file. The constructor creates the file if needed and builds the
 * connection string. Register and CreateTable build tables from ColumnPro properties, and the
 * insert, update, delete and query methods run SQL text produced by BaseEntity and BaseSearch.
 * Each call opens its own connection: writes go through ExecuteNonQuery inside a ReadCommitted
 * transaction, reads go through ExecuteDataSet, and GetData maps result columns onto properties of
 * the same name. A static instance is kept for shared use, and DicType holds the registered column
 * lists that CreateTable depends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.SQLite;
using System.Data;
using System.IO;

namespace GarneVex.CommonTools.DataBase.Sqlite
{
    public class SQLiteHelper
    {
        /// <summary>
        /// The lock keeps two threads from both creating an instance; the empty path makes that
        /// instance use temp.db in the current directory.
        /// </summary>
        public static SQLiteHelper GetQLiteHelper()
        {
            lock (obj)
            {
                if (sQLiteHelper == null)
                {
                    sQLiteHelper = new SQLiteHelper("");
                }
            }
            return sQLiteHelper;
        }
        /// <summary>
        /// Per-type column property lists, filled by Register and read by GetProperties. The map
        /// belongs to the instance, so CreateTable finds columns only on the instance that
        /// registered the type.
        /// </summary>
        Dictionary<Type, List<PropertyInfo>> DicType = new Dictionary<Type, List<PropertyInfo>>();
        private static SQLiteHelper sQLiteHelper;

        /// <summary>
        /// 连接数据库
        /// </summary>
        private string ConnectionString = "";
        /// <summary>
        /// Every construction overwrites the static instance, so GetQLiteHelper afterwards returns
        /// the most recently built helper, whatever file it uses.
        /// </summary>
        public SQLiteHelper(string databaseFilePath = "")
        {

            if (string.IsNullOrWhiteSpace(databaseFilePath))
            {
                // Example: with current directory C:\app this becomes C:\app\temp.db.
                databaseFilePath = Environment.CurrentDirectory + "\\temp.db";
            }

            // The file is created before the connection string is used; with FailIfMissing = true,
            // opening a path that does not exist would fail.
            CreateDataBase(databaseFilePath);

            ConnectionString = @"Data Source = " + databaseFilePath + ";Pooling = true; FailIfMissing = true";

            sQLiteHelper = this;
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Insert<T>(T model)
        {
            // Returns false when model is not a BaseEntity or when the entity has no non-null
            // column.
            var modelO = model as BaseEntity;
            if (modelO != null)
            {
                var obj = modelO.GetInsertSql();
                if (!string.IsNullOrEmpty(obj))
                {
                    var count = this.ExecuteNonQuery(obj); return count > 0;
                }
            }

            return false;
        }
        /// <summary>
        /// 更新
        /// </summary>
        public bool Update<T>(T model)
        {
            var modelO = model as BaseEntity;
            if (modelO != null)
            {
                var objstr = modelO.GetUpdateSql();
                if (!string.IsNullOrEmpty(objstr))
                {
                    var count = this.ExecuteNonQuery(objstr);
                    return count > 0;
                }
            }

            // Returns true when no statement is built (model is not a BaseEntity, or has no key or
            // column values). It returns false only when a statement runs and changes no row.
            return true;

        }
        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete<T>(T model)
        {
            var modelO = model as BaseEntity;
            if (modelO != null)
            {
                var obj = modelO.GetDeleteSql();
                if (!string.IsNullOrEmpty(obj))
                {
                    var count = this.ExecuteNonQuery(obj);
                    return count > 0;
                }
            }
            return true;

        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool DeleteAll<T>(T model)
        {
            var modelO = model as BaseEntity;
            if (modelO != null)
            {
                var obj = modelO.GetDeleteAllSql();
                if (!string.IsNullOrEmpty(obj))
                {

                    var count = this.ExecuteNonQuery(obj);
                    // The count is the number of rows removed, so an already empty table reports
                    // false.
                    return count > 0;
                }
            }
            return true;

        }
        /// <summary>
        /// 查询单个
        /// </summary>
        public U Query<U,T>(T model)
        {

            var searchObj = model as BaseSearch;
            if (searchObj != null)
            {

                // The fragments come from the search object's attributes; the table name is the
                // simple name of U.
                var (where, order) = searchObj.GetWhereStrAndOrdeByStr();
                var tableName = typeof(U).Name;
                // "where 1=1" gives each fragment's leading " and " something to attach to, and
                // stays valid when there are no conditions.
                var sql = "select * from " + tableName + " where 1=1  " + where+" "+order;
                var modelList = GetDataBySql<U>(sql);
                // Only the first mapped row is returned; the result is default(U) when no row
                // matches or when model is not a BaseSearch.
                var firstModel = modelList.FirstOrDefault();
                return firstModel;
            }
            return default;
        }
        /// <summary>
        /// 查列表
        /// </summary>
        public List<U> QueryList<U, T>(T model)  
        {

            var searchObj = model as BaseSearch;
            if (searchObj != null)
            {

                var (where, order) = searchObj.GetWhereStrAndOrdeByStr();
                var tableName = typeof(U).Name;
                var sql = "select * from " + tableName + " where 1=1  " + where + " " + order; ;
                var modelList =  GetDataBySql<U>(sql);
                return modelList;
            }
            // When model is not a BaseSearch, this returns default, which is null for a list.
            return default;
        }
        /// <summary>
        /// 查询分页列表
        /// </summary>
        public PageResult<U> QueryPageList<U,T>(PageSearch<T> sqlitePage) where T:BaseSearch where U:BaseEntity
        {

            var searchObj = sqlitePage.SearchObj as BaseSearch;
            if (searchObj != null)
            {
                var (where, order) = searchObj.GetWhereStrAndOrdeByStr();
                var tableName = typeof(U).Name;
                PageResult<U> pageResult =new PageResult<U>();
                    //总条数
                var sql = "select count(*) from " + tableName + " where 1=1  " + where + " "+order+" ";
                // Counts matches over the same where fragment, so TotalCount covers all pages.
                var count = GetCountBySql(sql);
                // A zero count returns null rather than an empty page.
                if (count > 0)
                {
                    //分页语句
                    //select * from table limit 每页数量 offset页码-1 * 每页数量
                    var offset = (sqlitePage.PageIndex - 1) * sqlitePage.PageSize;
                    var sqlPage = string.Format("select * from {0} where 1=1 {1} {2} limit {3}  {4}",
                        tableName,
                        where,
                        order,
                        sqlitePage.PageSize,
                        offset>0? string.Format("offset {0}",offset):"");
                    var pageData = GetDataBySql<U>(sqlPage);
                    pageResult.Data = pageData;
                    pageResult.TotalCount = count;
                    return pageResult;
                }
            }
            return null;
        }
        /// <summary>
        /// 创建初的数据库设计
        /// </summary>
        /// <returns></returns>
        public void Register<T>()
        {
            Type type = typeof(T);
            // Uses the same filter as BaseEntity.GetPropertys, so the created columns match those
            // used by the Get*Sql builders.
            var lsPropertys = type.GetProperties().Where(o => o.CanRead && o.CanWrite && o.GetCustomAttribute(typeof(ColumnPro)) is ColumnPro).ToList();
            // Only the first registration of a type calls CreateTable. Later calls refresh the
            // stored property list and leave an existing table's columns unchanged.
            if (!DicType.Keys.Contains(type))
            {
                DicType.Add(type, lsPropertys);
                CreateTable<T>();
            }
            else
            {
                DicType[type] = lsPropertys;
            }
        }
        #region 基础方法
        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <param name="databaseFilePath">创建数据库文件的路径</param>
        public void CreateDataBase(string databaseFilePath)
        {
            try
            {
                // An existing file is left untouched. Missing parent directories are created
                // first, because CreateFile cannot place a file in a folder that does not exist.
                if (!File.Exists(databaseFilePath))
                {
                    string direc = System.IO.Path.GetDirectoryName(databaseFilePath);
                    if (!Directory.Exists(direc)) Directory.CreateDirectory(direc);
                    SQLiteConnection.CreateFile(databaseFilePath);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 创建表
        /// </summary>
        /// <returns></returns>
        public bool CreateTable<T>()
        {
            var tableName = typeof(T).Name;
            // sqlite_master lists schema objects by name, so a count of 0 means no object with
            // that name exists yet.
            var sql = "SELECT count(*) FROM sqlite_master WHERE  name = '" + tableName + "'";//判断表是否存在
            var isNull = GetCountBySql(sql);
            if (isNull == 0)
            {
                // Reads DicType, so the type must already be registered; for an unregistered type
                // this list is empty.
                var lsInfo = this.GetProperties<T>();
                List<string> lsStr = new List<string>();
                foreach (var info in lsInfo)
                {
                    var columPro = info.GetCustomAttribute(typeof(ColumnPro)) as ColumnPro;
                    if (columPro == null) continue;
                    // Example: a property Name with [ColumnPro("TEXT")] becomes "Name TEXT".
                    lsStr.Add(info.Name + " " + columPro.DataType);
                }
                string creatbl = "Create Table " + tableName + " (" + string.Join(",", lsStr) + ")";
                this.ExecuteNonQuery(creatbl);
            }
            // Returns true whether the table was created now or already existed.
            return true;
        }


        /// <summary>
        /// 获取已注册类型的属性列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private List<PropertyInfo> GetProperties<T>()
        {
            List<PropertyInfo> lsPrInfo = new List<PropertyInfo>();
            Type type = typeof(T);
            if (DicType.Keys.Contains(type))
            {
                lsPrInfo = DicType[type];
            }

            return lsPrInfo;
        }

        #endregion

        #region

        /// <summary>
        /// 执行返回受影响行数的命令（增删改）
        /// </summary>
        /// <param name="cmdstr"></param>
        /// <param name="cmdParms"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string cmdstr, params SQLiteParameter[] cmdParms)
        {
            int ret = 0;
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                SQLiteTransaction trans = null;
                SQLiteCommand cmd = new SQLiteCommand(cmdstr);
                // Passing true makes PrepareCommand open the connection and start a transaction.
                // The transaction is committed after a successful execute, or rolled back on an
                // exception before the exception is rethrown.
                PrepareCommand(cmd, conn, ref trans, true, cmd.CommandType, cmd.CommandText, cmdParms);
                try
                {
                    ret = cmd.ExecuteNonQuery();
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw ex;
                }
            }
            return ret;
        }
        /// <summary>
        /// 准备SQL命令
        /// </summary>
        /// <param name="cmd">数据库命令</param>
        /// <param name="conn">数据库连接</param>
        /// <param name="trans">数据库事务</param>
        /// <param name="cmdType">执行类型</param>
        /// <param name="cmdText">sql语句</param>
        /// <param name="cmdParms">参数列表</param>
        private void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, ref SQLiteTransaction trans, bool useTrans, CommandType cmdType, string cmdText, params SQLiteParameter[] cmdParms)
        {
            try
            {
                // Opens the connection if needed, binds the command text and type, and attaches a
                // ReadCommitted transaction only when useTrans is set. Exceptions in these steps
                // are caught and not rethrown.
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = cmdText;
                if (useTrans)
                {
                    trans = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                    cmd.Transaction = trans;
                }
                cmd.CommandType = cmdType;

                // An omitted params argument arrives as an empty array; only an explicit null
                // skips this block.
                if (cmdParms != null)
                {
                    foreach (var parm in cmdParms)
                        cmd.Parameters.Add(parm);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 执行查询并转换为对象列表
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <returns>对象列表</returns>
        public List<T> GetDataBySql<T>(string sql)
        {
            var dt = ExecuteDataSet(sql);
            var list = GetData<T>(dt);
            return list;
        }

        public int GetCountBySql(string sql)
        {
            int Count = 0;
            var dt = ExecuteDataSet(sql);
            // A count(*) query returns exactly one row, so Rows[0] exists for the counts built in
            // this class. Non-numeric text leaves Count at 0.
            var obj = dt.Rows[0][0];
            if (obj != null)
            {
                int.TryParse(obj.ToString(), out Count);
            }
            return Count;
        }

        public List<T> GetData<T>( DataTable dt)
        {
            List<T> list = new List<T>();
            // Result columns are matched by exact, case-sensitive name against every public
            // property of T, not only ColumnPro ones.
            List<PropertyInfo> lsProInfo = new List<PropertyInfo>(typeof(T).GetProperties());
            foreach (DataRow dr in dt.Rows)
            {
                // T needs a public parameterless constructor for CreateInstance.
                T ret = Activator.CreateInstance<T>();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    var pro = lsProInfo.Find(p => p.Name == dt.Columns[i].ColumnName);
                    if (pro != null)
                    {
                        try
                        {
                            // DBNull values are skipped, so the property keeps its initial value.
                            if (!Convert.IsDBNull(dr[i]))
                            {
                                object obj = null;
                                // A nullable property gets the value converted to its underlying
                                // type; for example, an int? property receives
                                // Convert.ChangeType(value, typeof(int)).
                                if (pro.PropertyType.ToString().Contains("System.Nullable"))
                                {
                                    obj = Convert.ChangeType(dr[i], Nullable.GetUnderlyingType(pro.PropertyType));
                                }
                                else
                                    if (dr[i].GetType() == pro.PropertyType)
                                {
                                    obj = Convert.ChangeType(dr[i], pro.PropertyType);
                                }
                                pro.SetValue(ret, obj);
                            }
                        }
                        catch (Exception ex)
                        {

                            throw ex;
                        }
                    }
                }
                list.Add(ret);
            }
            return list;
        }

        /// <summary>
        /// 执行DataTable的查询
        /// </summary>
        /// <param name="cmdstr"></param>
        /// <returns></returns>
        public DataTable ExecuteDataSet(string cmdstr)
        {
            DataSet ds = new DataSet();
            // The finally block closes this connection after the adapter fills the DataSet, or
            // after the adapter throws.
            SQLiteConnection conn = new SQLiteConnection(ConnectionString);
            SQLiteTransaction trans = null;
            SQLiteCommand cmd = new SQLiteCommand(cmdstr);
            // Passing false means reads run without a transaction.
            PrepareCommand(cmd, conn, ref trans, false, cmd.CommandType, cmd.CommandText);
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                adapter.Fill(ds);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (cmd.Connection != null)
                    if (cmd.Connection.State == ConnectionState.Open)
                    {
                        cmd.Connection.Close();
                    }
            }

            // Only the first result table is returned.
            return ds.Tables[0];
        }
        #endregion

        /// <summary>
        /// Static lock target for GetQLiteHelper, shared by all instances.
        /// </summary>
        private static object obj = new object();
    }
}
