/*
 * Inserts, loads, updates, deletes and lists NhomLoaiSanPham rows through stored procedures, each
 * method building a new SqlCommand for DataProvider. Deletion comes in two forms: Xoa removes a
 * row by ID, while XoaLogic sets CoXoa and rewrites the whole row through Sua.
 * LayRaTatCaNhomVaLoaiSanPham returns whatever result sets its procedure produces as one DataSet.
 */
using System.Data.SqlClient;
using System.Data;

public static class NhomLoaiSanPham_BLL
{
	public static long ThemMoi(NhomLoaiSanPham _nhomLoaiSanPham)
    {
		SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "NhomLoaiSanPham_Insert";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@TieuDe", _nhomLoaiSanPham.TieuDe);
        _sqlCommand.Parameters.AddWithValue("@MoTa", _nhomLoaiSanPham.MoTa);
        _sqlCommand.Parameters.AddWithValue("@SoThuTu", _nhomLoaiSanPham.SoThuTu);
        
        SqlParameter _param_ID = new SqlParameter("@ID", SqlDbType.BigInt);
        _param_ID.Direction = System.Data.ParameterDirection.Output;
        _sqlCommand.Parameters.Add(_param_ID);
        
        DataProvider.ExecuteNoneQuery(_sqlCommand);

        // An unset output arrives as DBNull, whose empty text makes long.Parse throw
        // FormatException.
        return long.Parse(_param_ID.Value.ToString());
    }

    /// <summary>
    /// Sends every field except the two dates, including the counters and CoXoa. The object should
    /// therefore come from LayRaTheoID, because a fresh one would send zeros and false for them.
    /// </summary>
    public static void Sua(NhomLoaiSanPham _nhomLoaiSanPham)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "NhomLoaiSanPham_Update";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _nhomLoaiSanPham.ID);
        _sqlCommand.Parameters.AddWithValue("@TieuDe", _nhomLoaiSanPham.TieuDe);
        _sqlCommand.Parameters.AddWithValue("@MoTa", _nhomLoaiSanPham.MoTa);
        _sqlCommand.Parameters.AddWithValue("@SoThuTu", _nhomLoaiSanPham.SoThuTu);
        _sqlCommand.Parameters.AddWithValue("@SoLuotXem", _nhomLoaiSanPham.SoLuotXem);
        _sqlCommand.Parameters.AddWithValue("@SoLoaiSanPham", _nhomLoaiSanPham.SoLoaiSanPham);
        _sqlCommand.Parameters.AddWithValue("@SoSanPham", _nhomLoaiSanPham.SoSanPham);
        _sqlCommand.Parameters.AddWithValue("@CoXoa", _nhomLoaiSanPham.CoXoa);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    public static NhomLoaiSanPham LayRaTheoID(long _id)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "NhomLoaiSanPham_Select";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _id);

        System.Data.DataTableReader _dataReader = DataProvider.ExecuteReader(_sqlCommand);
        NhomLoaiSanPham _nhomLoaiSanPham = new NhomLoaiSanPham();
        // At most one row is read; with none, the result is a default object with ID 0, not null.
        // Each Get call must match the stored type: Int16 for SoThuTu, Int32 for SoLoaiSanPham and
        // SoSanPham, Int64 for SoLuotXem.
        if(_dataReader.Read())
        {
            _nhomLoaiSanPham.ID = _dataReader.GetInt64(_dataReader.GetOrdinal("ID"));
            _nhomLoaiSanPham.TieuDe = _dataReader.GetString(_dataReader.GetOrdinal("TieuDe"));
            _nhomLoaiSanPham.MoTa = _dataReader.GetString(_dataReader.GetOrdinal("MoTa"));
            _nhomLoaiSanPham.SoThuTu =_dataReader.GetInt16(_dataReader.GetOrdinal("SoThuTu"));
            _nhomLoaiSanPham.SoLuotXem = _dataReader.GetInt64(_dataReader.GetOrdinal("SoLuotXem"));
            _nhomLoaiSanPham.SoLoaiSanPham = _dataReader.GetInt32(_dataReader.GetOrdinal("SoLoaiSanPham"));
            _nhomLoaiSanPham.SoSanPham = _dataReader.GetInt32(_dataReader.GetOrdinal("SoSanPham"));
            _nhomLoaiSanPham.NgayTaoMoi = _dataReader.GetDateTime(_dataReader.GetOrdinal("NgayTaoMoi"));
            _nhomLoaiSanPham.NgayCapNhatCuoi = _dataReader.GetDateTime(_dataReader.GetOrdinal("NgayCapNhatCuoi"));
            _nhomLoaiSanPham.CoXoa = _dataReader.GetBoolean(_dataReader.GetOrdinal("CoXoa"));
        }
        return _nhomLoaiSanPham;
    }

    public static void Xoa(long _id)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "NhomLoaiSanPham_Delete";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _id);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    /// <summary>
    /// Changes the caller's object in place before saving, so afterwards it reports CoXoa true even
    /// if Sua throws.
    /// </summary>
    public static void XoaLogic(NhomLoaiSanPham _nhomLoaiSanPham)
    {
        _nhomLoaiSanPham.CoXoa = true;
        Sua(_nhomLoaiSanPham);
    }

    public static DataSet LayRaTatCa()
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "NhomLoaiSanPhams_SelectAll";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        return DataProvider.ExecuteDataSet(_sqlCommand);
    }

    /// <summary>
    /// Returns the DataSet as DataProvider builds it; the procedure decides how its tables are
    /// arranged.
    /// </summary>
    public static DataSet LayRaTatCaNhomVaLoaiSanPham()
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "LayTatCaNhomVaLoaiSanPham";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        return DataProvider.ExecuteDataSet(_sqlCommand);
    }  
}
