using System;
using System.Data;
using System.Runtime.InteropServices;

namespace BizDraw.Data
{
    /// <summary>
    /// The data source of a document: a connection string and the query to run on it. Each kind
    /// of server gives its own connection and adapter.
    /// </summary>
    [ComVisible(true)]
    [Serializable]
    public abstract class DataSource
    {
        private string _connectionString;
        private string _query;

        public abstract IDbDataAdapter GetAdatpter();

        public abstract IDbConnection GetConnection();

        public abstract string DisplayName { get; }

        /// <summary>
        /// A source is valid once both its connection string and its query are set.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(_connectionString) && !string.IsNullOrEmpty(_query);
        }

        public override string ToString()
        {
            return _connectionString;
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        public string Query
        {
            get { return _query; }
            set { _query = value; }
        }
    }
}
