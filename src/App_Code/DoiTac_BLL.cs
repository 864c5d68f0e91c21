/*
 * Maps DoiTac objects to and from stored procedures. Each method builds a new StoredProcedure
 * SqlCommand, fills its parameters from the object or ID, and passes it to DataProvider, which
 * attaches a new connection from the configured connection string. Writes use ExecuteNoneQuery.
 * Single-row reads use ExecuteReader, whose rows are already buffered in a DataSet, and the list
 * read returns the DataSet itself. No state is kept between calls.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlTypes;
using System.Data.SqlClient;

    public static class DoiTac_BLL
    {
        public static long ThemMoi(DoiTac _DoiTac)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DoiTac_Insert";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@Ten", _DoiTac.Ten);
            command.Parameters.AddWithValue("@Anh", _DoiTac.Anh);
            command.Parameters.AddWithValue("@Website", _DoiTac.Website);
            command.Parameters.AddWithValue("@SoThuTu", _DoiTac.SoThuTu);

            // The new key comes back through this BigInt output parameter. Its value can only be
            // read after ExecuteNoneQuery has run the procedure, so the parse must stay after that
            // call. If the procedure leaves @ID unset, the value does not parse and long.Parse
            // throws.
            SqlParameter prID = new SqlParameter("@ID", SqlDbType.BigInt);
            prID.Direction = ParameterDirection.Output;
            command.Parameters.Add(prID);
            DataProvider.ExecuteNoneQuery(command);

            return long.Parse(prID.Value.ToString());
        }

        public static void Sua(DoiTac _DoiTac)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DoiTac_Update";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _DoiTac.ID);
            command.Parameters.AddWithValue("@Ten", _DoiTac.Ten);
            command.Parameters.AddWithValue("@Anh", _DoiTac.Anh);
            command.Parameters.AddWithValue("@Website", _DoiTac.Website);
            command.Parameters.AddWithValue("@SoThuTu", _DoiTac.SoThuTu);

            DataProvider.ExecuteNoneQuery(command);
        }

        public static DoiTac LayRaTheoID(long _ID)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DoiTac_Select";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _ID);
            DataTableReader dataReader = DataProvider.ExecuteReader(command);
            DoiTac _DoiTac = new DoiTac();
            // Only the first row is read. With no row, the object is returned as its constructor
            // left it, so ID is not set to _ID. A NULL in any of these columns makes the typed
            // getter throw.
            if (dataReader.Read())
            {
                _DoiTac.ID = _ID;
                _DoiTac.Ten = dataReader.GetString(dataReader.GetOrdinal("Ten"));
                _DoiTac.Anh = dataReader.GetString(dataReader.GetOrdinal("Anh"));
                _DoiTac.SoThuTu = dataReader.GetInt64(dataReader.GetOrdinal("SoThuTu"));
                _DoiTac.Website = dataReader.GetString(dataReader.GetOrdinal("Website"));
            }

            return _DoiTac;
        }

        public static void Xoa(long _ID)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DoiTac_Delete";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _ID);

            DataProvider.ExecuteNoneQuery(command);
        }

        public static DataSet LayRaTatCa()
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DoiTacs_SelectAll";
            command.CommandType = CommandType.StoredProcedure;
            return DataProvider.ExecuteDataSet(command);
        }
    }
