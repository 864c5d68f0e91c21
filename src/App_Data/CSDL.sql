-- Cơ sở dữ liệu của web site (SQL Server): các bảng, rồi các stored procedure mà các lớp *_BLL gọi.
-- Mỗi lô lệnh kết thúc bằng GO.

CREATE TABLE HangXe (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Ten nvarchar(200) NOT NULL DEFAULT '',
    SoThuTu bigint NOT NULL DEFAULT 0,
    SoLuotXem bigint NOT NULL DEFAULT 0
)
GO
CREATE TABLE DongXe (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HangXe_ID bigint NOT NULL,
    Ten nvarchar(200) NOT NULL DEFAULT '',
    SoThuTu bigint NOT NULL DEFAULT 0,
    SoLuotXem bigint NOT NULL DEFAULT 0
)
GO
-- DongXe_ID = 0: sản phẩm thuộc cả hãng xe
CREATE TABLE PhanLoaiSanPhamDongXe (
    HangXe_ID bigint NOT NULL,
    DongXe_ID bigint NOT NULL,
    SanPham_ID bigint NOT NULL
)
GO
CREATE TABLE NhomLoaiSanPham (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TieuDe nvarchar(200) NOT NULL DEFAULT '',
    MoTa nvarchar(max) NOT NULL DEFAULT '',
    SoThuTu smallint NOT NULL DEFAULT 0,
    SoLuotXem bigint NOT NULL DEFAULT 0,
    NgayTaoMoi datetime NOT NULL DEFAULT (GETDATE()),
    NgayCapNhatCuoi datetime NOT NULL DEFAULT (GETDATE()),
    CoXoa bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE LoaiSanPham (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NLSP_ID bigint NOT NULL,
    TieuDe nvarchar(200) NOT NULL DEFAULT '',
    MoTa nvarchar(max) NOT NULL DEFAULT '',
    SoThuTu smallint NOT NULL DEFAULT 0,
    SoLuotXem bigint NOT NULL DEFAULT 0,
    NgayTaoMoi datetime NOT NULL DEFAULT (GETDATE()),
    NgayCapNhapCuoi datetime NOT NULL DEFAULT (GETDATE()),
    CoXoa bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE SanPham (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LSP_ID bigint NOT NULL,
    Ten nvarchar(200) NOT NULL DEFAULT '',
    GioiThieu nvarchar(max) NOT NULL DEFAULT '',
    AnhDaiDien nvarchar(500) NOT NULL DEFAULT '',
    NhaSanXuat nvarchar(200) NOT NULL DEFAULT '',
    TinhTrang nvarchar(200) NOT NULL DEFAULT '',
    SoLuong bigint NOT NULL DEFAULT 0,
    GiaBan decimal(18, 2) NOT NULL DEFAULT 0,
    DonViTienTeID int NOT NULL DEFAULT 0,
    SoLuotXem bigint NOT NULL DEFAULT 0,
    ThongTinChiTiet nvarchar(max) NOT NULL DEFAULT '',
    NgayThemMoi datetime NOT NULL DEFAULT (GETDATE()),
    NgayCapNhapCuoi datetime NOT NULL DEFAULT (GETDATE()),
    CoXoa bit NOT NULL DEFAULT 0
)
GO
-- PhanLoaiDacBiet_ID: 1 = sản phẩm mới, 2 = sản phẩm hot
CREATE TABLE SanPhamPhanLoaiDacBiet (
    SanPham_ID bigint NOT NULL,
    PhanLoaiDacBiet_ID int NOT NULL
)
GO
CREATE TABLE DonViTienTe (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TieuDe nvarchar(50) NOT NULL DEFAULT '',
    GhiChu nvarchar(500) NOT NULL DEFAULT '',
    CoXoa bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE LoaiTinTuc (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Ten nvarchar(200) NOT NULL DEFAULT '',
    NgayThem datetime NOT NULL DEFAULT (GETDATE()),
    NgaySua datetime NOT NULL DEFAULT (GETDATE()),
    SoLuotXem bigint NOT NULL DEFAULT 0
)
GO
CREATE TABLE TinTuc (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LoaiTin_ID bigint NOT NULL,
    TieuDe nvarchar(500) NOT NULL DEFAULT '',
    GioiThieu nvarchar(max) NOT NULL DEFAULT '',
    Anh nvarchar(500) NOT NULL DEFAULT '',
    ChiTiet nvarchar(max) NOT NULL DEFAULT '',
    NgayThem datetime NOT NULL DEFAULT (GETDATE()),
    NgaySua datetime NOT NULL DEFAULT (GETDATE()),
    SoLuotXem bigint NOT NULL DEFAULT 0
)
GO
CREATE TABLE SlideAnh (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Anh nvarchar(500) NOT NULL DEFAULT ''
)
GO
CREATE TABLE DoiTac (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Ten nvarchar(200) NOT NULL DEFAULT '',
    Anh nvarchar(500) NOT NULL DEFAULT '',
    Website nvarchar(500) NOT NULL DEFAULT '',
    SoThuTu bigint NOT NULL DEFAULT 0
)
GO
CREATE TABLE DonHang (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SanPham_ID bigint NOT NULL,
    SoLuong int NOT NULL DEFAULT 0,
    GiaBan decimal(18, 2) NOT NULL DEFAULT 0,
    ThanhToan decimal(18, 2) NOT NULL DEFAULT 0,
    TenKhach nvarchar(200) NOT NULL DEFAULT '',
    Email nvarchar(200) NOT NULL DEFAULT '',
    DienThoai nvarchar(50) NOT NULL DEFAULT '',
    DiaChi nvarchar(500) NOT NULL DEFAULT '',
    DiDong nvarchar(50) NOT NULL DEFAULT '',
    NgayThem datetime NOT NULL DEFAULT (GETDATE())
)
GO
CREATE TABLE LienHe (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Ten nvarchar(200) NOT NULL DEFAULT '',
    Email nvarchar(200) NOT NULL DEFAULT '',
    DienThoai nvarchar(50) NOT NULL DEFAULT '',
    DiaChi nvarchar(500) NOT NULL DEFAULT '',
    DiDong nvarchar(50) NOT NULL DEFAULT '',
    YeuCau nvarchar(max) NOT NULL DEFAULT '',
    NgayThem datetime NOT NULL DEFAULT (GETDATE())
)
GO
CREATE TABLE HoTroTrucTuyen (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Ten nvarchar(200) NOT NULL DEFAULT '',
    ChucVu nvarchar(200) NOT NULL DEFAULT '',
    NickYahoo nvarchar(200) NOT NULL DEFAULT '',
    DienThoai nvarchar(50) NOT NULL DEFAULT '',
    NickSkype nvarchar(200) NOT NULL DEFAULT ''
)
GO
CREATE TABLE TrangDong (
    Ten nvarchar(200) NOT NULL PRIMARY KEY,
    TieuDe nvarchar(500) NOT NULL DEFAULT '',
    ChiTiet nvarchar(max) NOT NULL DEFAULT ''
)
GO
CREATE TABLE CauHinhHeThong (
    TenKhoa nvarchar(200) NOT NULL PRIMARY KEY,
    GiaTriKhoa nvarchar(max) NOT NULL DEFAULT ''
)
GO

-- Hãng xe
CREATE PROCEDURE HangXe_Insert @Ten nvarchar(200), @SoThuTu bigint, @ID bigint OUTPUT
AS
    INSERT INTO HangXe (Ten, SoThuTu) VALUES (@Ten, @SoThuTu);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE HangXe_Update @ID bigint, @Ten nvarchar(200), @SoThuTu bigint
AS
    UPDATE HangXe SET Ten = @Ten, SoThuTu = @SoThuTu WHERE ID = @ID;
GO
CREATE PROCEDURE HangXe_Select @ID bigint
AS
    SELECT ID, Ten, SoThuTu, SoLuotXem,
        CAST((SELECT COUNT(*) FROM DongXe WHERE DongXe.HangXe_ID = HangXe.ID) AS bigint) AS SoDongXe,
        CAST((SELECT COUNT(DISTINCT P.SanPham_ID) FROM PhanLoaiSanPhamDongXe P INNER JOIN SanPham S ON S.ID = P.SanPham_ID
              WHERE P.HangXe_ID = HangXe.ID AND S.CoXoa = 0) AS bigint) AS SoSanPham
    FROM HangXe WHERE ID = @ID;
GO
CREATE PROCEDURE HangXe_Delete @ID bigint
AS
    DELETE FROM PhanLoaiSanPhamDongXe WHERE HangXe_ID = @ID;
    DELETE FROM DongXe WHERE HangXe_ID = @ID;
    DELETE FROM HangXe WHERE ID = @ID;
GO
CREATE PROCEDURE HangXes_SelectAll
AS
    SELECT * FROM HangXe ORDER BY SoThuTu, ID;
GO
CREATE PROCEDURE LayTatCaHangXeVaDongXe
AS
    SELECT * FROM HangXe ORDER BY SoThuTu, ID;
    SELECT * FROM DongXe ORDER BY SoThuTu, ID;
GO
CREATE PROCEDURE LayRaHangXeVaDongXeCuaSanPham @SanPham_ID bigint
AS
    SELECT * FROM PhanLoaiSanPhamDongXe WHERE SanPham_ID = @SanPham_ID;
GO

-- Dòng xe
CREATE PROCEDURE DongXe_Insert @Ten nvarchar(200), @HangXe_ID bigint, @SoThuTu bigint, @ID bigint OUTPUT
AS
    INSERT INTO DongXe (Ten, HangXe_ID, SoThuTu) VALUES (@Ten, @HangXe_ID, @SoThuTu);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE DongXe_Update @ID bigint, @Ten nvarchar(200), @HangXe_ID bigint, @SoThuTu bigint
AS
    UPDATE DongXe SET Ten = @Ten, HangXe_ID = @HangXe_ID, SoThuTu = @SoThuTu WHERE ID = @ID;
GO
CREATE PROCEDURE DongXe_Select @ID bigint
AS
    SELECT ID, HangXe_ID, Ten, SoThuTu, SoLuotXem,
        CAST((SELECT COUNT(DISTINCT P.SanPham_ID) FROM PhanLoaiSanPhamDongXe P INNER JOIN SanPham S ON S.ID = P.SanPham_ID
              WHERE P.DongXe_ID = DongXe.ID AND S.CoXoa = 0) AS bigint) AS SoSanPham
    FROM DongXe WHERE ID = @ID;
GO
CREATE PROCEDURE DongXe_Delete @ID bigint
AS
    DELETE FROM PhanLoaiSanPhamDongXe WHERE DongXe_ID = @ID;
    DELETE FROM DongXe WHERE ID = @ID;
GO
CREATE PROCEDURE DongXes_SelectAll
AS
    SELECT * FROM DongXe ORDER BY SoThuTu, ID;
GO
CREATE PROCEDURE DongXes_SelectPaged @HangXe_ID bigint, @PageIndex int, @PageSize int, @TotalRecord int OUTPUT
AS
    SET @TotalRecord = (SELECT COUNT(*) FROM DongXe WHERE HangXe_ID = @HangXe_ID);
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY ID DESC) AS RowNum, * FROM DongXe WHERE HangXe_ID = @HangXe_ID) AS T
    WHERE RowNum BETWEEN (@PageIndex - 1) * @PageSize + 1 AND @PageIndex * @PageSize ORDER BY RowNum;
GO

-- Nhóm loại sản phẩm
CREATE PROCEDURE NhomLoaiSanPham_Insert @TieuDe nvarchar(200), @MoTa nvarchar(max), @SoThuTu smallint, @ID bigint OUTPUT
AS
    INSERT INTO NhomLoaiSanPham (TieuDe, MoTa, SoThuTu) VALUES (@TieuDe, @MoTa, @SoThuTu);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE NhomLoaiSanPham_Update @ID bigint, @TieuDe nvarchar(200), @MoTa nvarchar(max), @SoThuTu smallint,
    @SoLuotXem bigint, @SoLoaiSanPham int, @SoSanPham int, @CoXoa bit
AS
    UPDATE NhomLoaiSanPham SET TieuDe = @TieuDe, MoTa = @MoTa, SoThuTu = @SoThuTu, SoLuotXem = @SoLuotXem,
        CoXoa = @CoXoa, NgayCapNhatCuoi = GETDATE() WHERE ID = @ID;
GO
CREATE PROCEDURE NhomLoaiSanPham_Select @ID bigint
AS
    SELECT ID, TieuDe, MoTa, SoThuTu, SoLuotXem,
        (SELECT COUNT(*) FROM LoaiSanPham WHERE NLSP_ID = NhomLoaiSanPham.ID AND CoXoa = 0) AS SoLoaiSanPham,
        (SELECT COUNT(*) FROM SanPham WHERE CoXoa = 0
            AND LSP_ID IN (SELECT ID FROM LoaiSanPham WHERE NLSP_ID = NhomLoaiSanPham.ID)) AS SoSanPham,
        NgayTaoMoi, NgayCapNhatCuoi, CoXoa
    FROM NhomLoaiSanPham WHERE ID = @ID;
GO
CREATE PROCEDURE NhomLoaiSanPham_Delete @ID bigint
AS
    DELETE FROM NhomLoaiSanPham WHERE ID = @ID;
GO
CREATE PROCEDURE NhomLoaiSanPhams_SelectAll
AS
    SELECT * FROM NhomLoaiSanPham WHERE CoXoa = 0 ORDER BY SoThuTu, ID;
GO
CREATE PROCEDURE LayTatCaNhomVaLoaiSanPham
AS
    SELECT * FROM NhomLoaiSanPham WHERE CoXoa = 0 ORDER BY SoThuTu, ID;
    SELECT * FROM LoaiSanPham WHERE CoXoa = 0 ORDER BY SoThuTu, ID;
GO

-- Loại sản phẩm
CREATE PROCEDURE LoaiSanPham_Insert @NLSP_ID bigint, @TieuDe nvarchar(200), @MoTa nvarchar(max), @SoThuTu smallint,
    @ID bigint OUTPUT
AS
    INSERT INTO LoaiSanPham (NLSP_ID, TieuDe, MoTa, SoThuTu) VALUES (@NLSP_ID, @TieuDe, @MoTa, @SoThuTu);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE LoaiSanPham_Update @ID bigint, @NLSP_ID bigint, @TieuDe nvarchar(200), @MoTa nvarchar(max),
    @SoThuTu smallint, @SoLuotXem bigint, @SoSanPham int, @CoXoa bit
AS
    UPDATE LoaiSanPham SET NLSP_ID = @NLSP_ID, TieuDe = @TieuDe, MoTa = @MoTa, SoThuTu = @SoThuTu,
        SoLuotXem = @SoLuotXem, CoXoa = @CoXoa, NgayCapNhapCuoi = GETDATE() WHERE ID = @ID;
GO
CREATE PROCEDURE LoaiSanPham_Select @ID bigint
AS
    SELECT ID, NLSP_ID, TieuDe, MoTa, SoThuTu, SoLuotXem,
        (SELECT COUNT(*) FROM SanPham WHERE LSP_ID = LoaiSanPham.ID AND CoXoa = 0) AS SoSanPham,
        NgayTaoMoi, NgayCapNhapCuoi, CoXoa
    FROM LoaiSanPham WHERE ID = @ID;
GO
CREATE PROCEDURE LoaiSanPham_Delete @ID bigint
AS
    DELETE FROM LoaiSanPham WHERE ID = @ID;
GO
CREATE PROCEDURE LoaiSanPhams_SelectAll
AS
    SELECT * FROM LoaiSanPham WHERE CoXoa = 0 ORDER BY SoThuTu, ID;
GO
CREATE PROCEDURE LoaiSanPhams_LayRaTheoNLSP @NLSP_ID bigint
AS
    SELECT * FROM LoaiSanPham WHERE NLSP_ID = @NLSP_ID AND CoXoa = 0 ORDER BY SoThuTu, ID;
GO
CREATE PROCEDURE LoaiSanPhams_SelectPaged @NLSP_ID bigint, @PageIndex int, @PageSize int, @TotalRecord int OUTPUT
AS
    SET @TotalRecord = (SELECT COUNT(*) FROM LoaiSanPham WHERE NLSP_ID = @NLSP_ID AND CoXoa = 0);
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY ID DESC) AS RowNum, * FROM LoaiSanPham
        WHERE NLSP_ID = @NLSP_ID AND CoXoa = 0) AS T
    WHERE RowNum BETWEEN (@PageIndex - 1) * @PageSize + 1 AND @PageIndex * @PageSize ORDER BY RowNum;
