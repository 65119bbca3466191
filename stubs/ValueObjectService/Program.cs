// Stand-in for the ValueObjectService server, which is not part of this repository: hosts
// ValueObjectServiceStandIn with Mono's WCF (basicHttpBinding) at the client endpoint's address
// from the app config, and runs until stopped.
using System;
using System.Threading;

namespace StandIn
{
    public static class Program
    {
        public static void Main()
        {
            var host = new ValueObjectServiceStandIn().Open();
            Console.WriteLine("ValueObjectService stand-in listening at {0}", host.Description.Endpoints[0].Address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
