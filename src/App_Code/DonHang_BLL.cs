/*
 * Stores and loads DonHang orders through stored procedures, with every database call going
 * through DataProvider. Insert and update send the same nine field parameters; update adds @ID,
 * and insert receives the new ID as an output parameter. Loading one order takes two round trips:
 * the order row, then the product through SanPham_BLL, which fills TenSP and AnhSP because they
 * are not read from the order row. The list method is paged and returns the total row count
 * through DataProvider's @TotalRecord output parameter.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlTypes;
using System.Data.SqlClient;


    public static class DonHang_BLL
    {
        public static long ThemMoi(DonHang _DonHang)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DonHang_Insert";
            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.AddWithValue("@SanPham_ID", _DonHang.SanPham_ID);
            command.Parameters.AddWithValue("@SoLuong", _DonHang.SoLuong);
            command.Parameters.AddWithValue("@GiaBan", _DonHang.GiaBan);
            command.Parameters.AddWithValue("@ThanhToan", _DonHang.ThanhToan);
            command.Parameters.AddWithValue("@TenKhach", _DonHang.TenKhach);
            command.Parameters.AddWithValue("@Email", _DonHang.Email);
            command.Parameters.AddWithValue("@DienThoai", _DonHang.DienThoai);
            command.Parameters.AddWithValue("@DiaChi", _DonHang.DiaChi);
            command.Parameters.AddWithValue("@DiDong", _DonHang.DiDong);

            // This BigInt output parameter is filled by DonHang_Insert. It is read after
            // ExecuteNoneQuery returns, and a missing value makes long.Parse throw.
            SqlParameter prID = new SqlParameter("@ID", SqlDbType.BigInt);
            prID.Direction = ParameterDirection.Output;
            command.Parameters.Add(prID);
            DataProvider.ExecuteNoneQuery(command);

            return long.Parse(prID.Value.ToString());
        }

        public static void Sua(DonHang _DonHang)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DonHang_Update";
            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.AddWithValue("@ID", _DonHang.ID);
            command.Parameters.AddWithValue("@SanPham_ID", _DonHang.SanPham_ID);
            command.Parameters.AddWithValue("@SoLuong", _DonHang.SoLuong);
            command.Parameters.AddWithValue("@GiaBan", _DonHang.GiaBan);
            command.Parameters.AddWithValue("@ThanhToan", _DonHang.ThanhToan);
            command.Parameters.AddWithValue("@TenKhach", _DonHang.TenKhach);
            command.Parameters.AddWithValue("@Email", _DonHang.Email);
            command.Parameters.AddWithValue("@DienThoai", _DonHang.DienThoai);
            command.Parameters.AddWithValue("@DiaChi", _DonHang.DiaChi);
            command.Parameters.AddWithValue("@DiDong", _DonHang.DiDong);

            DataProvider.ExecuteNoneQuery(command);
        }
        
        public static DonHang LayRaTheoID(long _ID)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DonHang_Select";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _ID);

            DataTableReader dataReader = DataProvider.ExecuteReader(command);
            DonHang _donHang = new DonHang();
            // Only the first row is used. With no row, the order keeps the DonHang defaults: ID 0,
            // SanPham_ID 0, empty strings and zero amounts. NgayThem is not read in this method. A
            // NULL in any column that is read makes its typed getter throw.
            if (dataReader.Read())
            {
                _donHang.ID = _ID;
                _donHang.SanPham_ID = dataReader.GetInt64(dataReader
                    .GetOrdinal("SanPham_ID"));
                // SoLuong is read as a 32-bit integer, while the ID columns use GetInt64, matching
                // the int and long property types.
                _donHang.SoLuong = dataReader.GetInt32(dataReader.GetOrdinal("SoLuong"));
                _donHang.GiaBan = dataReader.GetDecimal(dataReader
                    .GetOrdinal("GiaBan"));
                _donHang.ThanhToan = dataReader.GetDecimal(dataReader
                    .GetOrdinal("ThanhToan"));
                _donHang.TenKhach = dataReader.GetString(dataReader
                    .GetOrdinal("TenKhach"));
                _donHang.Email = dataReader.GetString(dataReader.GetOrdinal("Email"));
                _donHang.DienThoai = dataReader.GetString(dataReader
                    .GetOrdinal("DienThoai"));
                _donHang.DiaChi = dataReader.GetString(dataReader.GetOrdinal("DiaChi"));
                _donHang.DiDong = dataReader.GetString(dataReader.GetOrdinal("DiDong"));
            }

            //Tìm tên, ảnh sản phẩm
            SanPham _sanPham = SanPham_BLL.LayRaTheoID(_donHang.SanPham_ID);
            // The product lookup runs even when no order row was found, and in that case it is
            // asked for SanPham_ID 0. The product's Ten and AnhDaiDien are copied into the order
            // for display only; ThemMoi and Sua never send TenSP or AnhSP back.
            _donHang.TenSP = _sanPham.Ten;
            _donHang.AnhSP = _sanPham.AnhDaiDien;

            return _donHang;
        }

        public static void Xoa(long _ID)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DonHang_Delete";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@ID", _ID);

            DataProvider.ExecuteNoneQuery(command);
        }

        public static DataSet LayRaTatCa(int pageIndex, int pageSize,
            out int totalRecord)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "DonHangs_SelectAll";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@PageIndex", pageIndex);
            command.Parameters.AddWithValue("@PageSize", pageSize);
            return DataProvider.ExecuteDataSet(command, out totalRecord);
        }
    }
