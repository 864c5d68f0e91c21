/*
 * Runs the LoaiTinTuc stored procedures. Each method builds a new SqlCommand, binds parameters and
 * passes it to DataProvider. Insert binds only Ten, and update binds only ID and Ten, so the
 * counters, dates and CoXoa of a LoaiTinTuc are never written from here.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;

public static class LoaiTinTuc_BLL
{
    public static long ThemMoi(LoaiTinTuc _loaiTinTuc)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiTinTuc_Insert";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@Ten", _loaiTinTuc.Ten);
        SqlParameter paramReturn = new SqlParameter("@ID", SqlDbType.BigInt);
        paramReturn.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(paramReturn);
        DataProvider.ExecuteNoneQuery(cmd);
        // If the procedure leaves @ID null or non-numeric, long.Parse throws rather than returning
        // a key.
        return long.Parse(paramReturn.Value.ToString());
    }

    public static void Sua(LoaiTinTuc _loaiTinTuc)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiTinTuc_Update";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@ID", _loaiTinTuc.ID);
        cmd.Parameters.AddWithValue("@Ten", _loaiTinTuc.Ten);
        DataProvider.ExecuteNoneQuery(cmd);
    }

    public static LoaiTinTuc LayRaTheoID(long _loaiTinTucID)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiTinTuc_Select";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@ID", _loaiTinTucID);
        DataTableReader reader = DataProvider.ExecuteReader(cmd);
        LoaiTinTuc loaiTinTuc = new LoaiTinTuc();
        // With no matching row, the returned object keeps its constructor defaults, including ID
        // 0, so ID 0 marks a miss as long as no stored row uses that key. CoXoa is not read here
        // and stays false whatever the row holds.
        if (reader.Read())
        {
            loaiTinTuc.ID = reader.GetInt64(reader.GetOrdinal("ID"));
            loaiTinTuc.Ten = reader.GetString(reader.GetOrdinal("Ten"));
            loaiTinTuc.NgayThem = reader.GetDateTime(reader.GetOrdinal("NgayThem"));
            loaiTinTuc.NgaySua = reader.GetDateTime(reader.GetOrdinal("NgaySua"));
            loaiTinTuc.SoLuotXem = reader.GetInt64(reader.GetOrdinal("SoLuotXem"));
            loaiTinTuc.SoTin = reader.GetInt64(reader.GetOrdinal("SoTin"));           
        }
        return loaiTinTuc;
    }

    public static void Xoa(long _loaiTinTucID)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiTinTuc_Delete";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@ID", _loaiTinTucID);
        DataProvider.ExecuteNoneQuery(cmd);
    }

    public static DataSet LayRaTatCa()
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "LoaiTinTucs_SelectAll";
        cmd.CommandType = CommandType.StoredProcedure;
        return DataProvider.ExecuteDataSet(cmd);
    }
}
