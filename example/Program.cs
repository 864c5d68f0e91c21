/*
 * Creates one record of each kind through the *_BLL classes, and each ThemMoi result becomes the
 * ID that the next record points to: HangXe before DongXe, and NhomLoaiSanPham before LoaiSanPham
 * before SanPham. The SanPham is then linked to the DongXe and read back as a page. Next a DonHang
 * is placed for it and read back. Last, a ProfileCommon is saved and reloaded. The order of steps
 * matters, because each later step uses IDs returned by earlier ones.
 */
using System;
using System.Data;

/// <summary>
/// Ví dụ: làm phần việc của trang web, gọi các lớp *_BLL như một trang gọi
/// </summary>
class Program
{
    static void Main()
    {
        HangXe _hangXe = new HangXe();
        _hangXe.Ten = "Toyota";
        _hangXe.SoThuTu = 1;
        // The ID returned by ThemMoi is kept on the object because DongXe.HangXe_ID and the later
        // paging call both need it.
        _hangXe.ID = HangXe_BLL.ThemMoi(_hangXe);

        DongXe _dongXe = new DongXe();
        _dongXe.HangXe_ID = _hangXe.ID;
        _dongXe.Ten = "Camry";
        _dongXe.SoThuTu = 1;
        _dongXe.ID = DongXe_BLL.ThemMoi(_dongXe);

        NhomLoaiSanPham _nhomLoaiSanPham = new NhomLoaiSanPham();
        _nhomLoaiSanPham.TieuDe = "Phụ tùng";
        _nhomLoaiSanPham.ID = NhomLoaiSanPham_BLL.ThemMoi(_nhomLoaiSanPham);

        LoaiSanPham _loaiSanPham = new LoaiSanPham();
        _loaiSanPham.NLSP_ID = _nhomLoaiSanPham.ID;
        _loaiSanPham.TieuDe = "Lốp xe";
        _loaiSanPham.ID = LoaiSanPham_BLL.ThemMoi(_loaiSanPham);

        SanPham _sanPham = new SanPham();
        _sanPham.LSP_ID = _loaiSanPham.ID;
        _sanPham.Ten = "Lốp Michelin 215/55R17";
        _sanPham.AnhDaiDien = "lop-michelin.jpg";
        _sanPham.GiaBan = 2450000.50m;
        _sanPham.SoLuong = 40;
        _sanPham.ID = SanPham_BLL.ThemMoi(_sanPham);

        //Xếp sản phẩm vào dòng xe của hãng
        HangXe_BLL.ThemSanPhamVaoDongXe(_sanPham.ID.ToString(), _hangXe.ID + ";" + _dongXe.ID, "");

        int _tongSo;
        // The printed count is _tongSo as SanPham_BLL reports it through the out parameter, not
        // the number of rows in Tables[0]; the arguments 1 and 10 follow that method's signature.
        DataSet _trang = SanPham_BLL.LayRaTheoHangVaDongXe(_hangXe.ID, _dongXe.ID, 1, 10, out _tongSo);
        Console.WriteLine("Sản phẩm của dòng xe {0} {1}: {2}", _hangXe.Ten, _dongXe.Ten, _tongSo);
        foreach (DataRow _dong in _trang.Tables[0].Rows)
        {
            Console.WriteLine("  #{0} {1}, giá {2}", _dong["ID"], _dong["Ten"], _dong["GiaBan"]);
        }

        DonHang _donHang = new DonHang();
        _donHang.SanPham_ID = _sanPham.ID;
        _donHang.SoLuong = 4;
        _donHang.GiaBan = _sanPham.GiaBan;
        // ThanhToan is not derived anywhere else here, so it has to agree with SoLuong by hand:
        // 2450000.50 × 4 = 9802002.00.
        _donHang.ThanhToan = _sanPham.GiaBan * 4;
        _donHang.TenKhach = "Nguyễn Văn An";
        _donHang.Email = "an@example.com";
        _donHang.DiaChi = "12 Láng Hạ, Hà Nội";
        long _donHangID = DonHang_BLL.ThemMoi(_donHang);

        // TenSP and AnhSP were never set on _donHang, so what they print comes only from what
        // DonHang_BLL.LayRaTheoID fills in.
        DonHang _donHangDaLuu = DonHang_BLL.LayRaTheoID(_donHangID);
        Console.WriteLine("Đơn hàng #{0}: {1} x {2} ({3}), thanh toán {4}, khách {5}", _donHangDaLuu.ID,
            _donHangDaLuu.SoLuong, _donHangDaLuu.TenSP, _donHangDaLuu.AnhSP, _donHangDaLuu.ThanhToan, _donHangDaLuu.TenKhach);

        //Phần việc của máy chủ web: ASP.NET tìm lớp ProfileCommon trong mã đã biên dịch của site
        AppDomain.CurrentDomain.TypeResolve += (sender, args) => typeof(ProfileCommon).Assembly;

        //Hồ sơ của thành viên đã đăng nhập, như trang gọi Profile.GetProfile
        ProfileCommon _hoSo = new ProfileCommon().GetProfile("nguyenvanan");
        // The profile fields are copied from the order; the reload at 76 goes through a new
        // ProfileCommon, so it shows these values only as far as Save stored them.
        _hoSo.FullName = _donHang.TenKhach;
        _hoSo.City = "Hà Nội";
        _hoSo.Email = _donHang.Email;
        _hoSo.Money = 12.5m;
        _hoSo.Save();

        ProfileCommon _hoSoDaLuu = new ProfileCommon().GetProfile("nguyenvanan");
        Console.WriteLine("Hồ sơ của {0}: {1} / {2} / {3}, số dư {4}", "nguyenvanan",
            _hoSoDaLuu.FullName, _hoSoDaLuu.City, _hoSoDaLuu.Email, _hoSoDaLuu.Money);
    }
}