GO

-- Sản phẩm
CREATE PROCEDURE SanPham_Insert @LSP_ID bigint, @Ten nvarchar(200), @GioiThieu nvarchar(max), @AnhDaiDien nvarchar(500),
    @NhaSanXuat nvarchar(200), @TinhTrang nvarchar(200), @SoLuong bigint, @GiaBan decimal(18, 2), @DonViTienTeID int,
    @ThongTinChiTiet nvarchar(max), @ID bigint OUTPUT
AS
    INSERT INTO SanPham (LSP_ID, Ten, GioiThieu, AnhDaiDien, NhaSanXuat, TinhTrang, SoLuong, GiaBan, DonViTienTeID, ThongTinChiTiet)
    VALUES (@LSP_ID, @Ten, @GioiThieu, @AnhDaiDien, @NhaSanXuat, @TinhTrang, @SoLuong, @GiaBan, @DonViTienTeID, @ThongTinChiTiet);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE SanPham_Update @ID bigint, @LSP_ID bigint, @Ten nvarchar(200), @GioiThieu nvarchar(max),
    @AnhDaiDien nvarchar(500), @NhaSanXuat nvarchar(200), @TinhTrang nvarchar(200), @SoLuong bigint,
    @GiaBan decimal(18, 2), @DonViTienTeID int, @SoLuotXem bigint, @ThongTinChiTiet nvarchar(max), @CoXoa bit
