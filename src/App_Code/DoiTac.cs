/// <summary>
/// Plain record of five values: long ID and SoThuTu, which start at zero, and the text fields Ten,
/// Anh and Website, which start as empty strings. No setter checks or changes its input.
/// </summary>
public class DoiTac
{
	#region Properties
    private long _iD;
    private string _ten = string.Empty;
    private string _anh = string.Empty;
    private string _website = string.Empty;
    private long _soThuTu;
	#endregion

    public DoiTac(){ }

    #region Property Setters/Getters
    public long ID
    {
        get { return _iD; }
        set
        {
            _iD = value;
        }
    }
    public string Ten
    {
        get { return _ten; }
        set
        {
            _ten = value;
        }
    }
    public string Anh
    {
        get { return _anh; }
        set
        {
            _anh = value;
        }
    }
    public string Website
    {
        get { return _website; }
        set
        {
            _website = value;
        }
    }
    public long SoThuTu
    {
        get { return _soThuTu; }
        set
        {
            _soThuTu = value;
        }
    }
    #endregion
}
