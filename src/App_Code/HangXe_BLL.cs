/*
 * Reads and writes HangXe rows and the links between a product and HangXe/DongXe pairs, mostly by
 * calling stored procedures through DataProvider. ThemSanPhamVaoDongXe is the exception: it builds
 * its own batch of SQL text that replaces all link rows of one product in a single command. Each
 * method creates its own SqlCommand, so calls share no state.
 */
using Entity;
using System.Data.SqlClient;
using System;
using System.Data;
using System.Text;

public static class HangXe_BLL
{
    public static DataSet LayRaTatCaHangXeVaDongXe()
	{
		SqlCommand _sqlCommand = new SqlCommand();
		_sqlCommand.CommandText = "LayTatCaHangXeVaDongXe";
		_sqlCommand.CommandType = CommandType.StoredProcedure;

		return DataProvider.ExecuteDataSet(_sqlCommand);
	}

    /// <summary>
    /// _hangxe_dongxeID_List holds comma-separated "hang;dong" pairs, and _hangxeID_List holds
    /// comma-separated HangXe IDs; either may be an empty string. For "1;5,1;6" and "2", the batch
    /// deletes the product's rows, inserts (1,5) and (1,6) with parameter suffixes 0 and 1, then
    /// inserts (2,0) with suffix 2.
    /// </summary>
    public static void ThemSanPhamVaoDongXe(string _sanphamID, string _hangxe_dongxeID_List, string _hangxeID_List)
    {
        System.Data.SqlClient.SqlCommand _sqlCommand = new System.Data.SqlClient.SqlCommand();
        _sqlCommand.Parameters.AddWithValue("@SanPham_ID", _sanphamID);
        // Shared by both loops, so every generated parameter name is unique within the one
        // command.
        int _index = 0;

        // The delete always runs first, so when both lists are empty the product ends up with no
        // link rows.
        StringBuilder _sqlInsert = new StringBuilder("DELETE PhanLoaiSanPhamDongXe WHERE SanPham_ID = @SanPham_ID;");            
        string[] _arrHangxe_dongxeID_List = _hangxe_dongxeID_List.Split(',');

        // Splitting an empty string yields one empty element, so Length is never 0; the comparison
        // with "" is what actually skips the loop.
        if (_arrHangxe_dongxeID_List.Length > 0 && _hangxe_dongxeID_List != "")
        {

            foreach (string _hangxe_dongxeID in _arrHangxe_dongxeID_List)
            {
                string _hangxeID = _hangxe_dongxeID.Split(';')[0];
                // Each item must contain a ';' or index 1 throws; anything after a second ';' is
                // ignored.
                string _dongxeID = _hangxe_dongxeID.Split(';')[1];

                _sqlInsert.Append("INSERT INTO PhanLoaiSanPhamDongXe(HangXe_ID, DongXe_ID, Sanpham_ID) VALUES(@HangXe_ID" + _index + ",@DongXe_ID" + _index + ",@SanPham_ID);");
                _sqlCommand.Parameters.AddWithValue("@HangXe_ID" + _index, _hangxeID);
                _sqlCommand.Parameters.AddWithValue("@DongXe_ID" + _index, _dongxeID);
                _index++;
            }
        }        
        
        string[] _arrHangxeID_List = _hangxeID_List.Split(',');
        if (_arrHangxeID_List.Length > 0 && _hangxeID_List != "")
        {
            foreach (string _hangxeID in _arrHangxeID_List)
            {
                // Rows from this list get the literal DongXe_ID 0 and only a HangXe parameter.
                _sqlInsert.Append("INSERT INTO PhanLoaiSanPhamDongXe(HangXe_ID, DongXe_ID, Sanpham_ID) VALUES(@HangXe_ID" + _index + ",0,@SanPham_ID);");
                _sqlCommand.Parameters.AddWithValue("@HangXe_ID" + _index, _hangxeID);
                _index++;
            }
        }

        // The text is set only now, once the batch is complete; the parameters were added while
        // the text grew and only need to exist before execution.
        _sqlCommand.CommandText = _sqlInsert.ToString();
        _sqlCommand.CommandType = System.Data.CommandType.Text;

        DataProvider.ExecuteNoneQuery(_sqlCommand);        
    }

    public static DataSet LayRaHangXeVaDongXeCuaSanPham(long _sanphamID)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "LayRaHangXeVaDongXeCuaSanPham";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@SanPham_ID", _sanphamID);

        return DataProvider.ExecuteDataSet(_sqlCommand);
    }

    public static HangXe LayRaTheoID(long _hangXeID)
    { 
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HangXe_Select";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _hangXeID);

        System.Data.DataTableReader _dataReader = DataProvider.ExecuteReader(_sqlCommand);
        HangXe _hangxe = new HangXe();
        // With no matching row, the caller gets a freshly constructed HangXe instead of null. Here
        // ID is read from the row rather than copied from the argument.
        if (_dataReader.Read())
        {
            _hangxe.ID = _dataReader.GetInt64(_dataReader.GetOrdinal("ID"));
            _hangxe.Ten = _dataReader.GetString(_dataReader.GetOrdinal("Ten"));

            _hangxe.SoThuTu = _dataReader.GetInt64(_dataReader.GetOrdinal("SoThuTu"));
            _hangxe.SoLuotXem = _dataReader.GetInt64(_dataReader.GetOrdinal("SoLuotXem"));
            _hangxe.SoSanPham = _dataReader.GetInt64(_dataReader.GetOrdinal("SoSanPham"));
            _hangxe.SoDongXe = _dataReader.GetInt64(_dataReader.GetOrdinal("SoDongXe"));
        }

        return _hangxe;
    }

    public static long ThemMoi(HangXe _hangxe)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HangXe_Insert";
        _sqlCommand.CommandType = CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@Ten", _hangxe.Ten);
        _sqlCommand.Parameters.AddWithValue("@SoThuTu", _hangxe.SoThuTu);

        SqlParameter _param_ID = new SqlParameter("@ID", SqlDbType.BigInt);
        _param_ID.Direction = System.Data.ParameterDirection.Output;
        _sqlCommand.Parameters.Add(_param_ID);
              
        DataProvider.ExecuteNoneQuery(_sqlCommand);

        // The output value exists only after execution. If the procedure leaves it unset, Value is
        // DBNull, its text is empty, and long.Parse throws FormatException.
        return long.Parse(_param_ID.Value.ToString());
    }

    public static void Sua(HangXe _hangxe)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HangXe_Update";
        _sqlCommand.CommandType = CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _hangxe.ID);
        _sqlCommand.Parameters.AddWithValue("@Ten", _hangxe.Ten);
        _sqlCommand.Parameters.AddWithValue("@SoThuTu", _hangxe.SoThuTu);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    public static void Xoa(long _id)
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HangXe_Delete";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        _sqlCommand.Parameters.AddWithValue("@ID", _id);

        DataProvider.ExecuteNoneQuery(_sqlCommand);
    }

    public static DataSet LayRaTatCa()
    {
        SqlCommand _sqlCommand = new SqlCommand();
        _sqlCommand.CommandText = "HangXes_SelectAll";
        _sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

        return DataProvider.ExecuteDataSet(_sqlCommand);
    }
}
