/*
 * Runs the SlideAnh stored procedures through DataProvider, with one new SqlCommand per call.
 * Insert returns the new key from a BigInt output parameter, and LayRaTatCa returns the list as a
 * DataSet. Sua binds only ID and Anh.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;

public static class SlideAnh_BLL
{
    public static long ThemMoi(SlideAnh _SlideAnh)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SlideAnh_Insert";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@Anh", _SlideAnh.Anh);
        SqlParameter paramReturn = new SqlParameter("@ID", SqlDbType.BigInt);
        paramReturn.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(paramReturn);
        DataProvider.ExecuteNoneQuery(cmd);
        // A null or non-numeric @ID after the call makes long.Parse throw.
        return long.Parse(paramReturn.Value.ToString());
    }

    public static void Sua(SlideAnh _SlideAnh)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SlideAnh_Update";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@ID", _SlideAnh.ID);
        cmd.Parameters.AddWithValue("@Anh", _SlideAnh.Anh);
        DataProvider.ExecuteNoneQuery(cmd);
    }

    public static SlideAnh LayRaTheoID(long _ID)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SlideAnh_Select";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@ID", _ID);
        DataTableReader reader = DataProvider.ExecuteReader(cmd);
        SlideAnh _slideAnh = new SlideAnh();
        if (reader.Read())
        {
            // ID is copied from the argument instead of being read from the row, so only the Anh
            // column has to be present. With no match, the object keeps its constructor defaults
            // for both ID and Anh.
            _slideAnh.ID = _ID;
            _slideAnh.Anh = reader.GetString(reader.GetOrdinal("Anh"));
        }
        return _slideAnh;
    }

    public static void Xoa(long _ID)
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SlideAnh_Delete";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@ID", _ID);
        DataProvider.ExecuteNoneQuery(cmd);
    }

    public static DataSet LayRaTatCa()
    {
        SqlCommand cmd = new SqlCommand();
        cmd.CommandText = "SlideAnhs_SelectAll";
        cmd.CommandType = CommandType.StoredProcedure;
        return DataProvider.ExecuteDataSet(cmd);
    }
}
