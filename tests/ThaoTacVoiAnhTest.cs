/*
 * ThuNho encodes a blank bitmap of the given size and format into memory, rewinds it, has
 * ThaoTacVoiAnh.ResizeFromStream write a temporary file, and loads that file back. Tests expect
 * the longer side scaled to the limit with the ratio kept (400×200 at 100 gives 100×50; 150×600 at
 * 300 gives 75×300), the format kept, and smaller images left unchanged.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

public class ThaoTacVoiAnhTest
{
    private static Image ThuNho(int rong, int cao, ImageFormat dinhDang, int canhLonNhat)
    {
        MemoryStream _anhGoc = new MemoryStream();
        using (Bitmap _bitmap = new Bitmap(rong, cao))
        {
            _bitmap.Save(_anhGoc, dinhDang);
        }
        // Save leaves the stream at its end, so it is rewound before ResizeFromStream reads it.
        _anhGoc.Position = 0;
        string _duongDan = Path.GetTempFileName();
        ThaoTacVoiAnh.ResizeFromStream(_duongDan, canhLonNhat, _anhGoc);
        return Image.FromStream(new MemoryStream(File.ReadAllBytes(_duongDan)));
    }

    [Fact]
    public void ResizeFromStream_CanhDaiNhatVeDungKichThuoc_GiuTiLeVaDinhDang()
    {
        using (Image _anh = ThuNho(400, 200, ImageFormat.Png, 100))
        {
            Assert.Equal(new Size(100, 50), _anh.Size);
            Assert.Equal(ImageFormat.Png, _anh.RawFormat);
        }
        using (Image _anh = ThuNho(150, 600, ImageFormat.Jpeg, 300))
        {
            Assert.Equal(new Size(75, 300), _anh.Size);
            Assert.Equal(ImageFormat.Jpeg, _anh.RawFormat);
        }
    }

    [Fact]
    public void ResizeFromStream_AnhNhoHon_GiuNguyenKichThuoc()
    {
        using (Image _anh = ThuNho(60, 40, ImageFormat.Jpeg, 100))
        {
            Assert.Equal(new Size(60, 40), _anh.Size);
            Assert.Equal(ImageFormat.Jpeg, _anh.RawFormat);
        }
    }
}
