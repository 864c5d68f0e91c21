/*
 * Holds one news-category record as a mutable property bag with no logic. LoaiTinTuc_BLL fills it
 * from a reader and binds it back into command parameters.
 */
using System;
using System.Web;

public class LoaiTinTuc
{
    private long _iD = 0;
    private string _ten = string.Empty;
    /// <summary>
    /// new DateTime() equals DateTime.MinValue, so an instance not loaded from the database carries
    /// that value in both date fields.
    /// </summary>
    private DateTime _ngayThem = new DateTime();
    private DateTime _ngaySua = new DateTime();
    private long _soTin = 0;
    private long _soLuotXem = 0;
    private bool _coXoa = false;

    public LoaiTinTuc()
    {

    }

    public long ID
    {
        get { return _iD; }
        set { _iD = value; }
    }

    public string Ten
    {
        get { return _ten; }
        set { _ten = value; }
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

    public long SoTin
    {
        get { return _soTin; }
        set { _soTin = value; }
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
