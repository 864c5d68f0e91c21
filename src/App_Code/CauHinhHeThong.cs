/// <summary>
/// Holds one pair of text values, TenKhoa and GiaTriKhoa, which start as empty strings;
/// CauHinhHeThong_BLL fills it and reads it.
/// </summary>
public class CauHinhHeThong
{
	#region Properties
    private string _tenKhoa = string.Empty;
    private string _giaTriKhoa = string.Empty;
	#endregion

    public CauHinhHeThong(){ }

    #region Property Setters/Getters
    public string TenKhoa
    {
        get { return _tenKhoa; }
        set
        {
            _tenKhoa = value;
        }
    }
    public string GiaTriKhoa
    {
        get { return _giaTriKhoa; }
        set
        {
            _giaTriKhoa = value;
        }
    }
    #endregion
}
