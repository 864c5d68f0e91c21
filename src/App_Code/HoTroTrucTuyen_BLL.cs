/*
 * Inserts, updates, loads, deletes and lists HoTroTrucTuyen rows, each method wrapping one stored
 * procedure in a new SqlCommand that DataProvider runs. ThemMoi returns the new ID from an output
 * parameter, and Sua, LayRaTheoID and Xoa address rows by that ID.
 */
using System.Data.SqlClient;
using System.Data;

public static class HoTroTrucTuyen_BLL
{
	/// <summary>
	/// The returned ID is not written back into _HoTroTrucTuyen, so callers that go on to call Sua
	/// must set ID themselves.
	/// </summary>
	public static long ThemMoi(HoTroTrucTuyen _HoTroTrucTuyen)
    {
		SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HoTroTrucTuyen_Insert";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@Ten", _HoTroTrucTuyen.Ten);
        _sqlCommand.Parameters.AddWithValue("@ChucVu", _HoTroTrucTuyen.ChucVu);
        _sqlCommand.Parameters.AddWithValue("@NickYahoo", _HoTroTrucTuyen.NickYahoo);
        _sqlCommand.Parameters.AddWithValue("@DienThoai", _HoTroTrucTuyen.DienThoai);
        _sqlCommand.Parameters.AddWithValue("@NickSkype", _HoTroTrucTuyen.NickSkype);
        
        // BigInt matches the long parsed from it below. The direction must be Output, or the
        // procedure's value is never copied back.
        SqlParameter _param_ID = new SqlParameter("@ID", SqlDbType.BigInt);
        _param_ID.Direction = System.Data.ParameterDirection.Output;
        _sqlCommand.Parameters.Add(_param_ID);
        
        DataProvider.ExecuteNoneQuery(_sqlCommand);

        // Value is read only after ExecuteNoneQuery. An unset output comes back as DBNull, whose
        // empty text makes long.Parse throw.
        return long.Parse(_param_ID.Value.ToString());
    }

    public static void Sua(HoTroTrucTuyen _HoTroTrucTuyen)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HoTroTrucTuyen_Update";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        // Every field is sent as it stands, including empty strings left from the constructor.
        _sqlCommand.Parameters.AddWithValue("@ID", _HoTroTrucTuyen.ID);
        _sqlCommand.Parameters.AddWithValue("@Ten", _HoTroTrucTuyen.Ten);
        _sqlCommand.Parameters.AddWithValue("@ChucVu", _HoTroTrucTuyen.ChucVu);
        _sqlCommand.Parameters.AddWithValue("@NickYahoo", _HoTroTrucTuyen.NickYahoo);
        _sqlCommand.Parameters.AddWithValue("@DienThoai", _HoTroTrucTuyen.DienThoai);
        _sqlCommand.Parameters.AddWithValue("@NickSkype", _HoTroTrucTuyen.NickSkype);
       

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    public static HoTroTrucTuyen LayRaTheoID(long _ID)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HoTroTrucTuyen_Select";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _ID);

        System.Data.DataTableReader _dataReader = DataProvider.ExecuteReader(_sqlCommand);
        HoTroTrucTuyen _HoTroTrucTuyen = new HoTroTrucTuyen();
        // Only the first row counts; with none, the result has ID 0 and empty strings, never null.
        // Each column must hold a non-null string for GetString to succeed, and ID is copied from
        // the argument.
        if(_dataReader.Read())
        {
            _HoTroTrucTuyen.ID = _ID;
            _HoTroTrucTuyen.Ten = _dataReader.GetString(_dataReader.GetOrdinal("Ten"));
            _HoTroTrucTuyen.ChucVu = _dataReader.GetString(_dataReader.GetOrdinal("ChucVu"));
            _HoTroTrucTuyen.DienThoai = _dataReader.GetString(_dataReader.GetOrdinal("DienThoai"));
            _HoTroTrucTuyen.NickSkype = _dataReader.GetString(_dataReader.GetOrdinal("NickSkype"));
            _HoTroTrucTuyen.NickYahoo = _dataReader.GetString(_dataReader.GetOrdinal("NickYahoo"));
          
        }
        return _HoTroTrucTuyen;
    }

    public static void Xoa(long _ID)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HoTroTrucTuyen_Delete";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _ID);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    public static DataSet LayRaTatCa()
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HoTroTrucTuyens_SelectAll";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        return DataProvider.ExecuteDataSet(_sqlCommand);
    }
}
