/*
 * Checks the content business classes against the database. Each test inserts its own rows through
 * a ThemMoi method, changes them with Sua, reads them back by key and through list methods, then
 * removes them with Xoa or hides them with XoaLogic. The Collection("CSDL") attribute shares one
 * MayChuCSDL fixture with the other database tests; that fixture starts the database server
 * process when nothing listens at the connection string's host and port. xUnit runs one
 * collection's tests one at a time, but rows from other tests stay in the same database, so
 * assertions look only at rows found by their own IDs or Guid-based keys, or at changes in a
 * total.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Entity;
using Xunit;

/// <summary>
/// Tin tức và các nội dung khác của trang: ảnh slide, đối tác, liên hệ, hỗ trợ trực tuyến,
/// trang động, cấu hình hệ thống, đơn vị tiền tệ
/// </summary>
[Collection("CSDL")]
public class NoiDungTest
{
    /// <summary>
    /// Inserts a news item under the given category and returns the ID that ThemMoi reports; its
    /// fixed ChiTiet "Nội dung" is what 195 expects to survive an edit.
    /// </summary>
    private static long TaoTin(long loaiTinID, string tieuDe)
    {
        return TinTuc_BLL.ThemMoi(new TinTuc { LoaiTin_ID = loaiTinID, TieuDe = tieuDe, GioiThieu = "Tóm tắt", Anh = "tin.jpg", ChiTiet = "Nội dung" });
    }

    [Fact]
    public void LoaiTinTuc_ThemSuaXoa_DemSoTin()
    {
        long _loaiTinID = LoaiTinTuc_BLL.ThemMoi(new LoaiTinTuc { Ten = "Thị trường" });
        TaoTin(_loaiTinID, "Giá xe tháng này");
        LoaiTinTuc_BLL.Sua(new LoaiTinTuc { ID = _loaiTinID, Ten = "Thị trường xe" });

        LoaiTinTuc _loaiTin = LoaiTinTuc_BLL.LayRaTheoID(_loaiTinID);
        Assert.Equal("Thị trường xe", _loaiTin.Ten);
        // SoTin counts the category's news items: the single TaoTin call at 170 makes it 1.
        Assert.Equal(1, _loaiTin.SoTin);
        // Greater-or-equal, because the insert and the rename can land on the same timestamp.
        Assert.True(_loaiTin.NgaySua >= _loaiTin.NgayThem);
        // CoDong scans the first table of the DataSet for a row whose ID column converts to this
        // value.
        Assert.True(MayChuCSDL.CoDong(LoaiTinTuc_BLL.LayRaTatCa(), _loaiTinID));

        LoaiTinTuc_BLL.Xoa(_loaiTinID);
        // A lookup for a deleted or unknown ID is expected to return an empty object with ID 0,
        // not null.
        Assert.Equal(0, LoaiTinTuc_BLL.LayRaTheoID(_loaiTinID).ID);
    }

    [Fact]
    public void TinTuc_ThemSuaXoa_TinMoiNhatVaTinKhac()
    {
        long _loaiTinID = LoaiTinTuc_BLL.ThemMoi(new LoaiTinTuc { Ten = "Khuyến mãi" });
        // _tinMoi is inserted second, which makes it the newer item in each newest-first list
        // checked below.
        long _tinCu = TaoTin(_loaiTinID, "Tin cũ"), _tinMoi = TaoTin(_loaiTinID, "Tin mới");
        TinTuc _tinTuc = TinTuc_BLL.LayRaTheoID(_tinCu);
        _tinTuc.TieuDe = "Tin cũ, đã sửa";
        // Sua gets the full object read at 188, so the untouched ChiTiet and LoaiTin_ID are
        // written back unchanged and checked at 194 and 195.
        TinTuc_BLL.Sua(_tinTuc);

        _tinTuc = TinTuc_BLL.LayRaTheoID(_tinCu);
        Assert.Equal("Tin cũ, đã sửa", _tinTuc.TieuDe);
        Assert.Equal(_loaiTinID, _tinTuc.LoaiTin_ID);
        Assert.Equal("Nội dung", _tinTuc.ChiTiet);
        Assert.Equal(0, _tinTuc.SoLuotXem);
        // LayRaTheoIDBoiClient counts a view and returns the already raised value, 0 to 1, while
        // the plain LayRaTheoID at 196 and 198 leaves the count alone.
        Assert.Equal(1, TinTuc_BLL.LayRaTheoIDBoiClient(_tinCu).SoLuotXem);
        Assert.Equal(1, TinTuc_BLL.LayRaTheoID(_tinCu).SoLuotXem);
        Assert.True(MayChuCSDL.CoDong(TinTuc_BLL.LayRaTatCa(), _tinCu));
        int _tongSo;
        // Arguments are category, page number and page size; _tongSo is the count for the whole
        // category, 2, whatever the page size.
        DataSet _trang = TinTuc_BLL.LayRaTheoLoaiTinTuc(_loaiTinID, 1, 10, out _tongSo);
        Assert.Equal(2, _tongSo);
        Assert.Equal(new[] { _tinMoi, _tinCu }, _trang.Tables[0].Rows.Cast<DataRow>().Select(r => (long)r["ID"]));
        // LayRaMoiNhat is not limited to the category, so this holds only because nothing else is
        // inserted after _tinMoi while the collection runs this test.
        Assert.Equal(_tinMoi, TinTuc_BLL.LayRaMoiNhat().ID);
        DataSet _top6 = TinTuc_BLL.LayRaTop6();
        Assert.True(_top6.Tables[0].Rows.Count <= 6);
        Assert.Equal(_tinMoi, (long)_top6.Tables[0].Rows[0]["ID"]);
        // LayRa6TinMoi is expected to start with _tinCu, the item edited at 190 and viewed at 197,
        // so its ordering differs from LayRaTop6 at 207.
        Assert.Equal(_tinCu, (long)TinTuc_BLL.LayRa6TinMoi().Tables[0].Rows[0]["ID"]);
        // LayRa5TinKhac returns at most five items other than the given one: _tinMoi must be
        // missing and _tinCu, from the same category, present.
        DataSet _tinKhac = TinTuc_BLL.LayRa5TinKhac(_tinMoi);
        Assert.True(_tinKhac.Tables[0].Rows.Count <= 5);
        Assert.False(MayChuCSDL.CoDong(_tinKhac, _tinMoi));
        Assert.True(MayChuCSDL.CoDong(_tinKhac, _tinCu));

        TinTuc_BLL.Xoa(_tinCu);
        Assert.Equal(0, TinTuc_BLL.LayRaTheoID(_tinCu).ID);
        Assert.False(MayChuCSDL.CoDong(TinTuc_BLL.LayRaTatCa(), _tinCu));
    }

    [Fact]
    public void SlideAnh_ThemSuaXoa()
    {
        long _slideID = SlideAnh_BLL.ThemMoi(new SlideAnh { Anh = "slide1.jpg" });
        SlideAnh_BLL.Sua(new SlideAnh { ID = _slideID, Anh = "slide2.jpg" });

        Assert.Equal("slide2.jpg", SlideAnh_BLL.LayRaTheoID(_slideID).Anh);
        Assert.True(MayChuCSDL.CoDong(SlideAnh_BLL.LayRaTatCa(), _slideID));
        SlideAnh_BLL.Xoa(_slideID);
        // The empty object for a missing slide carries "" in Anh, not null.
        Assert.Equal("", SlideAnh_BLL.LayRaTheoID(_slideID).Anh);
    }

    [Fact]
    public void DoiTac_ThemSuaXoa()
    {
        long _doiTacID = DoiTac_BLL.ThemMoi(new DoiTac { Ten = "Castrol", Anh = "castrol.png", Website = "castrol.com", SoThuTu = 1 });
        DoiTac_BLL.Sua(new DoiTac { ID = _doiTacID, Ten = "Castrol BP", Anh = "castrol.png", Website = "castrol.com.vn", SoThuTu = 2 });

        DoiTac _doiTac = DoiTac_BLL.LayRaTheoID(_doiTacID);
        Assert.Equal("Castrol BP", _doiTac.Ten);
        Assert.Equal("castrol.com.vn", _doiTac.Website);
        Assert.Equal(2, _doiTac.SoThuTu);
        Assert.True(MayChuCSDL.CoDong(DoiTac_BLL.LayRaTatCa(), _doiTacID));
        DoiTac_BLL.Xoa(_doiTacID);
        Assert.Equal("", DoiTac_BLL.LayRaTheoID(_doiTacID).Ten);
    }

    [Fact]
    public void LienHe_ThemSuaXoa_PhanTrang()
    {
        long _lienHeID = LienHe_BLL.ThemMoi(new LienHe { Ten = "Lê Văn Cường", Email = "cuong@example.com", YeuCau = "Báo giá lốp" });
        LienHe_BLL.Sua(new LienHe { ID = _lienHeID, Ten = "Lê Văn Cường", DiDong = "0912345678", YeuCau = "Báo giá lốp và mâm" });

        LienHe _lienHe = LienHe_BLL.LayRaTheoID(_lienHeID);
        Assert.Equal("0912345678", _lienHe.DiDong);
        Assert.Equal("Báo giá lốp và mâm", _lienHe.YeuCau);
        int _tongSo;
        // Page 1 of size 1 holds the contact just inserted, and _tongSo is the total over every
        // contact in the shared table.
        DataSet _trang = LienHe_BLL.LayRaTatCa(1, 1, out _tongSo);
        Assert.Equal(_lienHeID, (long)_trang.Tables[0].Rows[0]["ID"]);
        LienHe_BLL.Xoa(_lienHeID);
        int _tongSoSau;
        LienHe_BLL.LayRaTatCa(1, 1, out _tongSoSau);
        // Only the drop of one is checked, since other tests' rows make the absolute total
        // unknown.
        Assert.Equal(_tongSo - 1, _tongSoSau);
        Assert.Equal("", LienHe_BLL.LayRaTheoID(_lienHeID).Ten);
    }

    [Fact]
    public void HoTroTrucTuyen_ThemSuaXoa()
    {
        long _hoTroID = HoTroTrucTuyen_BLL.ThemMoi(new HoTroTrucTuyen { Ten = "Phạm Dũng", ChucVu = "Kinh doanh", NickYahoo = "dung.yh", DienThoai = "0987654321", NickSkype = "dung.sk" });
        HoTroTrucTuyen_BLL.Sua(new HoTroTrucTuyen { ID = _hoTroID, Ten = "Phạm Dũng", ChucVu = "Kỹ thuật", NickSkype = "dung.kt" });

        HoTroTrucTuyen _hoTro = HoTroTrucTuyen_BLL.LayRaTheoID(_hoTroID);
        Assert.Equal("Kỹ thuật", _hoTro.ChucVu);
        Assert.Equal("dung.kt", _hoTro.NickSkype);
        // NickYahoo, left unset at 269, reads back as "" rather than the value from 268, so Sua
        // writes every field.
        Assert.Equal("", _hoTro.NickYahoo);
        Assert.True(MayChuCSDL.CoDong(HoTroTrucTuyen_BLL.LayRaTatCa(), _hoTroID));
        HoTroTrucTuyen_BLL.Xoa(_hoTroID);
        Assert.Equal("", HoTroTrucTuyen_BLL.LayRaTheoID(_hoTroID).Ten);
    }

    [Fact]
    public void TrangDong_ThemSuaXoa_TheoTen()
    {
        // TrangDong is keyed by its Ten string; the Guid suffix keeps the key from colliding with
        // pages left by other tests or runs.
        string _ten = "gioi-thieu-" + Guid.NewGuid().ToString("N");
        TrangDong_BLL.ThemMoi(new TrangDong { Ten = _ten, TieuDe = "Giới thiệu", ChiTiet = "Về chúng tôi" });
        TrangDong_BLL.Sua(new TrangDong { Ten = _ten, TieuDe = "Giới thiệu công ty", ChiTiet = "Thành lập năm 2010" });

        TrangDong _trang = TrangDong_BLL.LayRaTheoID(_ten);
        Assert.Equal("Giới thiệu công ty", _trang.TieuDe);
        Assert.Equal("Thành lập năm 2010", _trang.ChiTiet);
        // The list is searched by its Ten column because this table has no numeric ID for CoDong
        // to match.
        Assert.Contains(TrangDong_BLL.LayRaTatCa().Tables[0].Rows.Cast<DataRow>(), r => (string)r["Ten"] == _ten);
        TrangDong_BLL.Xoa(_ten);
        Assert.Equal("", TrangDong_BLL.LayRaTheoID(_ten).Ten);
    }

    [Fact]
    public void CauHinhHeThong_ThemSuaXoa_TheoKhoa()
    {
        string _khoa = "SoSanPhamMotTrang-" + Guid.NewGuid().ToString("N");
        CauHinhHeThong_BLL.ThemMoi(new CauHinhHeThong { TenKhoa = _khoa, GiaTriKhoa = "12" });
        CauHinhHeThong_BLL.Sua(new CauHinhHeThong { TenKhoa = _khoa, GiaTriKhoa = "20" });

        Assert.Equal("20", CauHinhHeThong_BLL.LayRaTheoKhoa(_khoa).GiaTriKhoa);
        CauHinhHeThong_BLL.Xoa(_khoa);
        Assert.Equal("", CauHinhHeThong_BLL.LayRaTheoKhoa(_khoa).GiaTriKhoa);
    }

    [Fact]
    public void DonViTienTe_ThemSuaXoa_SuaTheoID_XoaLogic()
    {
        string _tieuDe = "USD-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        int _donViID = DonViTienTe_BLL.ThemMoi(new DonViTienTe { TieuDe = _tieuDe, GhiChu = "Đô la" });
        // A second unit with the same TieuDe is accepted and gets its own ID; Sua at 313 picks its
        // row by ID, so this one keeps GhiChu "Đô la" (318).
        int _donViCungTenID = DonViTienTe_BLL.ThemMoi(new DonViTienTe { TieuDe = _tieuDe, GhiChu = "Đô la" });
        DonViTienTe_BLL.Sua(new DonViTienTe { ID = _donViID, TieuDe = _tieuDe + "-US", GhiChu = "Đô la Mỹ" });

        DonViTienTe _donVi = DonViTienTe_BLL.LayRaTheoID(_donViID);
        Assert.Equal(_tieuDe + "-US", _donVi.TieuDe);
        Assert.Equal("Đô la Mỹ", _donVi.GhiChu);
        Assert.Equal("Đô la", DonViTienTe_BLL.LayRaTheoID(_donViCungTenID).GhiChu);
        DonViTienTe_BLL.Xoa(_donViCungTenID);
        Assert.True(MayChuCSDL.CoDong(DonViTienTe_BLL.LayRaTatCa(), _donViID));
        // XoaLogic takes the whole object and only marks it: the unit leaves LayRaTatCa, yet
        // LayRaTheoID still returns it with CoXoa true until Xoa at 324 removes the row.
        DonViTienTe_BLL.XoaLogic(_donVi);
        Assert.False(MayChuCSDL.CoDong(DonViTienTe_BLL.LayRaTatCa(), _donViID));
        Assert.True(DonViTienTe_BLL.LayRaTheoID(_donViID).CoXoa);
        DonViTienTe_BLL.Xoa(_donViID);
        Assert.Equal(0, DonViTienTe_BLL.LayRaTheoID(_donViID).ID);
    }

    [Fact]
    public void LayRaTheoID_KhongCo_TraVeDoiTuongRong()
    {
        // Each keyed lookup given a key with no row, -1 or "khong-co", is expected to return a
        // non-null object with ID 0 and empty strings.
        Assert.Equal("", HangXe_BLL.LayRaTheoID(-1).Ten);
        Assert.Equal(0, NhomLoaiSanPham_BLL.LayRaTheoID(-1).ID);
        SanPham _sanPham = SanPham_BLL.LayRaTheoIDBoiClient(-1);
        Assert.Equal(0, _sanPham.ID);
        Assert.Equal("", _sanPham.Ten);
        Assert.Equal(0, TinTuc_BLL.LayRaTheoIDBoiClient(-1).ID);
        DonHang _donHang = DonHang_BLL.LayRaTheoID(-1);
        Assert.Equal(0, _donHang.SanPham_ID);
        Assert.Equal("", _donHang.TenSP);
        Assert.Equal("", TrangDong_BLL.LayRaTheoID("khong-co").TieuDe);
        Assert.Equal("", CauHinhHeThong_BLL.LayRaTheoKhoa("khong-co").TenKhoa);
    }

    [Fact]
    public void DataProvider_LenhLoi_VanDongKetNoi()
    {
        SqlCommand _lenhThieuThamSo = new SqlCommand("DonViTienTe_Delete") { CommandType = CommandType.StoredProcedure };
        Assert.Throws<SqlException>(() => DataProvider.ExecuteNoneQuery(_lenhThieuThamSo));
        // The command had no connection when built, so reading Connection.State needs DataProvider
        // to have attached one; Closed shows it was closed although the call threw.
        Assert.Equal(ConnectionState.Closed, _lenhThieuThamSo.Connection.State);

        // MAX over no rows gives NULL, given no row has a negative ID; ExecuteScalar is expected
        // to throw FormatException on it and still close the connection.
        SqlCommand _lenhKhongCoSo = new SqlCommand("SELECT MAX(ID) FROM DonViTienTe WHERE ID < 0");
        Assert.Throws<FormatException>(() => DataProvider.ExecuteScalar(_lenhKhongCoSo));
        Assert.Equal(ConnectionState.Closed, _lenhKhongCoSo.Connection.State);
    }
}
