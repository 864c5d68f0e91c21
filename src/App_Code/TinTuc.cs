/*
 * Holds one news item as plain get and set properties, with no logic or validation. A fresh
 * instance has zero keys and counts, empty strings, DateTime.MinValue in both dates and CoXoa
 * false, so unset values show up as those defaults rather than as null.
 */
using System;
using System.Web;

public class TinTuc
{
    private long _iD = 0;
    /// <summary>
    /// Links the item to a news category by key, and nothing in this class checks that the category
    /// exists.
    /// </summary>
    private long _loaiTin_ID = 0;
    private string _tieuDe = string.Empty;
    private string _gioiThieu = string.Empty;
    private string _anh = string.Empty;
    private string _chiTiet = string.Empty;
    private DateTime _ngayThem = new DateTime();
    private DateTime _ngaySua = new DateTime();
    private long _soLuotXem = 0;
    private bool _coXoa = false;

    public TinTuc()
    {

    }

    public long ID
    {
        get { return _iD; }
        set { _iD = value; }
    }

    public long LoaiTin_ID
    {
        get { return _loaiTin_ID; }
        set { _loaiTin_ID = value; }
    }

    public string TieuDe
    {
        get { return _tieuDe; }
        set { _tieuDe = value; }
    }

    public string GioiThieu
    {
        get { return _gioiThieu; }
        set { _gioiThieu = value; }
    }

    public string Anh
    {
        get { return _anh; }
        set { _anh = value; }
    }

    public string ChiTiet
    {
        get { return _chiTiet; }
        set { _chiTiet = value; }
    }

    public DateTime NgayThem
    {
        get { return _ngayThem; }
        set { _ngayThem = value; }
    }

    public DateTime NgaySua
    {
        get { return _ngaySua; }
        set { _ngaySua = value; }
    }

    public long SoLuotXem
    {
        get { return _soLuotXem; }
        set { _soLuotXem = value; }
    }

    public bool CoXoa
    {
        get { return _coXoa; }
        set { _coXoa = value; }
    }
}
