/*
 * Inserts, changes, loads and deletes CauHinhHeThong entries through stored procedures. Each
 * method builds a new SqlCommand and hands it to DataProvider, so no state is shared between
 * calls. Entries are addressed by their TenKhoa text, never by a numeric ID, so ThemMoi returns
 * nothing and Xoa takes only the name.
 */
using Entity;

public static class CauHinhHeThong_BLL
{
	public static void ThemMoi(CauHinhHeThong _cauHinhHeThong)
    {
		System.Data.SqlClient.SqlCommand _sqlCommand = new System.Data.SqlClient.SqlCommand();
        _sqlCommand.CommandText = "CauHinhHeThong_Insert";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@TenKhoa", _cauHinhHeThong.TenKhoa);
        _sqlCommand.Parameters.AddWithValue("@GiaTriKhoa", _cauHinhHeThong.GiaTriKhoa);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    /// <summary>
    /// Sends the same two values as ThemMoi and no separate identifier, so the procedure gets only
    /// the name and the new value.
    /// </summary>
    public static void Sua(CauHinhHeThong _cauHinhHeThong)
    {
        System.Data.SqlClient.SqlCommand _sqlCommand = new System.Data.SqlClient.SqlCommand();
        _sqlCommand.CommandText = "CauHinhHeThong_Update";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@TenKhoa", _cauHinhHeThong.TenKhoa);
        _sqlCommand.Parameters.AddWithValue("@GiaTriKhoa", _cauHinhHeThong.GiaTriKhoa);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    public static CauHinhHeThong LayRaTheoKhoa(string _tenKhoa)
    {
        System.Data.SqlClient.SqlCommand _sqlCommand = new System.Data.SqlClient.SqlCommand();
        _sqlCommand.CommandText = "CauHinhHeThong_Select";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@TenKhoa", _tenKhoa);

        System.Data.DataTableReader _dataReader = DataProvider.ExecuteReader(_sqlCommand);
        CauHinhHeThong _cauHinhHeThong = new CauHinhHeThong();
        // Only the first row is read. With no row, the caller gets an object with empty name and
        // value rather than null, so an empty GiaTriKhoa can also mean the key was not found.
        if(_dataReader.Read())
        {
            // The name is copied from the argument, not read back from the row.
            _cauHinhHeThong.TenKhoa = _tenKhoa;
            _cauHinhHeThong.GiaTriKhoa = _dataReader.GetString(_dataReader.GetOrdinal("GiaTriKhoa"));
          
        }
        return _cauHinhHeThong;
    }

    public static void Xoa(string _tenKhoa)
    {
        System.Data.SqlClient.SqlCommand _sqlCommand = new System.Data.SqlClient.SqlCommand();
        _sqlCommand.CommandText = "CauHinhHeThong_Delete";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@TenKhoa", _tenKhoa);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }
}
