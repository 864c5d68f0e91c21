/// <summary>
/// Plain record of an int ID, two text fields TieuDe and GhiChu that start empty, and a CoXoa flag
/// that starts false. It does nothing beyond holding these values.
/// </summary>
public class DonViTienTe
{
	#region Properties
    private int _iD;
    private string _tieuDe = string.Empty;
    private string _ghiChu = string.Empty;
    private bool _coXoa;
	#endregion

    public DonViTienTe(){ }

    #region Property Setters/Getters
    public int ID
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
    public string GhiChu
    {
        get { return _ghiChu; }
        set
        {
            _ghiChu = value;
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
