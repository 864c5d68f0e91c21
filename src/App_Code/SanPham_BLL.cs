/*
 * Runs product data access through DataProvider, using stored procedures plus a few inline SQL
 * batches, with a new SqlCommand per call. Single-item reads copy one reader row into a SanPham.
 * List and search reads return DataSets, and the paged variants report a total through an out
 * parameter. Inserts and statistics come back through BigInt output parameters. The ThemVao
 * methods write rows to SanPhamPhanLoaiDacBiet and the KiemTra methods count them, paired on the
 * constants 1 and 2. XoaLogic reuses Sua, so a soft delete writes every field again.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;

public static class SanPham_BLL
{
    /// <summary>
    /// Sends the descriptive, stock and price fields, but not SoLuotXem, CoXoa or the dates.
    /// CommandType is set after the parameters, which works because it is only read when the
    /// command runs.
    /// </summary>
    public static long ThemMoi(SanPham _sanPham)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPham_Insert";
        cmd.Parameters.AddWithValue("@LSP_ID", _sanPham.LSP_ID);
        cmd.Parameters.AddWithValue("@Ten", _sanPham.Ten);
        cmd.Parameters.AddWithValue("@GioiThieu", _sanPham.GioiThieu);
        cmd.Parameters.AddWithValue("@AnhDaiDien", _sanPham.AnhDaiDien);
        cmd.Parameters.AddWithValue("@NhaSanXuat", _sanPham.NhaSanXuat);
        cmd.Parameters.AddWithValue("@TinhTrang", _sanPham.TinhTrang);
        cmd.Parameters.AddWithValue("@SoLuong", _sanPham.SoLuong);
        cmd.Parameters.AddWithValue("@GiaBan", _sanPham.GiaBan);
        cmd.Parameters.AddWithValue("@DonViTienTeID", _sanPham.DonViTienTeID);
        cmd.Parameters.AddWithValue("@ThongTinChiTiet", _sanPham.ThongTinChiTiet);
        SqlParameter paramReturn = new SqlParameter("@ID", SqlDbType.BigInt);
        paramReturn.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(paramReturn);
        cmd.CommandType = CommandType.StoredProcedure;
        DataProvider.ExecuteNoneQuery(cmd);
        // A null or non-numeric @ID on return makes long.Parse throw instead of yielding a key.
        return long.Parse(paramReturn.Value.ToString());
    }

    /// <summary>
    /// Every stored field except the two dates is bound, so a partly filled SanPham sends its unset
    /// values as well. An instance loaded through LayRaTheoID carries all of them.
    /// </summary>
    public static void Sua(SanPham _sanPham)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPham_Update";
        cmd.Parameters.AddWithValue("@ID", _sanPham.ID);
        cmd.Parameters.AddWithValue("@LSP_ID", _sanPham.LSP_ID);
        cmd.Parameters.AddWithValue("@Ten", _sanPham.Ten);
        cmd.Parameters.AddWithValue("@GioiThieu", _sanPham.GioiThieu);
        cmd.Parameters.AddWithValue("@AnhDaiDien", _sanPham.AnhDaiDien);
        cmd.Parameters.AddWithValue("@NhaSanXuat", _sanPham.NhaSanXuat);
        cmd.Parameters.AddWithValue("@TinhTrang", _sanPham.TinhTrang);
        cmd.Parameters.AddWithValue("@SoLuong", _sanPham.SoLuong);
        cmd.Parameters.AddWithValue("@GiaBan", _sanPham.GiaBan);
        cmd.Parameters.AddWithValue("@DonViTienTeID", _sanPham.DonViTienTeID);
        cmd.Parameters.AddWithValue("@SoLuotXem", _sanPham.SoLuotXem);
        cmd.Parameters.AddWithValue("@ThongTinChiTiet", _sanPham.ThongTinChiTiet);
        cmd.Parameters.AddWithValue("@CoXoa", _sanPham.CoXoa);
        cmd.CommandType = CommandType.StoredProcedure;
        DataProvider.ExecuteNoneQuery(cmd);
    }

    public static SanPham LayRaTheoID(long _id)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPham_Select";
        cmd.Parameters.AddWithValue("@ID", _id);
        cmd.CommandType = CommandType.StoredProcedure;
        DataTableReader reader = DataProvider.ExecuteReader(cmd);
        SanPham sanPham = new SanPham();
        // On no match, the caller gets the newly constructed SanPham, not null. Each typed getter
        // needs the exact stored type: GiaBan as decimal, DonViTienTeID as int and SoLuong as
        // bigint. A DBNull column makes its getter throw.
        if (reader.Read())
        {
            sanPham.ID = reader.GetInt64(reader.GetOrdinal("ID"));
            sanPham.LSP_ID = reader.GetInt64(reader.GetOrdinal("LSP_ID"));
            sanPham.Ten = reader.GetString(reader.GetOrdinal("Ten"));
            sanPham.GioiThieu = reader.GetString(reader.GetOrdinal("GioiThieu"));
            sanPham.AnhDaiDien = reader.GetString(reader.GetOrdinal("AnhDaiDien"));
            sanPham.NhaSanXuat = reader.GetString(reader.GetOrdinal("NhaSanXuat"));
            sanPham.TinhTrang = reader.GetString(reader.GetOrdinal("TinhTrang"));
            sanPham.SoLuong = reader.GetInt64(reader.GetOrdinal("SoLuong"));
            sanPham.GiaBan = reader.GetDecimal(reader.GetOrdinal("GiaBan"));
            sanPham.DonViTienTeID = reader.GetInt32(reader.GetOrdinal("DonViTienTeID"));
            sanPham.SoLuotXem = reader.GetInt64(reader.GetOrdinal("SoLuotXem"));
            sanPham.ThongTinChiTiet = reader.GetString(reader.GetOrdinal("ThongTinChiTiet"));
            sanPham.NgayThemMoi = reader.GetDateTime(reader.GetOrdinal("NgayThemMoi"));
            sanPham.NgayCapNhapCuoi = reader.GetDateTime(reader.GetOrdinal("NgayCapNhapCuoi"));
            sanPham.CoXoa = reader.GetBoolean(reader.GetOrdinal("CoXoa"));
        }
        return sanPham;
    }

    /// <summary>
    /// Uses the same row-to-object mapping as LayRaTheoID, but the row comes from
    /// SanPham_LayRaBoiClient. A column that is added or renamed has to be changed in both
    /// mappings.
    /// </summary>
    public static SanPham LayRaTheoIDBoiClient(long _id)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPham_LayRaBoiClient";
        cmd.Parameters.AddWithValue("@ID", _id);
        cmd.CommandType = CommandType.StoredProcedure;
        DataTableReader reader = DataProvider.ExecuteReader(cmd);
        SanPham sanPham = new SanPham();
        if (reader.Read())
        {           
            sanPham.ID = reader.GetInt64(reader.GetOrdinal("ID"));
            sanPham.LSP_ID = reader.GetInt64(reader.GetOrdinal("LSP_ID"));
            sanPham.Ten = reader.GetString(reader.GetOrdinal("Ten"));
            sanPham.GioiThieu = reader.GetString(reader.GetOrdinal("GioiThieu"));
            sanPham.AnhDaiDien = reader.GetString(reader.GetOrdinal("AnhDaiDien"));
            sanPham.NhaSanXuat = reader.GetString(reader.GetOrdinal("NhaSanXuat"));
            sanPham.TinhTrang = reader.GetString(reader.GetOrdinal("TinhTrang"));
            sanPham.SoLuong = reader.GetInt64(reader.GetOrdinal("SoLuong"));
            sanPham.GiaBan = reader.GetDecimal(reader.GetOrdinal("GiaBan"));
            sanPham.DonViTienTeID = reader.GetInt32(reader.GetOrdinal("DonViTienTeID"));
            sanPham.SoLuotXem = reader.GetInt64(reader.GetOrdinal("SoLuotXem"));
            sanPham.ThongTinChiTiet = reader.GetString(reader.GetOrdinal("ThongTinChiTiet"));
            sanPham.NgayThemMoi = reader.GetDateTime(reader.GetOrdinal("NgayThemMoi"));
            sanPham.NgayCapNhapCuoi = reader.GetDateTime(reader.GetOrdinal("NgayCapNhapCuoi"));
            sanPham.CoXoa = reader.GetBoolean(reader.GetOrdinal("CoXoa"));
        }
        return sanPham;
    }

    public static void Xoa(long _id)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPham_Delete";
        cmd.Parameters.AddWithValue("@ID", _id);
        cmd.CommandType = CommandType.StoredProcedure;
        DataProvider.ExecuteNoneQuery(cmd);
    }

    /// <summary>
    /// Sets CoXoa on the caller's object first, so the instance stays marked deleted even if Sua
    /// throws.
    /// </summary>
    public static void XoaLogic(SanPham _sanPham)
    {
        _sanPham.CoXoa = true;
        Sua(_sanPham);
    }

    public static DataSet LayRaTatCa()
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPhams_SelectAll";
        cmd.CommandType = CommandType.StoredProcedure;
        return DataProvider.ExecuteDataSet(cmd);
    }

    /// <summary>
    /// Both filters and the page window go to SanPhams_SelectPaged unchanged. totalRecord comes
    /// back through DataProvider.ExecuteDataSet's out overload.
    /// </summary>
    public static DataSet LayRaTheoNLSPVaLSP(long _NLSP_ID, long _LSP_ID, int pageIndex, int pageSize, out int totalRecord)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPhams_SelectPaged";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@NLSP_ID", _NLSP_ID);
        cmd.Parameters.AddWithValue("@LSP_ID", _LSP_ID);
        cmd.Parameters.AddWithValue("@PageIndex", pageIndex);
        cmd.Parameters.AddWithValue("@PageSize", pageSize);
        return DataProvider.ExecuteDataSet(cmd, out totalRecord);
    }

    /// <summary>
    /// Follows the same paging contract as LayRaTheoNLSPVaLSP, with _HangXe_ID and _DongXe_ID as
    /// the filters.
    /// </summary>
    public static DataSet LayRaTheoHangVaDongXe(long _HangXe_ID, long _DongXe_ID, int pageIndex, int pageSize, out int totalRecord)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LaySanPhamTheoHangVaDongXe";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@HangXe_ID", _HangXe_ID);
        cmd.Parameters.AddWithValue("@DongXe_ID", _DongXe_ID);
        cmd.Parameters.AddWithValue("@PageIndex", pageIndex);
        cmd.Parameters.AddWithValue("@PageSize", pageSize);
        return DataProvider.ExecuteDataSet(cmd, out totalRecord);
    }

    public static DataSet LayRaCacSanPhamKhac(long _sanPhamID)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPham_LayCacSanPhamKhac";
        cmd.Parameters.AddWithValue("@ID", _sanPhamID);
        cmd.CommandType = CommandType.StoredProcedure;
        return DataProvider.ExecuteDataSet(cmd);
    }

    public static DataSet LayRaCacSanPhamMoi()
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPham_LayCacSanPhamMoi";
        cmd.CommandType = CommandType.StoredProcedure;
        return DataProvider.ExecuteDataSet(cmd);
    }

    public static DataSet LayRaCacSanPhamHot()
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPham_LayCacSanPhamHot";
        cmd.CommandType = CommandType.StoredProcedure;
        return DataProvider.ExecuteDataSet(cmd);
    }

    /// <summary>
    /// AddWithValue binds the keyword as an nvarchar parameter. How it is matched against products
    /// is decided inside LaySanPhamTheoTuKhoa.
    /// </summary>
    public static DataSet LayRaTheoTuKhoa(string _tukhoa, int pageIndex, int pageSize, out int totalRecord)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LaySanPhamTheoTuKhoa";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@TuKhoa", _tukhoa);
        cmd.Parameters.AddWithValue("@PageIndex", pageIndex);
        cmd.Parameters.AddWithValue("@PageSize", pageSize);
        return DataProvider.ExecuteDataSet(cmd, out totalRecord);
    }

    /// <summary>
    /// All three counts arrive as BigInt output parameters read after the call. If one is null, its
    /// long.Parse throws, and any out value assigned before it has already reached the caller's
    /// variable.
    /// </summary>
    public static void LayThongTinThongKe(out long tongso, out long sosanphammoi, out long sosanphamhot)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SanPham_LayThongTinThongKe";
        SqlParameter paramTongSo = new SqlParameter("@TongSo", SqlDbType.BigInt);
        paramTongSo.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(paramTongSo);
        SqlParameter paramSoSpMoi = new SqlParameter("@SoSanPhamMoi", SqlDbType.BigInt);
        paramSoSpMoi.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(paramSoSpMoi);
        SqlParameter paramSoSpHot = new SqlParameter("@SoSanPhamHot", SqlDbType.BigInt);
        paramSoSpHot.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(paramSoSpHot);
        cmd.CommandType = CommandType.StoredProcedure;
        DataProvider.ExecuteNoneQuery(cmd);
        tongso = long.Parse(paramTongSo.Value.ToString());
        sosanphammoi = long.Parse(paramSoSpMoi.Value.ToString());
        sosanphamhot = long.Parse(paramSoSpHot.Value.ToString());
    }

    /// <summary>
    /// Toggles the product's row with PhanLoaiDacBiet_ID 1. The delete always runs, and when
    /// dacheck is true an insert follows in the same batch. Calling it twice with true still leaves
    /// one row, because the second call deletes the first row before inserting. With false, the row
    /// is removed, or nothing changes if it was absent.
    /// </summary>
    public static void ThemVaoLoaiSanPhamMoi(long _sanphamID, bool dacheck)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "DELETE SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 1 AND SanPham_ID = @SanPham_ID";
        if (dacheck)
        {
            // Both statements share the one @SanPham_ID parameter and are separated by a
            // semicolon, so they run as a single text batch.
            cmd.CommandText = "DELETE SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 1 AND SanPham_ID = @SanPham_ID;"
                             + "INSERT INTO SanPhamPhanLoaiDacBiet(SanPham_ID, PhanLoaiDacBiet_ID) VALUES(@SanPham_ID,1)";
        }
        cmd.Parameters.AddWithValue("@SanPham_ID", _sanphamID);
        cmd.CommandType = CommandType.Text;
        DataProvider.ExecuteNoneQuery(cmd);
    }

    /// <summary>
    /// Applies the same delete-then-insert toggle as ThemVaoLoaiSanPhamMoi, but on
    /// PhanLoaiDacBiet_ID 2, the value KiemTraSanPhamHot counts.
    /// </summary>
    public static void ThemVaoLoaiSanPhamHot(long _sanphamID, bool dacheck)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "DELETE SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 2 AND SanPham_ID = @SanPham_ID";
        if (dacheck)
        {
            cmd.CommandText = "DELETE SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 2 AND SanPham_ID = @SanPham_ID;"
                            + "INSERT INTO SanPhamPhanLoaiDacBiet(SanPham_ID, PhanLoaiDacBiet_ID) VALUES(@SanPham_ID,2)";
        }
        cmd.Parameters.AddWithValue("@SanPham_ID", _sanphamID);
        cmd.CommandType = CommandType.Text;
        DataProvider.ExecuteNoneQuery(cmd);
    }

    /// <summary>
    /// Counts rows for this product with PhanLoaiDacBiet_ID 1, the value ThemVaoLoaiSanPhamMoi
    /// writes. A count of 0 gives false, and any count above 0, such as 1, gives true.
    /// </summary>
    public static bool KiemtraSanphamMoi(long _sanphamID)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SELECT COUNT(*) FROM SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 1 AND SanPham_ID= @SanPham_ID";
        cmd.Parameters.AddWithValue("@SanPham_ID", _sanphamID);
        cmd.CommandType = CommandType.Text;
        int count = DataProvider.ExecuteScalar(cmd);
        bool kq = false;
        if (count > 0)
        {
            kq = true;
        }
        return kq;
    }

    /// <summary>
    /// Mirrors KiemtraSanphamMoi for PhanLoaiDacBiet_ID 2, the value ThemVaoLoaiSanPhamHot writes.
    /// </summary>
    public static bool KiemTraSanPhamHot(long _sanphamID)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SELECT COUNT(*) FROM SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 2 AND SanPham_ID= @SanPham_ID";
        cmd.Parameters.AddWithValue("@SanPham_ID", _sanphamID);
        cmd.CommandType = CommandType.Text;
        int count = DataProvider.ExecuteScalar(cmd);
        bool kq = false;
        if (count > 0)
        {
            kq = true;
        }
        return kq;
    }
}