AS
    UPDATE SanPham SET LSP_ID = @LSP_ID, Ten = @Ten, GioiThieu = @GioiThieu, AnhDaiDien = @AnhDaiDien,
        NhaSanXuat = @NhaSanXuat, TinhTrang = @TinhTrang, SoLuong = @SoLuong, GiaBan = @GiaBan,
        DonViTienTeID = @DonViTienTeID, SoLuotXem = @SoLuotXem, ThongTinChiTiet = @ThongTinChiTiet,
        CoXoa = @CoXoa, NgayCapNhapCuoi = GETDATE() WHERE ID = @ID;
GO
CREATE PROCEDURE SanPham_Select @ID bigint
AS
    SELECT * FROM SanPham WHERE ID = @ID;
GO
CREATE PROCEDURE SanPham_LayRaBoiClient @ID bigint
AS
    UPDATE SanPham SET SoLuotXem = SoLuotXem + 1 WHERE ID = @ID;
    SELECT * FROM SanPham WHERE ID = @ID;
GO
CREATE PROCEDURE SanPham_Delete @ID bigint
AS
    DELETE FROM PhanLoaiSanPhamDongXe WHERE SanPham_ID = @ID;
    DELETE FROM SanPhamPhanLoaiDacBiet WHERE SanPham_ID = @ID;
    DELETE FROM SanPham WHERE ID = @ID;
