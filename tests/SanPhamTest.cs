/*
 * Checks HangXe, DongXe, NhomLoaiSanPham, LoaiSanPham, SanPham and DonHang through their business
 * classes on the database shared by the CSDL collection. The helpers build fresh rows for each
 * test, either a NhomLoaiSanPham, LoaiSanPham and SanPham chain or a HangXe with its DongXe, and
 * HangXe_BLL.ThemSanPhamVaoDongXe links products to HangXe and DongXe rows. Tests then read
 * derived counts such as SoDongXe and SoSanPham, paged lists with their totals, and the effect of
 * XoaLogic, which hides a row from lists, counts and statistics while LayRaTheoID still returns it
 * with CoXoa set. Totals that other tests also change are compared as differences.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

/// <summary>
/// Hãng xe, dòng xe, nhóm loại, loại sản phẩm, sản phẩm và đơn hàng
/// </summary>
[Collection("CSDL")]
public class SanPhamTest
{
    private static long TaoNhom()
    {
        // Each call makes a new group with the same fixed values, told apart only by the returned
        // ID; 491 and 492 expect MoTa and SoThuTu from here to survive an edit.
        return NhomLoaiSanPham_BLL.ThemMoi(new NhomLoaiSanPham { TieuDe = "Phụ kiện", MoTa = "Phụ kiện ô tô", SoThuTu = 2 });
    }

    private static long TaoLoai(long nlspID)
    {
        return LoaiSanPham_BLL.ThemMoi(new LoaiSanPham { NLSP_ID = nlspID, TieuDe = "Camera hành trình", SoThuTu = 1 });
    }

    private static long TaoSanPham(long lspID, string ten)
    {
        // Tests pass 0 for lspID when the product's LoaiSanPham plays no part in what they check.
        return SanPham_BLL.ThemMoi(new SanPham { LSP_ID = lspID, Ten = ten, GiaBan = 1990000.5m, DonViTienTeID = 1 });
    }

    private static long TaoHangXe()
    {
        // The name repeats, so two calls give two rows told apart only by ID, as at 420.
        return HangXe_BLL.ThemMoi(new HangXe { Ten = "Honda", SoThuTu = 3 });
    }

    private static long TaoDongXe(long hangXeID, string ten)
    {
        return DongXe_BLL.ThemMoi(new DongXe { HangXe_ID = hangXeID, Ten = ten, SoThuTu = 1 });
    }

    [Fact]
    public void HangXe_ThemSuaXoa_DemDongXeVaSanPham()
    {
        long _hangXeID = TaoHangXe();
        long _dongXeID = TaoDongXe(_hangXeID, "Civic");
        // ThemSanPhamVaoDongXe takes the product ID as a string, then "HangXe_ID;DongXe_ID" pairs,
        // then HangXe IDs linked without any DongXe.
        HangXe_BLL.ThemSanPhamVaoDongXe(TaoSanPham(0, "Gạt mưa").ToString(), _hangXeID + ";" + _dongXeID, "");
        HangXe_BLL.Sua(new HangXe { ID = _hangXeID, Ten = "Honda Việt Nam", SoThuTu = 4 });

        HangXe _hangXe = HangXe_BLL.LayRaTheoID(_hangXeID);
        Assert.Equal("Honda Việt Nam", _hangXe.Ten);
        Assert.Equal(4, _hangXe.SoThuTu);
        // Both counts come through the link made at 398: one DongXe under the HangXe and one
        // product linked to it.
        Assert.Equal(1, _hangXe.SoDongXe);
        Assert.Equal(1, _hangXe.SoSanPham);
        Assert.True(MayChuCSDL.CoDong(HangXe_BLL.LayRaTatCa(), _hangXeID));
        // Tables[0] of this DataSet holds HangXe rows and Tables[1] DongXe rows carrying
        // HangXe_ID.
        DataSet _hangVaDong = HangXe_BLL.LayRaTatCaHangXeVaDongXe();
        Assert.True(MayChuCSDL.CoDong(_hangVaDong, _hangXeID));
        Assert.Contains(_hangVaDong.Tables[1].Rows.Cast<DataRow>(), r => (long)r["ID"] == _dongXeID && (long)r["HangXe_ID"] == _hangXeID);

        HangXe_BLL.Xoa(_hangXeID);
        Assert.Equal(0, HangXe_BLL.LayRaTheoID(_hangXeID).ID);
        Assert.False(MayChuCSDL.CoDong(HangXe_BLL.LayRaTatCa(), _hangXeID));
        // Deleting the HangXe is expected to remove its DongXe as well.
        Assert.Equal(0, DongXe_BLL.LayRaTheoID(_dongXeID).ID);
    }

    [Fact]
    public void ThemSanPhamVaoDongXe_XepTheoDongXeVaCaHang_ThayCachXepCu()
    {
        long _hangA = TaoHangXe(), _hangB = TaoHangXe();
        long _dongA1 = TaoDongXe(_hangA, "City"), _dongA2 = TaoDongXe(_hangA, "CR-V");
        long _sanPhamID = TaoSanPham(0, "Thảm lót sàn");
        int _tongSo;

        // The HangXe ID given in the third argument is stored as a pair with DongXe_ID 0, as 428
        // expects.
        HangXe_BLL.ThemSanPhamVaoDongXe(_sanPhamID.ToString(), _hangA + ";" + _dongA1, _hangB.ToString());
        // Both sides are sorted because row order is not part of what is checked.
        var _cachXep = HangXe_BLL.LayRaHangXeVaDongXeCuaSanPham(_sanPhamID).Tables[0].Rows.Cast<DataRow>()
            .Select(r => (long)r["HangXe_ID"] + ";" + (long)r["DongXe_ID"]).OrderBy(s => s);
        Assert.Equal(new[] { _hangA + ";" + _dongA1, _hangB + ";0" }.OrderBy(s => s), _cachXep);
        // Arguments are HangXe, DongXe, page number and page size; DongXe 0 at 431 and 432 matches
        // any link under that HangXe, so the product is found through its _dongA1 pair and through
        // its HangXe-only pair.
        Assert.True(MayChuCSDL.CoDong(SanPham_BLL.LayRaTheoHangVaDongXe(_hangA, _dongA1, 1, 10, out _tongSo), _sanPhamID));
        Assert.Equal(1, _tongSo);
        Assert.True(MayChuCSDL.CoDong(SanPham_BLL.LayRaTheoHangVaDongXe(_hangA, 0, 1, 10, out _tongSo), _sanPhamID));
        Assert.True(MayChuCSDL.CoDong(SanPham_BLL.LayRaTheoHangVaDongXe(_hangB, 0, 1, 10, out _tongSo), _sanPhamID));
        SanPham_BLL.LayRaTheoHangVaDongXe(_hangA, _dongA2, 1, 10, out _tongSo);
        // _dongA2 has no product linked yet, so its total is 0.
        Assert.Equal(0, _tongSo);

        // A second call replaces the product's earlier links instead of adding to them: only the
        // _dongA2 pair is left, and the HangXe-only link to _hangB is gone (439-440).
        HangXe_BLL.ThemSanPhamVaoDongXe(_sanPhamID.ToString(), _hangA + ";" + _dongA2, "");
        DataRow _dong = Assert.Single(HangXe_BLL.LayRaHangXeVaDongXeCuaSanPham(_sanPhamID).Tables[0].Rows.Cast<DataRow>());
        Assert.Equal(_dongA2, (long)_dong["DongXe_ID"]);
        SanPham_BLL.LayRaTheoHangVaDongXe(_hangB, 0, 1, 10, out _tongSo);
        Assert.Equal(0, _tongSo);
    }

    [Fact]
    public void ThemSanPhamVaoDongXe_DanhSachRong_BoHetCachXep()
    {
        long _hangXeID = TaoHangXe();
        long _sanPhamID = TaoSanPham(0, "Nước hoa xe");
        HangXe_BLL.ThemSanPhamVaoDongXe(_sanPhamID.ToString(), "", _hangXeID.ToString());

        // Empty second and third arguments remove every link the product had, so SoSanPham of the
        // HangXe falls back to 0.
        HangXe_BLL.ThemSanPhamVaoDongXe(_sanPhamID.ToString(), "", "");
        Assert.Empty(HangXe_BLL.LayRaHangXeVaDongXeCuaSanPham(_sanPhamID).Tables[0].Rows);
        Assert.Equal(0, HangXe_BLL.LayRaTheoID(_hangXeID).SoSanPham);
    }

    [Fact]
    public void DongXe_ThemSuaXoa_PhanTrangTheoHang()
    {
        long _hangXeID = TaoHangXe();
        long _dongCu = TaoDongXe(_hangXeID, "Jazz"), _dongMoi = TaoDongXe(_hangXeID, "Accord");
        HangXe_BLL.ThemSanPhamVaoDongXe(TaoSanPham(0, "Đèn LED").ToString(), _hangXeID + ";" + _dongCu, "");
        DongXe_BLL.Sua(new DongXe { ID = _dongCu, HangXe_ID = _hangXeID, Ten = "Jazz RS", SoThuTu = 5 });

        DongXe _dongXe = DongXe_BLL.LayRaTheoID(_dongCu);
        Assert.Equal("Jazz RS", _dongXe.Ten);
        Assert.Equal(_hangXeID, _dongXe.HangXe_ID);
        Assert.Equal(5, _dongXe.SoThuTu);
        Assert.Equal(1, _dongXe.SoSanPham);
        Assert.True(MayChuCSDL.CoDong(DongXe_BLL.LayRaTatCa(), _dongCu));
        int _tongSo;
        // Arguments are HangXe, page number and page size: page 1 of size 1 holds only _dongMoi
        // while the total stays 2.
        DataSet _trang = DongXe_BLL.LayRaTatCa_PhanTrang(_hangXeID, 1, 1, out _tongSo);
        Assert.Equal(2, _tongSo);
        Assert.Equal(_dongMoi, (long)Assert.Single(_trang.Tables[0].Rows.Cast<DataRow>())["ID"]);

        DongXe_BLL.Xoa(_dongCu);
        Assert.Equal(0, DongXe_BLL.LayRaTheoID(_dongCu).ID);
        // With _dongCu deleted, the HangXe counts one DongXe, _dongMoi.
        Assert.Equal(1, HangXe_BLL.LayRaTheoID(_hangXeID).SoDongXe);
    }

    [Fact]
    public void NhomLoaiSanPham_ThemSuaXoa_XoaLogicAnKhoiDanhSach()
    {
        long _nhomID = TaoNhom();
        long _loaiID = TaoLoai(_nhomID);
        TaoSanPham(_loaiID, "Camera 4K");
        NhomLoaiSanPham _nhom = NhomLoaiSanPham_BLL.LayRaTheoID(_nhomID);
        _nhom.TieuDe = "Phụ kiện điện tử";
        // Sua gets the object read at 485, so MoTa and SoThuTu from TaoNhom are written back
        // unchanged.
        NhomLoaiSanPham_BLL.Sua(_nhom);

        _nhom = NhomLoaiSanPham_BLL.LayRaTheoID(_nhomID);
        Assert.Equal("Phụ kiện điện tử", _nhom.TieuDe);
        Assert.Equal("Phụ kiện ô tô", _nhom.MoTa);
        Assert.Equal(2, _nhom.SoThuTu);
        // Both counts reach through the group's one LoaiSanPham to the one product added at 484.
        Assert.Equal(1, _nhom.SoLoaiSanPham);
        Assert.Equal(1, _nhom.SoSanPham);
        // Tables[0] holds the groups and Tables[1] their LoaiSanPham rows.
        DataSet _nhomVaLoai = NhomLoaiSanPham_BLL.LayRaTatCaNhomVaLoaiSanPham();
        Assert.True(MayChuCSDL.CoDong(_nhomVaLoai, _nhomID));
        Assert.Contains(_nhomVaLoai.Tables[1].Rows.Cast<DataRow>(), r => (long)r["ID"] == _loaiID);
        Assert.True(MayChuCSDL.CoDong(NhomLoaiSanPham_BLL.LayRaTatCa(), _nhomID));

        // XoaLogic hides the group from both lists while LayRaTheoID still returns it with CoXoa
        // true; Xoa at 505 then removes the row.
        NhomLoaiSanPham_BLL.XoaLogic(_nhom);
        Assert.False(MayChuCSDL.CoDong(NhomLoaiSanPham_BLL.LayRaTatCa(), _nhomID));
        Assert.False(MayChuCSDL.CoDong(NhomLoaiSanPham_BLL.LayRaTatCaNhomVaLoaiSanPham(), _nhomID));
        Assert.True(NhomLoaiSanPham_BLL.LayRaTheoID(_nhomID).CoXoa);

        NhomLoaiSanPham_BLL.Xoa(_nhomID);
        Assert.Equal(0, NhomLoaiSanPham_BLL.LayRaTheoID(_nhomID).ID);
    }

    [Fact]
    public void LoaiSanPham_ThemSuaXoa_TheoNhomVaPhanTrang()
    {
        long _nhomID = TaoNhom();
        long _loaiCu = TaoLoai(_nhomID), _loaiMoi = TaoLoai(_nhomID);
        TaoSanPham(_loaiCu, "Camera lùi");
        LoaiSanPham _loai = LoaiSanPham_BLL.LayRaTheoID(_loaiCu);
        _loai.MoTa = "Camera trước và sau";
        LoaiSanPham_BLL.Sua(_loai);

        _loai = LoaiSanPham_BLL.LayRaTheoID(_loaiCu);
        Assert.Equal(_nhomID, _loai.NLSP_ID);
        Assert.Equal("Camera trước và sau", _loai.MoTa);
        Assert.Equal(1, _loai.SoSanPham);
        Assert.True(_loai.NgayCapNhapCuoi >= _loai.NgayTaoMoi);
        Assert.True(MayChuCSDL.CoDong(LoaiSanPham_BLL.LayRaTatCa(), _loaiCu));
        // Both fresh LoaiSanPham rows of the group are listed.
        Assert.Equal(2, LoaiSanPham_BLL.LayRaTheoNLSP(_nhomID).Tables[0].Rows.Count);
        int _tongSo;
        // Arguments are group, page number and page size: page 2 of size 1 holds _loaiCu, so page
        // 1 holds the later-created _loaiMoi and the total is 2.
        DataSet _trang = LoaiSanPham_BLL.LayRaTatCa_PhanTrang(_nhomID, 2, 1, out _tongSo);
        Assert.Equal(2, _tongSo);
        Assert.Equal(_loaiCu, (long)Assert.Single(_trang.Tables[0].Rows.Cast<DataRow>())["ID"]);

        LoaiSanPham_BLL.XoaLogic(_loai);
        Assert.False(MayChuCSDL.CoDong(LoaiSanPham_BLL.LayRaTatCa(), _loaiCu));
        // After XoaLogic, _loaiCu is gone from LayRaTheoNLSP as well as LayRaTatCa; _loaiMoi is
        // removed with a hard Xoa instead.
        Assert.False(MayChuCSDL.CoDong(LoaiSanPham_BLL.LayRaTheoNLSP(_nhomID), _loaiCu));
        Assert.True(LoaiSanPham_BLL.LayRaTheoID(_loaiCu).CoXoa);
        LoaiSanPham_BLL.Xoa(_loaiMoi);
        Assert.Equal(0, LoaiSanPham_BLL.LayRaTheoID(_loaiMoi).ID);
    }

    [Fact]
    public void SanPham_ThemSuaXoa_TimKiemVaLuotXem()
    {
        // "Z" plus eight hex digits makes a keyword that other products' names are unlikely to
        // contain, so the search at 567 expects a total of exactly 1.
        string _tuKhoa = "Z" + Guid.NewGuid().ToString("N").Substring(0, 8);
        long _loaiID = TaoLoai(TaoNhom());
        long _khacID = TaoSanPham(_loaiID, "Bơm lốp");
        // The 5000-character ThongTinChiTiet is checked at 561 to come back at full length.
        long _sanPhamID = SanPham_BLL.ThemMoi(new SanPham
        {
            LSP_ID = _loaiID, Ten = "Camera " + _tuKhoa, GioiThieu = "Ghi hình 4K", AnhDaiDien = "camera.jpg",
            NhaSanXuat = "Vietmap", TinhTrang = "Còn hàng", SoLuong = 12, GiaBan = 3250000.75m, DonViTienTeID = 2,
            ThongTinChiTiet = new string('x', 5000)
        });
        SanPham _sanPham = SanPham_BLL.LayRaTheoID(_sanPhamID);
        _sanPham.SoLuong = 11;
        // Sua gets the full object read at 551, so only SoLuong changes, 12 to 11.
        SanPham_BLL.Sua(_sanPham);

        _sanPham = SanPham_BLL.LayRaTheoID(_sanPhamID);
        Assert.Equal("Camera " + _tuKhoa, _sanPham.Ten);
        Assert.Equal("Vietmap", _sanPham.NhaSanXuat);
        Assert.Equal(11, _sanPham.SoLuong);
        Assert.Equal(3250000.75m, _sanPham.GiaBan);
        Assert.Equal(2, _sanPham.DonViTienTeID);
        Assert.Equal(5000, _sanPham.ThongTinChiTiet.Length);
        Assert.True(MayChuCSDL.CoDong(SanPham_BLL.LayRaTatCa(), _sanPhamID));
        // LayRaCacSanPhamKhac leaves out the given product and includes _khacID, which shares its
        // LoaiSanPham.
        DataSet _khac = SanPham_BLL.LayRaCacSanPhamKhac(_sanPhamID);
        Assert.True(MayChuCSDL.CoDong(_khac, _khacID));
        Assert.False(MayChuCSDL.CoDong(_khac, _sanPhamID));
        int _tongSo;
        // The name holds an uppercase Z and the search term a lowercase z, so the match is
        // expected to ignore case.
        DataSet _timThay = SanPham_BLL.LayRaTheoTuKhoa(_tuKhoa.ToLower(), 1, 10, out _tongSo);
        Assert.Equal(1, _tongSo);
        Assert.True(MayChuCSDL.CoDong(_timThay, _sanPhamID));

        //khách xem thì tăng lượt xem, quản trị xem thì không
        Assert.Equal(1, SanPham_BLL.LayRaTheoIDBoiClient(_sanPhamID).SoLuotXem);
        // Each client read returns the value after its own increment: 1, then 2.
        Assert.Equal(2, SanPham_BLL.LayRaTheoIDBoiClient(_sanPhamID).SoLuotXem);
        Assert.Equal(2, SanPham_BLL.LayRaTheoID(_sanPhamID).SoLuotXem);

        SanPham_BLL.Xoa(_sanPhamID);
        Assert.Equal(0, SanPham_BLL.LayRaTheoID(_sanPhamID).ID);
        Assert.False(MayChuCSDL.CoDong(SanPham_BLL.LayRaTatCa(), _sanPhamID));
    }

    [Fact]
    public void SanPham_PhanTrangTheoLoaiTheoNhomVaTatCa()
    {
        long _nhomID = TaoNhom();
        long _loaiA = TaoLoai(_nhomID), _loaiB = TaoLoai(_nhomID);
        // _mot and _hai sit under _loaiA and _ba under _loaiB; _ba is created last.
        long _mot = TaoSanPham(_loaiA, "Một"), _hai = TaoSanPham(_loaiA, "Hai"), _ba = TaoSanPham(_loaiB, "Ba");
        int _tongSo;

        // Arguments are NhomLoaiSanPham, LoaiSanPham, page number and page size; LoaiSanPham 0
        // means the whole group, so 3 count and page 1 of size 2 holds the newest two, _ba then
        // _hai, leaving _mot for page 2.
        DataSet _trang1 = SanPham_BLL.LayRaTheoNLSPVaLSP(_nhomID, 0, 1, 2, out _tongSo);
        Assert.Equal(3, _tongSo);
        Assert.Equal(new[] { _ba, _hai }, _trang1.Tables[0].Rows.Cast<DataRow>().Select(r => (long)r["ID"]));
        DataSet _trang2 = SanPham_BLL.LayRaTheoNLSPVaLSP(_nhomID, 0, 2, 2, out _tongSo);
        Assert.Equal(new[] { _mot }, _trang2.Tables[0].Rows.Cast<DataRow>().Select(r => (long)r["ID"]));
        // Group 0 with _loaiA filters by LoaiSanPham alone: _mot and _hai give 2.
        SanPham_BLL.LayRaTheoNLSPVaLSP(0, _loaiA, 1, 10, out _tongSo);
        Assert.Equal(2, _tongSo);
        // With both 0 every product counts; _ba is the newest overall, and the total is at least 3
        // because other tests' products share the table.
        DataSet _tatCa = SanPham_BLL.LayRaTheoNLSPVaLSP(0, 0, 1, 1, out _tongSo);
        Assert.Equal(_ba, (long)_tatCa.Tables[0].Rows[0]["ID"]);
        Assert.True(_tongSo >= 3);
    }

    [Fact]
    public void SanPham_XoaLogic_AnKhoiDanhSachVaThongKe_VanLayDuocTheoID()
    {
        long _hangXeID = TaoHangXe();
        long _loaiID = TaoLoai(TaoNhom());
        long _sanPhamID = TaoSanPham(_loaiID, "Cảm biến áp suất lốp");
        HangXe_BLL.ThemSanPhamVaoDongXe(_sanPhamID.ToString(), "", _hangXeID.ToString());
        // The product is linked to a HangXe and marked new so that its hiding can be checked in
        // each of those places.
        SanPham_BLL.ThemVaoLoaiSanPhamMoi(_sanPhamID, true);
        long _tong, _moi, _hot, _tongSau, _moiSau;
        // Statistics are read before the soft delete so only their changes are compared; _hot is
        // filled twice because it is not checked.
        SanPham_BLL.LayThongTinThongKe(out _tong, out _moi, out _hot);

        SanPham_BLL.XoaLogic(SanPham_BLL.LayRaTheoID(_sanPhamID));
        int _tongSo;
        Assert.False(MayChuCSDL.CoDong(SanPham_BLL.LayRaTatCa(), _sanPhamID));
        Assert.False(MayChuCSDL.CoDong(SanPham_BLL.LayRaCacSanPhamMoi(), _sanPhamID));
        SanPham_BLL.LayRaTheoNLSPVaLSP(0, _loaiID, 1, 10, out _tongSo);
        Assert.Equal(0, _tongSo);
        SanPham_BLL.LayRaTheoHangVaDongXe(_hangXeID, 0, 1, 10, out _tongSo);
        Assert.Equal(0, _tongSo);
        // Both SoSanPham counts fall to 0, so they skip soft-deleted products.
        Assert.Equal(0, LoaiSanPham_BLL.LayRaTheoID(_loaiID).SoSanPham);
        Assert.Equal(0, HangXe_BLL.LayRaTheoID(_hangXeID).SoSanPham);
        SanPham_BLL.LayThongTinThongKe(out _tongSau, out _moiSau, out _hot);
        Assert.Equal(_tong - 1, _tongSau);
        Assert.Equal(_moi - 1, _moiSau);
        // LayRaTheoID still finds the soft-deleted product, with its ID and CoXoa true.
        SanPham _sanPham = SanPham_BLL.LayRaTheoID(_sanPhamID);
        Assert.Equal(_sanPhamID, _sanPham.ID);
        Assert.True(_sanPham.CoXoa);
    }

    [Fact]
    public void SanPhamMoiVaHot_DanhDauBoDanhDau_ThongKe()
    {
        long _tong, _moi, _hot, _tongSau, _moiSau, _hotSau;
        // Read before the product exists, so each statistic should rise by exactly 1 at 645.
        SanPham_BLL.LayThongTinThongKe(out _tong, out _moi, out _hot);
        long _sanPhamID = TaoSanPham(0, "Phim cách nhiệt");

        SanPham_BLL.ThemVaoLoaiSanPhamMoi(_sanPhamID, true);
        // Marking new twice counts once: _moi rises by 1 at 645, not by 2.
        SanPham_BLL.ThemVaoLoaiSanPhamMoi(_sanPhamID, true);
        SanPham_BLL.ThemVaoLoaiSanPhamHot(_sanPhamID, true);
        Assert.True(SanPham_BLL.KiemtraSanphamMoi(_sanPhamID));
        Assert.True(SanPham_BLL.KiemTraSanPhamHot(_sanPhamID));
        Assert.True(MayChuCSDL.CoDong(SanPham_BLL.LayRaCacSanPhamMoi(), _sanPhamID));
        Assert.True(MayChuCSDL.CoDong(SanPham_BLL.LayRaCacSanPhamHot(), _sanPhamID));
        SanPham_BLL.LayThongTinThongKe(out _tongSau, out _moiSau, out _hotSau);
        Assert.Equal(new[] { _tong + 1, _moi + 1, _hot + 1 }, new[] { _tongSau, _moiSau, _hotSau });

        // Passing false clears the mark; new and hot are kept apart, so the hot mark stays (649)
        // until 651 clears it.
        SanPham_BLL.ThemVaoLoaiSanPhamMoi(_sanPhamID, false);
        Assert.False(SanPham_BLL.KiemtraSanphamMoi(_sanPhamID));
        Assert.True(SanPham_BLL.KiemTraSanPhamHot(_sanPhamID));
        Assert.False(MayChuCSDL.CoDong(SanPham_BLL.LayRaCacSanPhamMoi(), _sanPhamID));
        SanPham_BLL.ThemVaoLoaiSanPhamHot(_sanPhamID, false);
        Assert.False(SanPham_BLL.KiemTraSanPhamHot(_sanPhamID));
        Assert.False(MayChuCSDL.CoDong(SanPham_BLL.LayRaCacSanPhamHot(), _sanPhamID));
    }

    [Fact]
    public void DonHang_ThemSuaXoa_CoTenVaAnhSanPham()
    {
        // Only Ten, AnhDaiDien and GiaBan are set on this product, and the order must show the
        // first two.
        long _sanPhamID = SanPham_BLL.ThemMoi(new SanPham { Ten = "Ắc quy GS", AnhDaiDien = "acquy.jpg", GiaBan = 1800000m });
        long _donHangID = DonHang_BLL.ThemMoi(new DonHang
        {
            SanPham_ID = _sanPhamID, SoLuong = 2, GiaBan = 1800000m, ThanhToan = 3600000m,
            TenKhach = "Trần Thị Bình", Email = "binh@example.com", DienThoai = "0241234567", DiaChi = "Huế", DiDong = "0901234567"
        });
        DonHang _donHang = DonHang_BLL.LayRaTheoID(_donHangID);
        _donHang.SoLuong = 3;
        // ThanhToan is supplied by the test to match SoLuong × GiaBan: 2 × 1,800,000 = 3,600,000
        // at insert, 3 × 1,800,000 = 5,400,000 after the edit.
        _donHang.ThanhToan = 5400000m;
        DonHang_BLL.Sua(_donHang);

        _donHang = DonHang_BLL.LayRaTheoID(_donHangID);
        Assert.Equal(3, _donHang.SoLuong);
        Assert.Equal(5400000m, _donHang.ThanhToan);
        Assert.Equal("Trần Thị Bình", _donHang.TenKhach);
        Assert.Equal("0901234567", _donHang.DiDong);
        // TenSP and AnhSP are never set on the order; they come back from the product row given by
        // SanPham_ID.
        Assert.Equal("Ắc quy GS", _donHang.TenSP);
        Assert.Equal("acquy.jpg", _donHang.AnhSP);
        int _tongSo;
        // Page 1 of size 1 holds the order just made; its total is kept so 684 can check the drop
        // of one.
        DataSet _trang = DonHang_BLL.LayRaTatCa(1, 1, out _tongSo);
        Assert.Equal(_donHangID, (long)_trang.Tables[0].Rows[0]["ID"]);

        DonHang_BLL.Xoa(_donHangID);
        int _tongSoSau;
        DonHang_BLL.LayRaTatCa(1, 1, out _tongSoSau);
        Assert.Equal(_tongSo - 1, _tongSoSau);
        Assert.Equal(0, DonHang_BLL.LayRaTheoID(_donHangID).ID);
    }
}
