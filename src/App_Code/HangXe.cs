/// <summary>
/// Summary description for HangXe
/// </summary>
public class HangXe
{
    //Khai bao bien tuong ung voi cot CSDL
    private long _iD;
    /// <summary>
    /// Ten starts as an empty string, not null, so a new object can be read without a null check.
    /// </summary>
    private string _ten = string.Empty;
    private long _soThuTu;
    /// <summary>
    /// These counters are long and stay 0 until set, because nothing in this class updates them.
    /// </summary>
    private long _soDongXe;
    private long _soSanPham;
    private long _soLuotXem;
    private bool _coXoa;

    //Lay va gan gia tri cho bien
    public HangXe()
    {
    }

    /// <summary>
    /// ID is long here, while DonViTienTe_BLL passes keys around as int.
    /// </summary>
    public long ID
    {
        get { return this._iD; }
        set { this._iD = value; }
    }

    public string Ten
    {
        get { return this._ten; }
        set { this._ten = value; }
    }

    public long SoThuTu
    {
        get { return this._soThuTu; }
        set { this._soThuTu = value; }
    }

    public long SoDongXe
    {
        get { return this._soDongXe; }
        set { this._soDongXe = value; }
    }

    public long SoSanPham
    {
        get { return this._soSanPham; }
        set { this._soSanPham = value; }
    }

    public long SoLuotXem
    {
        get { return this._soLuotXem; }
        set { this._soLuotXem = value; }
    }

    public bool CoXoa
    {
        get { return this._coXoa; }
        set { this._coXoa = value; }
    }


}