GO
CREATE PROCEDURE SanPhams_SelectAll
AS
    SELECT * FROM SanPham WHERE CoXoa = 0 ORDER BY ID DESC;
GO
CREATE PROCEDURE SanPhams_SelectPaged @NLSP_ID bigint, @LSP_ID bigint, @PageIndex int, @PageSize int,
    @TotalRecord int OUTPUT
AS
    SET @TotalRecord = (SELECT COUNT(*) FROM SanPham WHERE CoXoa = 0 AND (@LSP_ID = 0 OR LSP_ID = @LSP_ID)
        AND (@NLSP_ID = 0 OR LSP_ID IN (SELECT ID FROM LoaiSanPham WHERE NLSP_ID = @NLSP_ID)));
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY ID DESC) AS RowNum, * FROM SanPham
        WHERE CoXoa = 0 AND (@LSP_ID = 0 OR LSP_ID = @LSP_ID)
        AND (@NLSP_ID = 0 OR LSP_ID IN (SELECT ID FROM LoaiSanPham WHERE NLSP_ID = @NLSP_ID))) AS T
    WHERE RowNum BETWEEN (@PageIndex - 1) * @PageSize + 1 AND @PageIndex * @PageSize ORDER BY RowNum;
GO
CREATE PROCEDURE LaySanPhamTheoHangVaDongXe @HangXe_ID bigint, @DongXe_ID bigint, @PageIndex int, @PageSize int,
    @TotalRecord int OUTPUT
