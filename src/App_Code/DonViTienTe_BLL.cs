/*
 * Wraps the currency-unit stored procedures. Each method builds a fresh SqlCommand of type
 * StoredProcedure, binds entity values as named parameters and passes the command to DataProvider
 * to run. ThemMoi reads the new key back through an output parameter. LayRaTheoID maps the first
 * returned row onto a DonViTienTe. XoaLogic reuses Sua by flipping CoXoa. No state is kept between
 * calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// Summary description for DonViTienTe_BLL
/// </summary>
public static class DonViTienTe_BLL
{
    public static int ThemMoi(DonViTienTe _donViTienTe)
    {
        SqlCommand _Command = new SqlCommand();
        _Command.CommandText = "DonViTienTe_Insert";
        _Command.CommandType = CommandType.StoredProcedure;

        _Command.Parameters.AddWithValue("@TieuDe", _donViTienTe.TieuDe);
        _Command.Parameters.AddWithValue("@GhiChu", _donViTienTe.GhiChu);


        // The output @ID is declared BigInt but parsed as Int32, so a key above 2,147,483,647
        // makes Int32.Parse throw OverflowException.
        SqlParameter param = new SqlParameter("@ID", SqlDbType.BigInt);
        param.Direction = ParameterDirection.Output;
        _Command.Parameters.Add(param);
        DataProvider.ExecuteNoneQuery(_Command);
        // param.Value is only meaningful after ExecuteNoneQuery has returned, which is why it is
        // read last.
        return Int32.Parse(param.Value.ToString());
    }
    public static void Sua(DonViTienTe _donViTienTe)
    {
        SqlCommand _Command = new SqlCommand();
        _Command.CommandText = "DonViTienTe_Update";
        _Command.CommandType = CommandType.StoredProcedure;


        // Every column is sent, CoXoa included, so the caller must pass a fully loaded object; a
        // field left at its default overwrites the stored value.
        _Command.Parameters.AddWithValue("@ID", _donViTienTe.ID);
        _Command.Parameters.AddWithValue("@TieuDe", _donViTienTe.TieuDe);
        _Command.Parameters.AddWithValue("@GhiChu", _donViTienTe.GhiChu);
        _Command.Parameters.AddWithValue("@CoXoa", _donViTienTe.CoXoa);
        DataProvider.ExecuteNoneQuery(_Command);
    }
    public static DonViTienTe LayRaTheoID(int _id)
    {
        SqlCommand _Command = new SqlCommand();
        _Command.CommandText = "DonViTienTe_Select";
        _Command.CommandType = CommandType.StoredProcedure;
        _Command.Parameters.AddWithValue("@ID", _id);
        DataTableReader _DataTableReader = DataProvider.ExecuteReader(_Command);
        // When no row matches, the method returns this new object with its default values rather
        // than null.
        DonViTienTe _DonViTienTe = new DonViTienTe();

        if (_DataTableReader.Read())
        {
            // GetString and GetBoolean throw InvalidCastException if the column holds a database
            // NULL.
            _DonViTienTe.ID = _DataTableReader.GetInt32(_DataTableReader.GetOrdinal("ID"));
            _DonViTienTe.TieuDe = _DataTableReader.GetString(_DataTableReader.GetOrdinal("TieuDe"));
            _DonViTienTe.GhiChu = _DataTableReader.GetString(_DataTableReader.GetOrdinal("GhiChu"));
            _DonViTienTe.CoXoa = _DataTableReader.GetBoolean(_DataTableReader.GetOrdinal("CoXoa"));

        }

        return _DonViTienTe;
    }

    public static void Xoa(int _id)
    {
        SqlCommand _Command = new SqlCommand();
        _Command.CommandText = "DonViTienTe_Delete";
        _Command.CommandType = CommandType.StoredProcedure;
        // Xoa runs DonViTienTe_Delete, while XoaLogic keeps the row and goes through
        // DonViTienTe_Update instead.
        _Command.Parameters.AddWithValue("@ID", _id);
        DataProvider.ExecuteNoneQuery(_Command);
    }

    //Xóa logic là chỉ cập nhập byte BOOL trong bảng tương ứng lên thành true;
    public static void XoaLogic(DonViTienTe _donViTienTe)
    {
        // This changes the caller's own object, and Sua then writes all of its fields, so any
        // other unsaved edits on it are saved too.
        _donViTienTe.CoXoa = true;
        Sua(_donViTienTe);
    }

    public static DataSet LayRaTatCa()
    {
        SqlCommand _Command = new SqlCommand();
        _Command.CommandText = "DonViTienTes_SelectAll";
        _Command.CommandType = CommandType.StoredProcedure;
        return DataProvider.ExecuteDataSet(_Command);
    }
}
