/*
 * SQL Server flavour of DataSource. It hands back a new SqlClient adapter and a new SqlConnection
 * with no connection string on each call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

namespace BizDraw.Data
{
    [ComVisible(true)]
    [Serializable]
    public class SqlDataSource : BizDraw.Data.DataSource
    {
        public override IDbDataAdapter GetAdatpter()
        {
            return new SqlDataAdapter();
        }

        public override IDbConnection GetConnection()
        {
            return new SqlConnection();
        }

        public override string DisplayName =>
            "Microsoft SQL Server";
    }
}
