/*
 * Carries one slide image record, a key and an image string, which SlideAnh_BLL reads and writes.
 */
using System.Web;

public class SlideAnh
{
    private long _iD = 0;
    private string _anh = string.Empty;

    public SlideAnh()
    {

    }

    public long ID
    {
        get { return _iD; }
        set { _iD = value; }
    }

    public string Anh
    {
        get { return _anh; }
        set { _anh = value; }
    }
}
