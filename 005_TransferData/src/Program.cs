using System.ServiceProcess;

namespace TransferData
{
    /// <summary>
    ///     Program
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The service's entry point: the host (the Windows service manager, or mono-service)
        /// runs the one service, which starts its loops in OnStart.
        /// </summary>
        private static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new TransferDataService() });
        }
    }
}