AS
    SET @TotalRecord = (SELECT COUNT(*) FROM SanPham WHERE CoXoa = 0 AND ID IN (SELECT SanPham_ID FROM PhanLoaiSanPhamDongXe
        WHERE HangXe_ID = @HangXe_ID AND (@DongXe_ID = 0 OR DongXe_ID = @DongXe_ID)));
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY ID DESC) AS RowNum, * FROM SanPham
        WHERE CoXoa = 0 AND ID IN (SELECT SanPham_ID FROM PhanLoaiSanPhamDongXe
            WHERE HangXe_ID = @HangXe_ID AND (@DongXe_ID = 0 OR DongXe_ID = @DongXe_ID))) AS T
    WHERE RowNum BETWEEN (@PageIndex - 1) * @PageSize + 1 AND @PageIndex * @PageSize ORDER BY RowNum;
GO
CREATE PROCEDURE LaySanPhamTheoTuKhoa @TuKhoa nvarchar(200), @PageIndex int, @PageSize int, @TotalRecord int OUTPUT
AS
    SET @TotalRecord = (SELECT COUNT(*) FROM SanPham WHERE CoXoa = 0 AND Ten LIKE CONCAT('%', @TuKhoa, '%'));
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY ID DESC) AS RowNum, * FROM SanPham
        WHERE CoXoa = 0 AND Ten LIKE CONCAT('%', @TuKhoa, '%')) AS T
    WHERE RowNum BETWEEN (@PageIndex - 1) * @PageSize + 1 AND @PageIndex * @PageSize ORDER BY RowNum;
GO
CREATE PROCEDURE SanPham_LayCacSanPhamKhac @ID bigint
AS
    SELECT * FROM SanPham WHERE CoXoa = 0 AND ID <> @ID
        AND LSP_ID = (SELECT LSP_ID FROM SanPham WHERE ID = @ID) ORDER BY ID DESC;
GO
CREATE PROCEDURE SanPham_LayCacSanPhamMoi
AS
    SELECT * FROM SanPham WHERE CoXoa = 0
        AND ID IN (SELECT SanPham_ID FROM SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 1) ORDER BY ID DESC;
GO
CREATE PROCEDURE SanPham_LayCacSanPhamHot
AS
    SELECT * FROM SanPham WHERE CoXoa = 0
        AND ID IN (SELECT SanPham_ID FROM SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 2) ORDER BY ID DESC;
GO
CREATE PROCEDURE SanPham_LayThongTinThongKe @TongSo bigint OUTPUT, @SoSanPhamMoi bigint OUTPUT,
    @SoSanPhamHot bigint OUTPUT
AS
    SET @TongSo = (SELECT COUNT(*) FROM SanPham WHERE CoXoa = 0);
    SET @SoSanPhamMoi = (SELECT COUNT(*) FROM SanPham WHERE CoXoa = 0
        AND ID IN (SELECT SanPham_ID FROM SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 1));
    SET @SoSanPhamHot = (SELECT COUNT(*) FROM SanPham WHERE CoXoa = 0
        AND ID IN (SELECT SanPham_ID FROM SanPhamPhanLoaiDacBiet WHERE PhanLoaiDacBiet_ID = 2));
GO

-- Loại tin tức
CREATE PROCEDURE LoaiTinTuc_Insert @Ten nvarchar(200), @ID bigint OUTPUT
AS
    INSERT INTO LoaiTinTuc (Ten) VALUES (@Ten);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE LoaiTinTuc_Update @ID bigint, @Ten nvarchar(200)
AS
    UPDATE LoaiTinTuc SET Ten = @Ten, NgaySua = GETDATE() WHERE ID = @ID;
GO
CREATE PROCEDURE LoaiTinTuc_Select @ID bigint
AS
    SELECT ID, Ten, NgayThem, NgaySua, SoLuotXem,
        CAST((SELECT COUNT(*) FROM TinTuc WHERE LoaiTin_ID = LoaiTinTuc.ID) AS bigint) AS SoTin
    FROM LoaiTinTuc WHERE ID = @ID;
GO
CREATE PROCEDURE LoaiTinTuc_Delete @ID bigint
AS
    DELETE FROM LoaiTinTuc WHERE ID = @ID;
GO
CREATE PROCEDURE LoaiTinTucs_SelectAll
AS
    SELECT * FROM LoaiTinTuc ORDER BY ID;
GO

-- Tin tức
CREATE PROCEDURE TinTuc_Insert @LoaiTin_ID bigint, @TieuDe nvarchar(500), @GioiThieu nvarchar(max), @Anh nvarchar(500),
    @ChiTiet nvarchar(max), @ID bigint OUTPUT
