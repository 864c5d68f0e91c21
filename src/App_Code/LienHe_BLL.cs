/*
 * Inserts, updates, loads, deletes and pages through LienHe rows from the Entity namespace, each
 * method wrapping one stored procedure in a new SqlCommand run by DataProvider. ThemMoi returns
 * the new ID from an output parameter, and Sua, LayRaTheoID and Xoa address rows by that ID.
 */
using Entity;
using System.Data.SqlClient;
using System.Data;

public static class LienHe_BLL
{
	public static long ThemMoi(LienHe _LienHe)
    {
		SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "LienHe_Insert";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@Ten", _LienHe.Ten);
        _sqlCommand.Parameters.AddWithValue("@Email", _LienHe.Email);
        _sqlCommand.Parameters.AddWithValue("@DienThoai", _LienHe.DienThoai);
        _sqlCommand.Parameters.AddWithValue("@DiaChi", _LienHe.DiaChi);
        _sqlCommand.Parameters.AddWithValue("@DiDong", _LienHe.DiDong);
        _sqlCommand.Parameters.AddWithValue("@YeuCau", _LienHe.YeuCau);
        
        // Declared BigInt to match the long parsed from it, and marked Output so the procedure's
        // value is copied back after execution.
        SqlParameter _param_ID = new SqlParameter("@ID", SqlDbType.BigInt);
        _param_ID.Direction = System.Data.ParameterDirection.Output;
        _sqlCommand.Parameters.Add(_param_ID);
        
        DataProvider.ExecuteNoneQuery(_sqlCommand);

        // If the procedure leaves @ID unset, Value is DBNull, its text is empty and long.Parse
        // throws. The ID is returned, not stored in _LienHe.
        return long.Parse(_param_ID.Value.ToString());
    }

    public static void Sua(LienHe _LienHe)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "LienHe_Update";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        // ID must already be set on the object; a new LienHe has ID 0.
        _sqlCommand.Parameters.AddWithValue("@ID", _LienHe.ID);
        _sqlCommand.Parameters.AddWithValue("@Ten", _LienHe.Ten);
        _sqlCommand.Parameters.AddWithValue("@Email", _LienHe.Email);
        _sqlCommand.Parameters.AddWithValue("@DienThoai", _LienHe.DienThoai);
        _sqlCommand.Parameters.AddWithValue("@DiaChi", _LienHe.DiaChi);
        _sqlCommand.Parameters.AddWithValue("@DiDong", _LienHe.DiDong);
        _sqlCommand.Parameters.AddWithValue("@YeuCau", _LienHe.YeuCau);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    public static LienHe LayRaTheoID(long _ID)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "LienHe_Select";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _ID);

        System.Data.DataTableReader _dataReader = DataProvider.ExecuteReader(_sqlCommand);
        LienHe _LienHe = new LienHe();
        // At most one row is read; with none, the caller gets an object with ID 0 and empty text,
        // not null. ID is copied from the argument rather than from the row.
        if(_dataReader.Read())
        {
            _LienHe.ID = _ID;
            _LienHe.Ten = _dataReader.GetString(_dataReader.GetOrdinal("Ten"));
            _LienHe.Email = _dataReader.GetString(_dataReader.GetOrdinal("Email"));
            _LienHe.DienThoai = _dataReader.GetString(_dataReader.GetOrdinal("DienThoai"));
            _LienHe.DiaChi = _dataReader.GetString(_dataReader.GetOrdinal("DiaChi"));
            _LienHe.DiDong = _dataReader.GetString(_dataReader.GetOrdinal("DiDong"));
            _LienHe.YeuCau = _dataReader.GetString(_dataReader.GetOrdinal("YeuCau"));
        }
        return _LienHe;
    }

    public static void Xoa(long _ID)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "LienHe_Delete";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _ID);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    /// <summary>
    /// pageIndex and pageSize go straight to the procedure, and no paging is applied here. The out
    /// total comes from the DataProvider overload that takes it, alongside the returned page.
    /// </summary>
    public static DataSet LayRaTatCa(int pageIndex, int pageSize, out int totalRecord)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "LienHes_SelectAll";
        _sqlCommand.CommandType = CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@PageIndex", pageIndex);
        _sqlCommand.Parameters.AddWithValue("@PageSize", pageSize);

        return DataProvider.ExecuteDataSet(_sqlCommand, out totalRecord);
    }
}
