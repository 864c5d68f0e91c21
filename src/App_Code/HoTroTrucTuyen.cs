/// <summary>
/// Plain record of a long ID and five text values (NickYahoo, DienThoai, NickSkype, Ten, ChucVu)
/// that HoTroTrucTuyen_BLL sends to and reads from stored procedures. Every text field starts as an
/// empty string, and no setter checks its input.
/// </summary>
public class HoTroTrucTuyen
{
	#region Properties
    private long _iD;
    private string _nickYahoo = string.Empty;
    private string _dienThoai = string.Empty;
    private string _nickSkype = string.Empty;
    private string _ten = string.Empty;
    private string _chucVu = string.Empty;
	#endregion

    public HoTroTrucTuyen(){ }

    #region Property Setters/Getters
    public long ID
    {
        get { return _iD; }
        set
        {
            _iD = value;
        }
    }
    public string NickYahoo
    {
        get { return _nickYahoo; }
        set
        {
            _nickYahoo = value;
        }
    }
    public string DienThoai
    {
        get { return _dienThoai; }
        set
        {
            _dienThoai = value;
        }
    }
    public string NickSkype
    {
        get { return _nickSkype; }
        set
        {
            _nickSkype = value;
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
    public string ChucVu
    {
        get { return _chucVu; }
        set { _chucVu = value; }
    } 
    #endregion
}