AS
    INSERT INTO TinTuc (LoaiTin_ID, TieuDe, GioiThieu, Anh, ChiTiet) VALUES (@LoaiTin_ID, @TieuDe, @GioiThieu, @Anh, @ChiTiet);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE TinTuc_Update @ID bigint, @LoaiTin_ID bigint, @TieuDe nvarchar(500), @GioiThieu nvarchar(max),
    @Anh nvarchar(500), @ChiTiet nvarchar(max)
AS
    UPDATE TinTuc SET LoaiTin_ID = @LoaiTin_ID, TieuDe = @TieuDe, GioiThieu = @GioiThieu, Anh = @Anh,
        ChiTiet = @ChiTiet, NgaySua = GETDATE() WHERE ID = @ID;
GO
CREATE PROCEDURE TinTuc_Select @ID bigint
AS
    SELECT * FROM TinTuc WHERE ID = @ID;
GO
CREATE PROCEDURE TinTuc_LayRaBoiClient @ID bigint
AS
    UPDATE TinTuc SET SoLuotXem = SoLuotXem + 1 WHERE ID = @ID;
    SELECT * FROM TinTuc WHERE ID = @ID;
GO
CREATE PROCEDURE TinTuc_Delete @ID bigint
AS
    DELETE FROM TinTuc WHERE ID = @ID;
GO
CREATE PROCEDURE TinTucs_SelectAll
AS
    SELECT * FROM TinTuc ORDER BY ID DESC;
GO
CREATE PROCEDURE TinTucs_SelectPaged @LTT_ID bigint, @PageIndex int, @PageSize int, @TotalRecord int OUTPUT
AS
    SET @TotalRecord = (SELECT COUNT(*) FROM TinTuc WHERE LoaiTin_ID = @LTT_ID);
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY ID DESC) AS RowNum, * FROM TinTuc WHERE LoaiTin_ID = @LTT_ID) AS T
    WHERE RowNum BETWEEN (@PageIndex - 1) * @PageSize + 1 AND @PageIndex * @PageSize ORDER BY RowNum;
GO
CREATE PROCEDURE TinTucs_SelectTop6
AS
    SELECT TOP 6 * FROM TinTuc ORDER BY ID DESC;
GO
CREATE PROCEDURE TinTucs_SelectTop1
AS
    SELECT TOP 1 * FROM TinTuc ORDER BY ID DESC;
GO
CREATE PROCEDURE TinTucs_SelectOther5 @ID bigint
AS
    SELECT TOP 5 * FROM TinTuc WHERE ID <> @ID ORDER BY ID DESC;
GO

-- Ảnh slide
CREATE PROCEDURE SlideAnh_Insert @Anh nvarchar(500), @ID bigint OUTPUT
AS
    INSERT INTO SlideAnh (Anh) VALUES (@Anh);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE SlideAnh_Update @ID bigint, @Anh nvarchar(500)
AS
    UPDATE SlideAnh SET Anh = @Anh WHERE ID = @ID;
GO
CREATE PROCEDURE SlideAnh_Select @ID bigint
AS
    SELECT * FROM SlideAnh WHERE ID = @ID;
GO
CREATE PROCEDURE SlideAnh_Delete @ID bigint
AS
    DELETE FROM SlideAnh WHERE ID = @ID;
GO
CREATE PROCEDURE SlideAnhs_SelectAll
AS
    SELECT * FROM SlideAnh ORDER BY ID;
GO

-- Đối tác
CREATE PROCEDURE DoiTac_Insert @Ten nvarchar(200), @Anh nvarchar(500), @Website nvarchar(500), @SoThuTu bigint,
    @ID bigint OUTPUT
AS
    INSERT INTO DoiTac (Ten, Anh, Website, SoThuTu) VALUES (@Ten, @Anh, @Website, @SoThuTu);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE DoiTac_Update @ID bigint, @Ten nvarchar(200), @Anh nvarchar(500), @Website nvarchar(500), @SoThuTu bigint
AS
    UPDATE DoiTac SET Ten = @Ten, Anh = @Anh, Website = @Website, SoThuTu = @SoThuTu WHERE ID = @ID;
GO
CREATE PROCEDURE DoiTac_Select @ID bigint
AS
    SELECT * FROM DoiTac WHERE ID = @ID;
GO
CREATE PROCEDURE DoiTac_Delete @ID bigint
AS
    DELETE FROM DoiTac WHERE ID = @ID;
GO
CREATE PROCEDURE DoiTacs_SelectAll
AS
    SELECT * FROM DoiTac ORDER BY SoThuTu, ID;
GO

-- Đơn hàng
CREATE PROCEDURE DonHang_Insert @SanPham_ID bigint, @SoLuong int, @GiaBan decimal(18, 2), @ThanhToan decimal(18, 2),
    @TenKhach nvarchar(200), @Email nvarchar(200), @DienThoai nvarchar(50), @DiaChi nvarchar(500), @DiDong nvarchar(50),
    @ID bigint OUTPUT
