/*
 * Maps LoaiSanPham objects to and from stored procedures. Each method builds a fresh SqlCommand,
 * binds the object's properties or the given keys as named parameters, and hands the command to
 * DataProvider to run. Inserts read the new key back through a BigInt output parameter, single-row
 * reads copy one reader row into a new object, and list reads return a DataSet. XoaLogic works
 * through Sua, so the soft delete uses the same update procedure and parameter set as an ordinary
 * edit.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;

public static class LoaiSanPham_BLL
{
    public static long ThemMoi(LoaiSanPham _loaiSanPham)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiSanPham_Insert";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@NLSP_ID", _loaiSanPham.NLSP_ID);
        cmd.Parameters.AddWithValue("@TieuDe", _loaiSanPham.TieuDe);
        cmd.Parameters.AddWithValue("@MoTa", _loaiSanPham.MoTa);
        cmd.Parameters.AddWithValue("@SoThuTu", _loaiSanPham.SoThuTu);
        SqlParameter paramReturn = new SqlParameter("@ID", SqlDbType.BigInt);
        paramReturn.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(paramReturn);
        DataProvider.ExecuteNoneQuery(cmd);
        // The output value is read only after ExecuteNoneQuery returns. If @ID comes back null or
        // non-numeric, long.Parse throws instead of returning a key.
        return long.Parse(paramReturn.Value.ToString());
    }

    /// <summary>
    /// Sends every editable field, including SoLuotXem, SoSanPham and CoXoa, so an object with
    /// unset values sends those values too. NgayTaoMoi and NgayCapNhapCuoi are not sent.
    /// </summary>
    public static void Sua(LoaiSanPham _loaiSanPham)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiSanPham_Update";
        cmd.Parameters.AddWithValue("@ID", _loaiSanPham.ID);
        cmd.Parameters.AddWithValue("@NLSP_ID", _loaiSanPham.NLSP_ID);
        cmd.Parameters.AddWithValue("@TieuDe", _loaiSanPham.TieuDe);
        cmd.Parameters.AddWithValue("@MoTa", _loaiSanPham.MoTa);
        cmd.Parameters.AddWithValue("@SoThuTu", _loaiSanPham.SoThuTu);
        cmd.Parameters.AddWithValue("@SoLuotXem", _loaiSanPham.SoLuotXem);
        cmd.Parameters.AddWithValue("@SoSanPham", _loaiSanPham.SoSanPham);
        cmd.Parameters.AddWithValue("@CoXoa", _loaiSanPham.CoXoa);
        cmd.CommandType = CommandType.StoredProcedure;
        DataProvider.ExecuteNoneQuery(cmd);
    }

    public static LoaiSanPham LayRaTheoID(long _id)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiSanPham_Select";
        cmd.Parameters.AddWithValue("@ID", _id);
        cmd.CommandType = CommandType.StoredProcedure;
        DataTableReader reader = DataProvider.ExecuteReader(cmd);
        LoaiSanPham loaiSP = new LoaiSanPham();
        // When no row matches, the method still returns the newly constructed object, not null.
        // Each typed getter must match the column's stored type: for example, SoThuTu is read as
        // Int16 and SoSanPham as Int32. A DBNull value makes the getter throw.
        if (reader.Read())
        {       
            loaiSP.ID = reader.GetInt64(reader.GetOrdinal("ID"));
            loaiSP.NLSP_ID = reader.GetInt64(reader.GetOrdinal("NLSP_ID"));
            loaiSP.TieuDe = reader.GetString(reader.GetOrdinal("TieuDe"));
            loaiSP.MoTa = reader.GetString(reader.GetOrdinal("MoTa"));
            loaiSP.SoThuTu = reader.GetInt16(reader.GetOrdinal("SoThuTu"));
            loaiSP.SoLuotXem = reader.GetInt64(reader.GetOrdinal("SoLuotXem"));
            loaiSP.SoSanPham = reader.GetInt32(reader.GetOrdinal("SoSanPham"));
            loaiSP.NgayTaoMoi = reader.GetDateTime(reader.GetOrdinal("NgayTaoMoi"));
            loaiSP.NgayCapNhapCuoi = reader.GetDateTime(reader.GetOrdinal("NgayCapNhapCuoi"));           
            loaiSP.CoXoa = reader.GetBoolean(reader.GetOrdinal("CoXoa"));
        }
        return loaiSP;
    }

    public static void Xoa(long _id)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiSanPham_Delete";
        cmd.Parameters.AddWithValue("@ID", _id);
        cmd.CommandType = CommandType.StoredProcedure;
        DataProvider.ExecuteNoneQuery(cmd);
    }

    /// <summary>
    /// Modifies the caller's object in place before saving, so that instance reports CoXoa true
    /// even if the update then fails.
    /// </summary>
    public static void XoaLogic(LoaiSanPham _loaiSanPham)
    {
        _loaiSanPham.CoXoa = true;
        Sua(_loaiSanPham);
    }

    public static DataSet LayRaTatCa()
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiSanPhams_SelectAll";
        cmd.CommandType = CommandType.StoredProcedure;
        return DataProvider.ExecuteDataSet(cmd);
    }

    public static DataSet LayRaTheoNLSP(long _NLSP_ID)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiSanPhams_LayRaTheoNLSP";
        cmd.Parameters.AddWithValue("@NLSP_ID", _NLSP_ID);
        cmd.CommandType = CommandType.StoredProcedure;
        return DataProvider.ExecuteDataSet(cmd);
    }

    /// <summary>
    /// totalRecord is filled by DataProvider.ExecuteDataSet's out overload. pageIndex and pageSize
    /// are passed through unchanged, so their base and limits are whatever the procedure applies.
    /// </summary>
    public static DataSet LayRaTatCa_PhanTrang(long _NLSP_ID, int pageIndex, int pageSize, out int totalRecord)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiSanPhams_SelectPaged";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@NLSP_ID", _NLSP_ID);
        cmd.Parameters.AddWithValue("@PageIndex", pageIndex);
        cmd.Parameters.AddWithValue("@PageSize", pageSize);
        return DataProvider.ExecuteDataSet(cmd, out totalRecord);
    }
}
