/*
 * Inserts, changes, loads, deletes and lists TrangDong rows through stored procedures, each method
 * building a new SqlCommand for DataProvider. Rows are addressed by their Ten text rather than a
 * numeric ID, so every single-row call passes Ten and ThemMoi returns nothing.
 */
using System.Data.SqlClient;
using System.Data;

public static class TrangDong_BLL
{
    public static void ThemMoi(TrangDong _TrangDong)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "TrangDong_Insert";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@Ten", _TrangDong.Ten);
        _sqlCommand.Parameters.AddWithValue("@TieuDe", _TrangDong.TieuDe);
        _sqlCommand.Parameters.AddWithValue("@ChiTiet", _TrangDong.ChiTiet);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    /// <summary>
    /// Sends the same three values as ThemMoi and no separate identifier, so the procedure has only
    /// these values to find the row.
    /// </summary>
    public static void Sua(TrangDong _TrangDong)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "TrangDong_Update";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@Ten", _TrangDong.Ten);
        _sqlCommand.Parameters.AddWithValue("@TieuDe", _TrangDong.TieuDe);
        _sqlCommand.Parameters.AddWithValue("@ChiTiet", _TrangDong.ChiTiet);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    public static TrangDong LayRaTheoID(string _ten)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "TrangDong_Select";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@Ten", _ten);

        System.Data.DataTableReader _dataReader = DataProvider.ExecuteReader(_sqlCommand);
        TrangDong _TrangDong = new TrangDong();
        // Reads only the first row; with none, the caller gets a freshly constructed TrangDong
        // instead of null. Ten is read back from the row, not copied from _ten.
        if (_dataReader.Read())
        {
            _TrangDong.Ten = _dataReader.GetString(_dataReader.GetOrdinal("Ten"));
            _TrangDong.TieuDe = _dataReader.GetString(_dataReader.GetOrdinal("TieuDe"));
            _TrangDong.ChiTiet = _dataReader.GetString(_dataReader.GetOrdinal("ChiTiet"));
        }
        return _TrangDong;
    }

    public static void Xoa(string _ten)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "TrangDong_Delete";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@Ten", _ten);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    /// <summary>
    /// Returns the DataSet as DataProvider builds it from the procedure, with no paging or
    /// filtering applied here.
    /// </summary>
    public static DataSet LayRaTatCa()
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "TrangDongs_SelectAll";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        return DataProvider.ExecuteDataSet(_sqlCommand);
    } 
}