AS
    INSERT INTO DonHang (SanPham_ID, SoLuong, GiaBan, ThanhToan, TenKhach, Email, DienThoai, DiaChi, DiDong)
    VALUES (@SanPham_ID, @SoLuong, @GiaBan, @ThanhToan, @TenKhach, @Email, @DienThoai, @DiaChi, @DiDong);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE DonHang_Update @ID bigint, @SanPham_ID bigint, @SoLuong int, @GiaBan decimal(18, 2),
    @ThanhToan decimal(18, 2), @TenKhach nvarchar(200), @Email nvarchar(200), @DienThoai nvarchar(50),
    @DiaChi nvarchar(500), @DiDong nvarchar(50)
AS
    UPDATE DonHang SET SanPham_ID = @SanPham_ID, SoLuong = @SoLuong, GiaBan = @GiaBan, ThanhToan = @ThanhToan,
        TenKhach = @TenKhach, Email = @Email, DienThoai = @DienThoai, DiaChi = @DiaChi, DiDong = @DiDong WHERE ID = @ID;
GO
CREATE PROCEDURE DonHang_Select @ID bigint
AS
    SELECT * FROM DonHang WHERE ID = @ID;
GO
CREATE PROCEDURE DonHang_Delete @ID bigint
AS
    DELETE FROM DonHang WHERE ID = @ID;
GO
CREATE PROCEDURE DonHangs_SelectAll @PageIndex int, @PageSize int, @TotalRecord int OUTPUT
AS
    SET @TotalRecord = (SELECT COUNT(*) FROM DonHang);
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY ID DESC) AS RowNum, * FROM DonHang) AS T
    WHERE RowNum BETWEEN (@PageIndex - 1) * @PageSize + 1 AND @PageIndex * @PageSize ORDER BY RowNum;
GO

-- Liên hệ
CREATE PROCEDURE LienHe_Insert @Ten nvarchar(200), @Email nvarchar(200), @DienThoai nvarchar(50), @DiaChi nvarchar(500),
    @DiDong nvarchar(50), @YeuCau nvarchar(max), @ID bigint OUTPUT
AS
    INSERT INTO LienHe (Ten, Email, DienThoai, DiaChi, DiDong, YeuCau) VALUES (@Ten, @Email, @DienThoai, @DiaChi, @DiDong, @YeuCau);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE LienHe_Update @ID bigint, @Ten nvarchar(200), @Email nvarchar(200), @DienThoai nvarchar(50),
    @DiaChi nvarchar(500), @DiDong nvarchar(50), @YeuCau nvarchar(max)
AS
    UPDATE LienHe SET Ten = @Ten, Email = @Email, DienThoai = @DienThoai, DiaChi = @DiaChi, DiDong = @DiDong,
        YeuCau = @YeuCau WHERE ID = @ID;
GO
CREATE PROCEDURE LienHe_Select @ID bigint
AS
    SELECT * FROM LienHe WHERE ID = @ID;
GO
CREATE PROCEDURE LienHe_Delete @ID bigint
AS
    DELETE FROM LienHe WHERE ID = @ID;
GO
CREATE PROCEDURE LienHes_SelectAll @PageIndex int, @PageSize int, @TotalRecord int OUTPUT
AS
    SET @TotalRecord = (SELECT COUNT(*) FROM LienHe);
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY ID DESC) AS RowNum, * FROM LienHe) AS T
    WHERE RowNum BETWEEN (@PageIndex - 1) * @PageSize + 1 AND @PageIndex * @PageSize ORDER BY RowNum;
GO

-- Hỗ trợ trực tuyến
CREATE PROCEDURE HoTroTrucTuyen_Insert @Ten nvarchar(200), @ChucVu nvarchar(200), @NickYahoo nvarchar(200),
    @DienThoai nvarchar(50), @NickSkype nvarchar(200), @ID bigint OUTPUT
AS
    INSERT INTO HoTroTrucTuyen (Ten, ChucVu, NickYahoo, DienThoai, NickSkype) VALUES (@Ten, @ChucVu, @NickYahoo, @DienThoai, @NickSkype);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE HoTroTrucTuyen_Update @ID bigint, @Ten nvarchar(200), @ChucVu nvarchar(200), @NickYahoo nvarchar(200),
    @DienThoai nvarchar(50), @NickSkype nvarchar(200)
AS
    UPDATE HoTroTrucTuyen SET Ten = @Ten, ChucVu = @ChucVu, NickYahoo = @NickYahoo, DienThoai = @DienThoai,
        NickSkype = @NickSkype WHERE ID = @ID;
GO
CREATE PROCEDURE HoTroTrucTuyen_Select @ID bigint
AS
    SELECT * FROM HoTroTrucTuyen WHERE ID = @ID;
GO
CREATE PROCEDURE HoTroTrucTuyen_Delete @ID bigint
AS
    DELETE FROM HoTroTrucTuyen WHERE ID = @ID;
GO
CREATE PROCEDURE HoTroTrucTuyens_SelectAll
AS
    SELECT * FROM HoTroTrucTuyen ORDER BY ID;
GO

-- Trang động (khóa là Ten)
CREATE PROCEDURE TrangDong_Insert @Ten nvarchar(200), @TieuDe nvarchar(500), @ChiTiet nvarchar(max)
AS
    INSERT INTO TrangDong (Ten, TieuDe, ChiTiet) VALUES (@Ten, @TieuDe, @ChiTiet);
