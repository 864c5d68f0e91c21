/// <summary>
/// Plain record with a long ID, a long HangXe_ID, a name, a sort number, two counters and a CoXoa
/// flag. Every field starts at zero, empty or false. Nothing here keeps the counters in step with
/// other data, so they hold whatever was last assigned.
/// </summary>
public class DongXe
{
	#region Properties
    private long _iD;
    private long _hangXe_ID;
    private string _ten = string.Empty;
    private long _soThuTu;
    private long _soSanPham;
    private long _soLuotXem;
    private bool _coXoa;
	#endregion

    public DongXe(){ }

    #region Property Setters/Getters
    public long ID
    {
        get { return _iD; }
        set
        {
            _iD = value;
        }
    }
    public long HangXe_ID
    {
        get { return _hangXe_ID; }
        set
        {
            _hangXe_ID = value;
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
    public long SoThuTu
    {
        get { return _soThuTu; }
        set
        {
            _soThuTu = value;
        }
    }
    public long SoSanPham
    {
        get { return _soSanPham; }
        set
        {
            _soSanPham = value;
        }
    }
    public long SoLuotXem
    {
        get { return _soLuotXem; }
        set
        {
            _soLuotXem = value;
        }
    }
    public bool CoXoa
    {
        get { return _coXoa; }
        set
        {
            _coXoa = value;
        }
    }
    #endregion
}
