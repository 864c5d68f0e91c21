/*
 * Reads and writes DongXe rows through stored procedures, and each call opens its own connection
 * inside DataProvider. Writes send only Ten, HangXe_ID and SoThuTu, plus ID on update. SoLuotXem
 * and SoSanPham are read back by LayRaTheoID but never written here. Listing comes in two forms:
 * the whole table, or a page filtered by HangXe_ID with a total count.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlTypes;
using System.Data.SqlClient;

    public static class DongXe_BLL
    {
        public static DongXe LayRaTheoID(long _dongXeID)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DongXe_Select";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _dongXeID);

            DataTableReader dataReader = DataProvider.ExecuteReader(command);
            DongXe _DongXe = new DongXe();
            // ID is taken from the row rather than the argument, so when no row comes back the
            // object keeps whatever values the DongXe constructor gives it. Each numeric column is
            // read with GetInt64 and must not be NULL.
            if (dataReader.Read())
            {
                _DongXe.ID = dataReader.GetInt64(dataReader.GetOrdinal("ID"));
                _DongXe.Ten = dataReader.GetString(dataReader.GetOrdinal("Ten"));
                _DongXe.HangXe_ID = dataReader.GetInt64(dataReader
                    .GetOrdinal("HangXe_ID"));
                _DongXe.SoLuotXem = dataReader.GetInt64(dataReader
                    .GetOrdinal("SoLuotXem"));
                _DongXe.SoSanPham = dataReader.GetInt64(dataReader
                    .GetOrdinal("SoSanPham"));
                _DongXe.SoThuTu = dataReader.GetInt64(dataReader
                    .GetOrdinal("SoThuTu"));
            }

            return _DongXe;
        }

        public static long ThemMoi(DongXe _DongXe)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DongXe_Insert";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@Ten", _DongXe.Ten);
            command.Parameters.AddWithValue("@HangXe_ID", _DongXe.HangXe_ID);
            command.Parameters.AddWithValue("@SoThuTu", _DongXe.SoThuTu);
            // This output parameter carries the new key. long.Parse runs after ExecuteNoneQuery so
            // that the procedure's value is already in place.
            SqlParameter prID = new SqlParameter("@ID", SqlDbType.BigInt);
            prID.Direction = ParameterDirection.Output;
            command.Parameters.Add(prID);
            DataProvider.ExecuteNoneQuery(command);

            return long.Parse(prID.Value.ToString());
        }

        public static void Sua(DongXe _DongXe)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DongXe_Update";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _DongXe.ID);
            command.Parameters.AddWithValue("@Ten", _DongXe.Ten);
            command.Parameters.AddWithValue("@HangXe_ID", _DongXe.HangXe_ID);
            command.Parameters.AddWithValue("@SoThuTu", _DongXe.SoThuTu);

            DataProvider.ExecuteNoneQuery(command);
        }

        public static void Xoa(long _id)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DongXe_Delete";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _id);

            DataProvider.ExecuteNoneQuery(command);
        }       

        /// <summary>
        /// Unpaged list with no parameters: the whole DongXes_SelectAll result is loaded into
        /// memory.
        /// </summary>
        public static DataSet LayRaTatCa()
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DongXes_SelectAll";
            command.CommandType = CommandType.StoredProcedure;
            return DataProvider.ExecuteDataSet(command);
        }
        

        public static DataSet LayRaTatCa_PhanTrang(long _HangXe_ID, int pageIndex, int pageSize, out int totalRecord)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DongXes_SelectPaged";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@HangXe_ID", _HangXe_ID);
            command.Parameters.AddWithValue("@PageIndex", pageIndex);
            command.Parameters.AddWithValue("@PageSize", pageSize);
            return DataProvider.ExecuteDataSet(command, out totalRecord);
        }
    }
