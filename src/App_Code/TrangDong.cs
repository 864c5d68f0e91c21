using System.Web;

/// <summary>
/// Summary description for TrangDong
/// </summary>
public class TrangDong
{
    /// <summary>
    /// Fields start empty, so the properties read as empty strings until set. They return null only
    /// if null is assigned.
    /// </summary>
    private string _ten = string.Empty;
    private string _tieuDe = string.Empty;
    private string _chiTiet = string.Empty;

    /// <summary>
    /// Leaves all three values at their empty-string initializers.
    /// </summary>
    public TrangDong()
    {
    }

    #region các thuộc tính
    //----------------------------------------------------------------

    //Biến trường Ten.
    /// <summary>Property gán và lấy giá trị trường Ten.</summary>
    public string Ten
    {
        get { return _ten; }
        set { _ten = value; }
    }
    //----------------------------------------------------------------
    //Biến trường TieuDe.
    /// <summary>Property gán và lấy giá trị trường TieuDe.</summary>
    public string TieuDe
    {
        get { return _tieuDe; }
        set { _tieuDe = value; }
    }
    //----------------------------------------------------------------
    //Biến trường ChiTiet.
    /// <summary>Property gán và lấy giá trị trường ChiTiet.</summary>
    public string ChiTiet
    {
        get { return _chiTiet; }
        set { _chiTiet = value; }
    }
    #endregion

}
