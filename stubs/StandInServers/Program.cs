// Starts the stand-in servers (download platform and crypto gateway, cloud services, document store) from App.config
// and runs until it is stopped (Ctrl+C or kill); it reads no standard input, so it runs in the background.
using System;
using System.Configuration;
using System.Threading;

namespace StandInServers
{
    static class Program
    {
        static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            using (new PlatformServer(settings["PlatformUrl"], settings["CryptoGatewayUrl"], settings["PlatformToken"], settings["CfdiFolder"]))
            using (new CloudServer(settings["CloudUrl"], settings["CloudUser"], settings["CloudPassword"]))
            using (new AddServer(settings["AddUrl"], settings["AddCompanies"], settings["AddVersion"]))
            {
                Console.WriteLine($"Plataforma {settings["PlatformUrl"]}, pasarela criptográfica {settings["CryptoGatewayUrl"]}, nube {settings["CloudUrl"]}, ADD {settings["AddUrl"]}");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
