using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// Khởi động SQL Server stand-in (stubs/SqlServer) ở máy và cổng mà ConnectionString trỏ tới,
/// nếu ở đó chưa có gì nghe; dừng nó khi các test xong.
/// </summary>
public sealed class MayChuCSDL : IDisposable
{
    private readonly Process _mayChu;

    public MayChuCSDL()
    {
        // DataSource must have the "host,port" form. Without a comma, index 1 throws
        // IndexOutOfRangeException.
        string[] _mayVaCong = new SqlConnectionStringBuilder(DataProvider.ConnectionString).DataSource.Split(',');
        // A server already listening is reused. In that case _mayChu stays null and Dispose leaves
        // the server running.
        if (DangNghe(_mayVaCong[0], _mayVaCong[1]))
        {
            return;
        }

        //tests/bin/<cấu hình>/net48/
        string _thuMuc = AppDomain.CurrentDomain.BaseDirectory;
        // The base directory is tests/bin/<configuration>/net48/. Four levels up is the repository
        // root, and the name of the parent folder is the configuration.
        string _goc = Path.GetFullPath(Path.Combine(_thuMuc, "../../../.."));
        string _cauHinh = new DirectoryInfo(_thuMuc).Parent.Name;
        _mayChu = Process.Start(new ProcessStartInfo("dotnet",
            "\"" + Path.Combine(_goc, "stubs/SqlServer/bin", _cauHinh, "net10.0/SqlServer.dll") + "\" \""
            + Path.Combine(_goc, "src/App_Data/CSDL.sql") + "\" " + _mayVaCong[1]) { UseShellExecute = false });
        // Polls every 100 ms, up to 600 times, which is about 60 seconds. If the port never opens,
        // the constructor still returns and the tests fail when they connect.
        for (int i = 0; i < 600 && !DangNghe(_mayVaCong[0], _mayVaCong[1]); i++)
        {
            Thread.Sleep(100);
        }
    }

    private static bool DangNghe(string may, string cong)
    {
        try
        {
            // A refused or unreachable port throws SocketException, which counts as not listening.
            // A non-numeric port throws FormatException instead.
            using (new TcpClient(may, int.Parse(cong)))
            {
                return true;
            }
        }
        catch (SocketException)
        {
            return false;
        }
    }

    public void Dispose()
    {
        if (_mayChu != null)
        {
            // WaitForExit ensures the process has ended before Dispose returns.
            _mayChu.Kill();
            _mayChu.WaitForExit();
        }
    }

    /// <summary>Bảng đầu tiên của dataSet có dòng mang ID này không</summary>
    public static bool CoDong(DataSet dataSet, long id)
    {
        // Convert.ToInt64 accepts both int and bigint ID columns. An empty first table gives
        // false.
        return dataSet.Tables[0].Rows.Cast<DataRow>().Any(r => Convert.ToInt64(r["ID"]) == id);
    }
}

/// <summary>
/// Every test class marked [Collection("CSDL")] shares one MayChuCSDL. It is created before the
/// first such test and disposed after the last one.
/// </summary>
[CollectionDefinition("CSDL")]
public class CSDLCollection : ICollectionFixture<MayChuCSDL>
{
}
