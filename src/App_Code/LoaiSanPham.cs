/*
 * Holds one product-category row as private fields with plain get/set properties, doing no
 * validation or computation. System is imported for DateTime.
 */
using System;
/// <summary>
/// Summary description for LoaiSanPham
/// </summary>
public class LoaiSanPham
{
    //Khai bao bien tuong ung voi cot CSDL
    private long _iD;
    /// <summary>
    /// NLSP_ID holds another row's key as a long, and nothing here checks that the row exists.
    /// </summary>
    private long _nLSP_ID;
    /// <summary>
    /// Text fields start empty rather than null.
    /// </summary>
    private string _tieuDe = string.Empty;
    private string _moTa = string.Empty;
    /// <summary>
    /// SoThuTu is short, so it holds only -32768 to 32767, whereas HangXe keeps the same-named
    /// value as long.
    /// </summary>
    private short _soThuTu;
    private long _soLuotXem;
    /// <summary>
    /// SoSanPham is int here but long in HangXe, so copying a value from there can overflow.
    /// </summary>
    private int _soSanPham;
    /// <summary>
    /// Both dates stay at DateTime.MinValue until assigned, because the constructor sets nothing.
    /// </summary>
    private DateTime _ngayTaoMoi;
    private DateTime _ngayCapNhapCuoi;
    private bool _coXoa;

    //Lay va gan gia tri cho bien
    public LoaiSanPham()
    {
    }

    public long ID
    {
        get { return this._iD; }
        set { this._iD = value; }
    }

    public long NLSP_ID
    {
        get { return this._nLSP_ID; }
        set { this._nLSP_ID = value; }
    }

    public string TieuDe
    {
        get { return this._tieuDe; }
        set { this._tieuDe = value; }
    }

    public string MoTa
    {
        get { return this._moTa; }
        set { this._moTa = value; }
    }

    public short SoThuTu
    {
        get { return this._soThuTu; }
        set { this._soThuTu = value; }
    }

    public long SoLuotXem
    {
        get { return this._soLuotXem; }
        set { this._soLuotXem = value; }
    }

    public int SoSanPham
    {
        get { return this._soSanPham; }
        set { this._soSanPham = value; }
    }

    public DateTime NgayTaoMoi
    {
        get { return this._ngayTaoMoi; }
        set { this._ngayTaoMoi = value; }
    }

    public DateTime NgayCapNhapCuoi
    {
        get { return this._ngayCapNhapCuoi; }
        set { this._ngayCapNhapCuoi = value; }
    }

    public bool CoXoa
    {
        get { return this._coXoa; }
        set { this._coXoa = value; }
    }


}
