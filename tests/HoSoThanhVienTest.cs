using System;
using Xunit;

/// <summary>
/// Hồ sơ thành viên: ProfileCommon qua hệ thống profile của ASP.NET và provider mà Web.config chọn
/// </summary>
[Collection("CSDL")]
public class HoSoThanhVienTest
{
    private static ProfileCommon GetProfile(string tenThanhVien)
    {
        return new ProfileCommon().GetProfile(tenThanhVien);
    }

    [Fact]
    public void GetProfile_Save_MoiThanhVienDocLaiHoSoCuaMinh()
    {
        //Phần việc của máy chủ web, như trong ví dụ: ASP.NET tìm lớp ProfileCommon trong mã đã biên dịch của site
        AppDomain.CurrentDomain.TypeResolve += (sender, args) => typeof(ProfileCommon).Assembly;
        // GUID suffixes give fresh user names on every run, so profiles saved by earlier runs or
        // other tests cannot affect these asserts.
        string _an = "an-" + Guid.NewGuid(), _binh = "binh-" + Guid.NewGuid();

        ProfileCommon _hoSoAn = GetProfile(_an);
        _hoSoAn.FullName = "Nguyễn Văn An";
        _hoSoAn.City = "Hà Nội";
        _hoSoAn.Money = 12.5m;
        _hoSoAn.Save();
        ProfileCommon _hoSoBinh = GetProfile(_binh);
        _hoSoBinh.FullName = "Trần Thị Bình";
        _hoSoBinh.Money = 3m;
        _hoSoBinh.Save();
        //Lưu lần nữa: hồ sơ mới thay cho hồ sơ cũ
        ProfileCommon _hoSoAnSua = GetProfile(_an);
        // This profile was loaded from storage, so the FullName and Money from the first save are
        // written back unchanged along with the new City.
        _hoSoAnSua.City = "Hải Phòng";
        _hoSoAnSua.Save();

        _hoSoAn = GetProfile(_an);
        Assert.Equal("Nguyễn Văn An", _hoSoAn.FullName);
        Assert.Equal("Hải Phòng", _hoSoAn.City);
        Assert.Equal(12.5m, _hoSoAn.Money);
        _hoSoBinh = GetProfile(_binh);
        Assert.Equal("Trần Thị Bình", _hoSoBinh.FullName);
        Assert.True(string.IsNullOrEmpty(_hoSoBinh.City));
        Assert.Equal(3m, _hoSoBinh.Money);

        // A user who was never saved gets default property values: an empty name and 0 for Money.
        ProfileCommon _chuaCo = GetProfile("chua-co-" + Guid.NewGuid());
        Assert.True(string.IsNullOrEmpty(_chuaCo.FullName));
        Assert.Equal(0m, _chuaCo.Money);
    }
}
