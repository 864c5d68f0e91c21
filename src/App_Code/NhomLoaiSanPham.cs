/*
 * Plain record that NhomLoaiSanPham_BLL reads and writes, holding an ID, two text fields, a short
 * sort number, three counters, two timestamps and a CoXoa flag. Its field types mirror the reader
 * calls in NhomLoaiSanPham_BLL.LayRaTheoID, so changing one means changing the matching Get call
 * there.
 */
using System;

public class NhomLoaiSanPham
{
	#region Properties
    private long _iD;
    private string _tieuDe = string.Empty;
    private string _moTa = string.Empty;
    /// <summary>
    /// A short because LayRaTheoID reads it with GetInt16; the stored value must be an Int16 or
    /// that call throws InvalidCastException.
    /// </summary>
    private short _soThuTu;
    private long _soLuotXem;
    private int _soLoaiSanPham;
    private int _soSanPham;
    /// <summary>
    /// Both timestamps start at DateTime.MinValue; NhomLoaiSanPham_BLL reads them but never sends
    /// them.
    /// </summary>
    private DateTime _ngayTaoMoi;
    private DateTime _ngayCapNhatCuoi;
    private bool _coXoa;
	#endregion

    public NhomLoaiSanPham(){ }

    #region Property Setters/Getters
    public long ID
    {
        get { return _iD; }
        set
        {
            _iD = value;
        }
    }
    public string TieuDe
    {
        get { return _tieuDe; }
        set
        {
            _tieuDe = value;
        }
    }
    public string MoTa
    {
        get { return _moTa; }
        set
        {
            _moTa = value;
        }
    }
    public short SoThuTu
    {
        get { return _soThuTu; }
        set
        {
            _soThuTu = value;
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
    public int SoLoaiSanPham
    {
        get { return _soLoaiSanPham; }
        set
        {
            _soLoaiSanPham = value;
        }
    }
    public int SoSanPham
    {
        get { return _soSanPham; }
        set
        {
            _soSanPham = value;
        }
    }
    public DateTime NgayTaoMoi
    {
        get { return _ngayTaoMoi; }
        set
        {
            _ngayTaoMoi = value;
        }
    }
    public DateTime NgayCapNhatCuoi
    {
        get { return _ngayCapNhatCuoi; }
        set
        {
            _ngayCapNhatCuoi = value;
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
