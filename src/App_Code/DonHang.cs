using System;
using System.Web;

/// <summary>
/// Summary description for DonHang
/// </summary>
public class DonHang
{
    /// <summary>
    /// String fields start empty, so a new DonHang returns empty strings rather than null unless
    /// null is assigned.
    /// </summary>
    private string _tenKhach = string.Empty;
    private string _email = string.Empty;
    private string _dienThoai = string.Empty;
    private string _diaChi = string.Empty;
    private string _diDong = string.Empty;
    private string _tenSP = string.Empty;
    private string _anhSP = string.Empty;

	/// <summary>
	/// Leaves every field at its initializer. The numbers are zero, the strings are empty, and
	/// NgayThem is DateTime.MinValue.
	/// </summary>
	public DonHang()
	{
	}
    #region các thuộc tính
    //----------------------------------------------------------------
    //Biến trường ID.
    private long _iD = 0;
    /// <summary>Property gán và lấy giá trị trường ID.</summary>
    public long ID
    {
        get { return _iD; }
        set { _iD = value; }
    }
    //----------------------------------------------------------------
    //Biến trường SanPham_ID.
    private long _sanPham_ID = 0;
    /// <summary>Property gán và lấy giá trị trường SanPham_ID.</summary>
    public long SanPham_ID
    {
        get { return _sanPham_ID; }
        set { _sanPham_ID = value; }
    }

    /// <summary>
    /// TenSP and AnhSP are plain values held beside SanPham_ID. Nothing in this class keeps them
    /// consistent with it.
    /// </summary>
    public string TenSP
    {
        get { return _tenSP; }
        set { _tenSP = value; }
    }

    public string AnhSP
    {
        get { return _anhSP; }
        set { _anhSP = value; }
    }

    //----------------------------------------------------------------
    //Biến trường SoLuong.
    private int _soLuong = 0;
    /// <summary>Property gán và lấy giá trị trường SoLuong.</summary>
    public int SoLuong
    {
        get { return _soLuong; }
        set { _soLuong = value; }
    }
    //----------------------------------------------------------------
    //Biến trường GiaBan.
    private decimal _giaBan = 0;
    /// <summary>Property gán và lấy giá trị trường GiaBan.</summary>
    public decimal GiaBan
    {
        // GiaBan and ThanhToan are independent. Setting SoLuong 3 and GiaBan 100 leaves ThanhToan
        // at 0 until it is assigned, because no total is computed here.
        get { return _giaBan; }
        set { _giaBan = value; }
    }
    //----------------------------------------------------------------
    //Biến trường ThanhToan.
    private decimal _thanhToan = 0;
    /// <summary>Property gán và lấy giá trị trường ThanhToan.</summary>
    public decimal ThanhToan
    {
        get { return _thanhToan; }
        set { _thanhToan = value; }
    }
    //----------------------------------------------------------------
    //Biến trường TenKhach.
    /// <summary>Property gán và lấy giá trị trường TenKhach.</summary>
    public string TenKhach
    {
        get { return _tenKhach; }
        set { _tenKhach = value; }
    }
    //----------------------------------------------------------------
    //Biến trường Email.
    /// <summary>Property gán và lấy giá trị trường Email.</summary>
    public string Email
    {
        get { return _email; }
        set { _email = value; }
    }
    //----------------------------------------------------------------
    //Biến trường DienThoai.
    /// <summary>Property gán và lấy giá trị trường DienThoai.</summary>
    public string DienThoai
    {
        get { return _dienThoai; }
        set { _dienThoai = value; }
    }
    //----------------------------------------------------------------
    //Biến trường DiaChi.
    /// <summary>Property gán và lấy giá trị trường DiaChi.</summary>
    public string DiaChi
    {
        get { return _diaChi; }
        set { _diaChi = value; }
    }
    //----------------------------------------------------------------
    //Biến trường DiDong.
    /// <summary>Property gán và lấy giá trị trường DiDong.</summary>
    public string DiDong
    {
        get { return _diDong; }
        set { _diDong = value; }
    }
    //----------------------------------------------------------------
    //Biến trường NgayThem.
    private DateTime _ngayThem;
    /// <summary>Property gán và lấy giá trị trường NgayThem.</summary>
    public DateTime NgayThem
    {
        // _ngayThem has no initializer, so an unset value reads as DateTime.MinValue. That value
        // is below the range of SQL Server's datetime type.
        get { return _ngayThem; }
        set { _ngayThem = value; }
    }
    #endregion

}
