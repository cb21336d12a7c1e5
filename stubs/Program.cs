// Stand-ins for running and testing PassVolt here, started in one process:
// a SQL Server replacement on 127.0.0.1:1433 (TdsServer) and the identity web service on
// 127.0.0.1:8089 (IdentityService).
// Usage: dotnet run --project stubs -- <data folder> <sql/USERINFO.sql>
var server = new TdsServer(args[0]);
if (!File.Exists(Path.Combine(args[0], "USERINFO.db")))
    server.RunScript(args[1]);
var identities = new IdentityService("http://127.0.0.1:8089/");
Console.WriteLine("listening on 127.0.0.1:1433 and http://127.0.0.1:8089/");
await Task.WhenAll(server.ListenAsync(1433), identities.ListenAsync());
