/*
 * Data access for TinTuc items, all built on DataProvider. Writes return nothing or the new ID,
 * single-item reads fill a TinTuc from the first row of a buffered reader, and list reads return a
 * DataSet. Three single-item methods share the same column-to-property mapping over different
 * procedures, so a column change must be applied to all three. Lists come unpaged, paged by
 * @LTT_ID with a total count, or as fixed-size selections; one of them uses inline SQL text
 * instead of a stored procedure.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlTypes;
using System.Data.SqlClient;

    public static class TinTuc_BLL
    {
        public static long ThemMoi(TinTuc _tinTuc)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTuc_Insert";
            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.AddWithValue("@LoaiTin_ID", _tinTuc.LoaiTin_ID);
            command.Parameters.AddWithValue("@TieuDe", _tinTuc.TieuDe);
            command.Parameters.AddWithValue("@GioiThieu", _tinTuc.GioiThieu);
            command.Parameters.AddWithValue("@Anh", _tinTuc.Anh);
            command.Parameters.AddWithValue("@ChiTiet", _tinTuc.ChiTiet);
            // Only LoaiTin_ID, TieuDe, GioiThieu, Anh and ChiTiet are sent. NgayThem, NgaySua and
            // SoLuotXem are read back by the readers below but never supplied by this class. The
            // @ID output is parsed after ExecuteNoneQuery and throws if the procedure leaves it
            // unset.
            SqlParameter prID = new SqlParameter("@ID", SqlDbType.BigInt);
            prID.Direction = ParameterDirection.Output;
            command.Parameters.Add(prID);
            DataProvider.ExecuteNoneQuery(command);

            return long.Parse(prID.Value.ToString());
        }

        public static void Sua(TinTuc _tinTuc)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTuc_Update";
            command.CommandType = CommandType.StoredProcedure;
            // @ID picks the row to update; the other five parameters mirror ThemMoi.
            command.Parameters.AddWithValue("@ID", _tinTuc.ID);
            command.Parameters.AddWithValue("@LoaiTin_ID", _tinTuc.LoaiTin_ID);
            command.Parameters.AddWithValue("@TieuDe", _tinTuc.TieuDe);
            command.Parameters.AddWithValue("@GioiThieu", _tinTuc.GioiThieu);
            command.Parameters.AddWithValue("@Anh", _tinTuc.Anh);
            command.Parameters.AddWithValue("@ChiTiet", _tinTuc.ChiTiet);

            DataProvider.ExecuteNoneQuery(command);
        }

        public static TinTuc LayRaTheoID(long _tinTucID)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTuc_Select";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _tinTucID);

            DataTableReader dataReader = DataProvider.ExecuteReader(command);
            TinTuc _tinTuc = new TinTuc();
            // ID comes from the row, so a missing row returns the TinTuc as its constructor left
            // it. NgayThem and NgaySua are read with GetDateTime and SoLuotXem with GetInt64. A
            // NULL in any of them, or in a string column, makes the getter throw.
            if (dataReader.Read())
            {
                _tinTuc.ID = dataReader.GetInt64(dataReader.GetOrdinal("ID"));
                _tinTuc.LoaiTin_ID = dataReader.GetInt64(dataReader.GetOrdinal("LoaiTin_ID"));
                _tinTuc.TieuDe = dataReader.GetString(dataReader.GetOrdinal("TieuDe"));
                _tinTuc.GioiThieu = dataReader.GetString(dataReader.GetOrdinal("GioiThieu"));
                _tinTuc.Anh = dataReader.GetString(dataReader.GetOrdinal("Anh"));
                _tinTuc.ChiTiet = dataReader.GetString(dataReader.GetOrdinal("ChiTiet"));
                _tinTuc.NgayThem = dataReader.GetDateTime(dataReader.GetOrdinal("NgayThem"));
                _tinTuc.NgaySua = dataReader.GetDateTime(dataReader.GetOrdinal("NgaySua"));
                _tinTuc.SoLuotXem = dataReader.GetInt64(dataReader.GetOrdinal("SoLuotXem"));
            }

            return _tinTuc;
        }

        public static void Xoa(long _tinTucID)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTuc_Delete";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _tinTucID);

            DataProvider.ExecuteNoneQuery(command);
        }        

        /// <summary>
        /// Unpaged: the whole TinTucs_SelectAll result is loaded into one DataSet.
        /// </summary>
        public static DataSet LayRaTatCa()
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTucs_SelectAll";
            command.CommandType = CommandType.StoredProcedure;
            return DataProvider.ExecuteDataSet(command);
        }
        

        public static DataSet LayRaTheoLoaiTinTuc(long _loaiTinTucID, int pageIndex, int pageSize, out int totalRecord)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTucs_SelectPaged";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@LTT_ID", _loaiTinTucID);
            command.Parameters.AddWithValue("@PageIndex", pageIndex);
            command.Parameters.AddWithValue("@PageSize", pageSize);
            return DataProvider.ExecuteDataSet(command, out totalRecord);
        }

        /// <summary>
        /// Hàm này trả ra 6 tin mới nhất
        /// </summary>
        public static DataSet LayRaTop6()
        {
            // Like LayRa6TinMoi, this returns six items, but it leaves the selection and ordering
            // to TinTucs_SelectTop6, while LayRa6TinMoi states its ordering in SQL.
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTucs_SelectTop6";
            command.CommandType = CommandType.StoredProcedure;
            return DataProvider.ExecuteDataSet(command);
        }

        /// <summary>
        /// Takes no parameters and maps the first row the procedure returns. With no rows, the
        /// default TinTuc comes back.
        /// </summary>
        public static TinTuc LayRaMoiNhat()
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTucs_SelectTop1";
            command.CommandType = CommandType.StoredProcedure;

            DataTableReader dataReader = DataProvider.ExecuteReader(command);
            TinTuc _tinTuc = new TinTuc();
            if (dataReader.Read())
            {
                _tinTuc.ID = dataReader.GetInt64(dataReader.GetOrdinal("ID"));
                _tinTuc.LoaiTin_ID = dataReader.GetInt64(dataReader.GetOrdinal("LoaiTin_ID"));
                _tinTuc.TieuDe = dataReader.GetString(dataReader.GetOrdinal("TieuDe"));
                _tinTuc.GioiThieu = dataReader.GetString(dataReader.GetOrdinal("GioiThieu"));
                _tinTuc.Anh = dataReader.GetString(dataReader.GetOrdinal("Anh"));
                _tinTuc.ChiTiet = dataReader.GetString(dataReader.GetOrdinal("ChiTiet"));
                _tinTuc.NgayThem = dataReader.GetDateTime(dataReader.GetOrdinal("NgayThem"));
                _tinTuc.NgaySua = dataReader.GetDateTime(dataReader.GetOrdinal("NgaySua"));
                _tinTuc.SoLuotXem = dataReader.GetInt64(dataReader.GetOrdinal("SoLuotXem"));
            }

            return _tinTuc;
        }

        public static DataSet LayRa5TinKhac(long _tintucID)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTucs_SelectOther5";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _tintucID);
            return DataProvider.ExecuteDataSet(command);
        }
        
        public static DataSet LayRa6TinMoi()
        {
            SqlCommand command = new SqlCommand();
            // Uses inline SQL text instead of a procedure. SELECT * returns every TinTuc column,
            // ordered by NgaySua descending. Rows that tie on NgaySua at the sixth place are
            // chosen however the server decides.
            command.CommandText = "SELECT TOP 6 * FROM TinTuc ORDER BY NgaySua DESC";
            command.CommandType = CommandType.Text;
            return DataProvider.ExecuteDataSet(command);
        }

        /// <summary>
        /// Same mapping as LayRaTheoID over a different procedure, TinTuc_LayRaBoiClient. Only the
        /// procedure name differs, so any change to the column mapping must be made here as well.
        /// </summary>
        public static TinTuc LayRaTheoIDBoiClient(long _tinTucID)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "TinTuc_LayRaBoiClient";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _tinTucID);

            DataTableReader dataReader = DataProvider.ExecuteReader(command);
            TinTuc _tinTuc = new TinTuc();
            if (dataReader.Read())
            {
                _tinTuc.ID = dataReader.GetInt64(dataReader.GetOrdinal("ID"));
                _tinTuc.LoaiTin_ID = dataReader.GetInt64(dataReader.GetOrdinal("LoaiTin_ID"));
                _tinTuc.TieuDe = dataReader.GetString(dataReader.GetOrdinal("TieuDe"));
                _tinTuc.GioiThieu = dataReader.GetString(dataReader.GetOrdinal("GioiThieu"));
                _tinTuc.Anh = dataReader.GetString(dataReader.GetOrdinal("Anh"));
                _tinTuc.ChiTiet = dataReader.GetString(dataReader.GetOrdinal("ChiTiet"));
                _tinTuc.NgayThem = dataReader.GetDateTime(dataReader.GetOrdinal("NgayThem"));
                _tinTuc.NgaySua = dataReader.GetDateTime(dataReader.GetOrdinal("NgaySua"));
                _tinTuc.SoLuotXem = dataReader.GetInt64(dataReader.GetOrdinal("SoLuotXem"));
            }

            return _tinTuc;
        }
    }
