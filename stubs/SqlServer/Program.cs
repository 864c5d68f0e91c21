// A stand-in for Microsoft SQL Server, which can't be had on these machines; not SQL Server itself.
// It listens on 127.0.0.1, speaks as much TDS as Mono's System.Data.SqlClient needs for this project,
// and answers from an in-memory SQLite database into which it runs the project's own CSDL.sql at start.
// Any login is taken: it is no sign-in service.
//   dotnet run --project stubs/SqlServer -- src/App_Data/CSDL.sql [port, 1433 unless told]
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn;

var database = new Database(args[0]);
int port = args.Length > 1 ? int.Parse(args[1]) : 1433;
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in: {args[0]} on 127.0.0.1:{port}");
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(() => new TdsConnection(client, database).Serve()) { IsBackground = true }.Start();
}
