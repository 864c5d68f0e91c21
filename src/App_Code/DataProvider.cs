using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
    
    /// <summary>
    /// Summary description for DataProvider
    /// </summary>
    public static class DataProvider
    {
        /// <summary>
        /// Reads the "ConnectionString" entry on every access. If that entry is missing, the
        /// indexer returns null and this getter throws NullReferenceException.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return System.Web.Configuration.WebConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
            }
        }

        /// <summary>
        /// Opens a new connection for each call and closes it in finally, so the connection is
        /// released even when the command throws. The command keeps its reference to the closed
        /// connection.
        /// </summary>
        public static void ExecuteNoneQuery(SqlCommand command)
        {
            SqlConnection connection = new SqlConnection(ConnectionString);
            command.Connection = connection;
            connection.Open();
            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                connection.Close();
            }
        }

        public static int ExecuteScalar(SqlCommand command)
        {
            int result = 0;
            SqlConnection connection = new SqlConnection(ConnectionString);
            command.Connection = connection;
            connection.Open();
            try
            {
                // A null result, such as a query that returns no row, makes ToString throw. A
                // non-integer value, or one outside int range, makes int.Parse throw. For example,
                // COUNT(*) returning 3 gives "3" and then 3.
                result = int.Parse(command.ExecuteScalar().ToString());
            }
            finally
            {
                connection.Close();
            }

            return result;

        }

        /// <summary>
        /// No Open call is needed here, because Fill opens a closed connection and closes it again
        /// when done. The returned reader runs over the in-memory DataSet, so it stays usable after
        /// the connection is gone.
        /// </summary>
        public static DataTableReader ExecuteReader(SqlCommand command)
        {
            SqlConnection connection = new SqlConnection(ConnectionString);
            command.Connection = connection;

            //Khởi tạo dataTable
            DataSet dtTemp = new DataSet();

            //Khởi tạo data adapter
            SqlDataAdapter adapter = new SqlDataAdapter(command);

            //Lấy dữ liệu từ hệ quần trị cơ sở dữ liệu bán vào trong dataTable
            adapter.Fill(dtTemp);

            //Tao reader từ dataTable
            return dtTemp.CreateDataReader();
        }

        /// <summary>
        /// Thực hiện câu lệnh SQL Server và trả ra kết quả là một DataSet
        /// </summary>
        /// <param name="command">đối tượng command chứa các thuộc tính thực hiện sql</param>
        public static DataSet ExecuteDataSet(SqlCommand command)
        {
            //Thêm kết nối cho đối tượng command
            SqlConnection connection = new SqlConnection(ConnectionString);
            command.Connection = connection;

            //Khởi tạo dataTable
            DataSet ds = new DataSet();

            //Khởi tạo data adapter
            SqlDataAdapter adapter = new SqlDataAdapter(command);

            //Lấy dữ liệu từ hệ quần trị cơ sở dữ liệu bán vào trong dataTable
            adapter.Fill(ds);

            return ds;
        }

        /// <summary>
        /// Thực thi câu lệnh SQL Server, trả ra dataset. Hỗ trợ phân trang
        /// </summary>
        /// <param name="command">đối tượng command chứa các thuộc tính thực hiện sql</param>
        /// <param name="totalRecord">out. trả về số dòng</param>
        /// <returns>trả về là một data set</returns>
        public static DataSet ExecuteDataSet(SqlCommand command,
            out int totalRecord)
        {
            //Thêm kết nối cho đối tượng command
            SqlConnection connection = new SqlConnection(ConnectionString);
            command.Connection = connection;

            //Thêm một tham số cho stored procedure
            SqlParameter prTotalRecord = new SqlParameter(
                "@TotalRecord", SqlDbType.Int);
            // The procedure must declare @TotalRecord as OUTPUT. Calling this twice with the same
            // command would add a second parameter with the same name.
            prTotalRecord.Direction = ParameterDirection.Output;
            // The output value is only filled once Fill has read every result set, so it must be
            // read after Fill. If the procedure leaves it unset, Value is DBNull, ToString gives
            // an empty string and int.Parse throws FormatException.
            command.Parameters.Add(prTotalRecord);

            //Khởi tạo dataTable
            DataSet ds = new DataSet();

            //Khởi tạo data adapter
            SqlDataAdapter adapter = new SqlDataAdapter(command);

            //Lấy dữ liệu từ hệ quần trị cơ sở dữ liệu bán vào trong dataTable
            adapter.Fill(ds);

            //Trả ra giá trị là TotalRecord
            totalRecord = int.Parse(prTotalRecord.Value.ToString());
            return ds;
        }
    }