GO
CREATE PROCEDURE TrangDong_Update @Ten nvarchar(200), @TieuDe nvarchar(500), @ChiTiet nvarchar(max)
AS
    UPDATE TrangDong SET TieuDe = @TieuDe, ChiTiet = @ChiTiet WHERE Ten = @Ten;
GO
CREATE PROCEDURE TrangDong_Select @Ten nvarchar(200)
AS
    SELECT * FROM TrangDong WHERE Ten = @Ten;
GO
CREATE PROCEDURE TrangDong_Delete @Ten nvarchar(200)
AS
    DELETE FROM TrangDong WHERE Ten = @Ten;
GO
CREATE PROCEDURE TrangDongs_SelectAll
AS
    SELECT * FROM TrangDong ORDER BY Ten;
GO

-- Cấu hình hệ thống (khóa là TenKhoa)
CREATE PROCEDURE CauHinhHeThong_Insert @TenKhoa nvarchar(200), @GiaTriKhoa nvarchar(max)
AS
    INSERT INTO CauHinhHeThong (TenKhoa, GiaTriKhoa) VALUES (@TenKhoa, @GiaTriKhoa);
GO
CREATE PROCEDURE CauHinhHeThong_Update @TenKhoa nvarchar(200), @GiaTriKhoa nvarchar(max)
AS
    UPDATE CauHinhHeThong SET GiaTriKhoa = @GiaTriKhoa WHERE TenKhoa = @TenKhoa;
GO
CREATE PROCEDURE CauHinhHeThong_Select @TenKhoa nvarchar(200)
AS
    SELECT TenKhoa, GiaTriKhoa FROM CauHinhHeThong WHERE TenKhoa = @TenKhoa;
GO
CREATE PROCEDURE CauHinhHeThong_Delete @TenKhoa nvarchar(200)
AS
    DELETE FROM CauHinhHeThong WHERE TenKhoa = @TenKhoa;
GO

-- Đơn vị tiền tệ
CREATE PROCEDURE DonViTienTe_Insert @TieuDe nvarchar(50), @GhiChu nvarchar(500), @ID int OUTPUT
AS
    INSERT INTO DonViTienTe (TieuDe, GhiChu) VALUES (@TieuDe, @GhiChu);
    SET @ID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE DonViTienTe_Update @ID int, @TieuDe nvarchar(50), @GhiChu nvarchar(500), @CoXoa bit
AS
    UPDATE DonViTienTe SET TieuDe = @TieuDe, GhiChu = @GhiChu, CoXoa = @CoXoa WHERE ID = @ID;
GO
CREATE PROCEDURE DonViTienTe_Select @ID int
AS
    SELECT * FROM DonViTienTe WHERE ID = @ID;
GO
CREATE PROCEDURE DonViTienTe_Delete @ID int
AS
    DELETE FROM DonViTienTe WHERE ID = @ID;
GO
CREATE PROCEDURE DonViTienTes_SelectAll
AS
    SELECT * FROM DonViTienTe WHERE CoXoa = 0 ORDER BY ID;
GO

-- Hồ sơ thành viên (ProfileCommon): System.Web.Profile.SqlProfileProvider, mà Web.config chọn, gọi ba procedure này
CREATE TABLE aspnet_Profile (
    ApplicationName nvarchar(256) NOT NULL,
    UserName nvarchar(256) NOT NULL,
    PropertyNames nvarchar(max) NOT NULL,
    PropertyValuesString nvarchar(max) NOT NULL,
    PropertyValuesBinary varbinary(max) NOT NULL,
    IsUserAnonymous bit NOT NULL DEFAULT 0,
    LastUpdatedDate datetime NOT NULL
)
GO
-- 0: bảng hồ sơ (feature 'profile', phiên bản '1') đã có
CREATE PROCEDURE aspnet_CheckSchemaVersion @Feature nvarchar(128), @CompatibleSchemaVersion nvarchar(128)
AS
    RETURN CASE WHEN LOWER(@Feature) = 'profile' AND @CompatibleSchemaVersion = '1' THEN 0 ELSE 1 END;
GO
CREATE PROCEDURE aspnet_Profile_GetProperties @ApplicationName nvarchar(256), @UserName nvarchar(256), @CurrentTimeUtc datetime
AS
    SELECT PropertyNames, PropertyValuesString, PropertyValuesBinary FROM aspnet_Profile
    WHERE ApplicationName = @ApplicationName AND UserName = @UserName;
GO
CREATE PROCEDURE aspnet_Profile_SetProperties @ApplicationName nvarchar(256), @PropertyNames nvarchar(max),
    @PropertyValuesString nvarchar(max), @PropertyValuesBinary varbinary(max), @UserName nvarchar(256),
    @IsUserAnonymous bit, @CurrentTimeUtc datetime
AS
    DELETE FROM aspnet_Profile WHERE ApplicationName = @ApplicationName AND UserName = @UserName;
    INSERT INTO aspnet_Profile (ApplicationName, UserName, PropertyNames, PropertyValuesString, PropertyValuesBinary, IsUserAnonymous, LastUpdatedDate)
    VALUES (@ApplicationName, @UserName, @PropertyNames, @PropertyValuesString, @PropertyValuesBinary, @IsUserAnonymous, @CurrentTimeUtc);
GO
