// Stand-in for the game's server: the command line, `dotnet run --project stubs/GameServer [-- --port N --force-update N --notice "TITLE|CONTENT" --hot-data DIR]`.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8421;
            int forceUpdate = 0;
            string notice = null;
            string hotData = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--force-update": forceUpdate = int.Parse(args[i + 1]); break;
                    case "--notice": notice = args[i + 1]; break;
                    case "--hot-data": hotData = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return;
                }
            }
            Server server = new Server(port);
            server.needForceUpdate = forceUpdate;
            server.hotDataDir = hotData;
            if (notice != null)
            {
                int bar = notice.IndexOf('|');
                server.showNotice = true;
                server.noticeTitle = bar < 0 ? notice : notice.Substring(0, bar);
                server.noticeContent = bar < 0 ? string.Empty : notice.Substring(bar + 1);
            }
            server.Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
