/*
 * Holds one product row as fields matched by plain get/set properties, with no checks or derived
 * values. It links to a category through LSP_ID and to a currency through DonViTienTeID.
 * DonViTienTeID is Int32, unlike the long keys, which lets it be passed straight to
 * DonViTienTe_BLL.LayRaTheoID(int).
 */
using System;
/// <summary>
/// Summary description for SanPham
/// </summary>
public class SanPham
{
    //Khai bao bien tuong ung voi cot CSDL
    private long _iD;
    private long _lSP_ID;//Thể loại sản phẩm
    /// <summary>
    /// All string fields start as empty strings, so reading them on a new object never yields null.
    /// </summary>
    private string _ten = string.Empty;
    private string _gioiThieu = string.Empty;
    private string _anhDaiDien = string.Empty;
    private string _nhaSanXuat = string.Empty;
    private string _tinhTrang = string.Empty;
    /// <summary>
    /// SoLuong accepts any long, including negative values, because the setter does not check it.
    /// </summary>
    private long _soLuong;
    /// <summary>
    /// decimal keeps prices free of binary floating-point rounding, so 0.1 + 0.2 is stored exactly
    /// as 0.3.
    /// </summary>
    private decimal _giaBan;
    /// <summary>
    /// Int32 matches the int ID that DonViTienTe_BLL returns from ThemMoi and accepts in
    /// LayRaTheoID.
    /// </summary>
    private Int32 _donViTienTeID;//Đơn vị tiền tệ
    private long _soLuotXem;
    private string _thongTinChiTiet = string.Empty;
    /// <summary>
    /// Both timestamps stay at DateTime.MinValue until assigned, because no code here fills them.
    /// </summary>
    private DateTime _ngayThemMoi;
    private DateTime _ngayCapNhapCuoi;
    private bool _coXoa;

    //Lay va gan gia tri cho bien
    public SanPham()
    {
    }

    public long ID
    {
        get { return this._iD; }
        set { this._iD = value; }
    }

    public long LSP_ID
    {
        get { return this._lSP_ID; }
        set { this._lSP_ID = value; }
    }

    public string Ten
    {
        get { return this._ten; }
        set { this._ten = value; }
    }

    public string GioiThieu
    {
        get { return this._gioiThieu; }
        set { this._gioiThieu = value; }
    }

    public string AnhDaiDien
    {
        get { return this._anhDaiDien; }
        set { this._anhDaiDien = value; }
    }

    public string NhaSanXuat
    {
        get { return this._nhaSanXuat; }
        set { this._nhaSanXuat = value; }
    }

    public string TinhTrang
    {
        get { return this._tinhTrang; }
        set { this._tinhTrang = value; }
    }

    public long SoLuong
    {
        get { return this._soLuong; }
        set { this._soLuong = value; }
    }

    /// <summary>
    /// GiaBan holds only the amount; the unit it is counted in comes from DonViTienTeID.
    /// </summary>
    public decimal GiaBan
    {
        get { return this._giaBan; }
        set { this._giaBan = value; }
    }
    public Int32 DonViTienTeID
    {
        get { return this._donViTienTeID; }
        set { this._donViTienTeID = value; }
    }

    public long SoLuotXem
    {
        get { return this._soLuotXem; }
        set { this._soLuotXem = value; }
    }

    public string ThongTinChiTiet
    {
        get { return this._thongTinChiTiet; }
        set { this._thongTinChiTiet = value; }
    }

    public DateTime NgayThemMoi
    {
        get { return this._ngayThemMoi; }
        set { this._ngayThemMoi = value; }
    }

    public DateTime NgayCapNhapCuoi
    {
        get { return this._ngayCapNhapCuoi; }
        set { this._ngayCapNhapCuoi = value; }
    }

    /// <summary>
    /// CoXoa is only stored here; no code in this class acts on it.
    /// </summary>
    public bool CoXoa
    {
        get { return this._coXoa; }
        set { this._coXoa = value; }
    }



}
