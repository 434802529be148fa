/*
 * Hosts the backup file service and calls it from a client in the same process. A single binding
 * is built from the streaming configuration and used by both the host and the channel factory, so
 * the two ends agree on transfer mode and size limits. Each command-line file name is requested on
 * its own channel. The streamed body is read to the end and then its return code and byte count
 * are printed. The factory and host are closed after the loop.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Welbetor.IA.iPCS.UACS.WCFCommonLibrary;

namespace Example
{
    /// <summary>
    /// Streaming契約で警報バックアップファイルを取得する例
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// サービスを net.tcp://localhost に公開し、引数のファイルを1件ずつ取得して表示します。
        /// </summary>
        public static void Main(string[] args)
        {
            // 設定ファイル読込(なければカレントディレクトリに生成)
            var config = new ConfigParam(ConfigParam.ConfigTypeNo.Streaming);
            config.CreateXmlFile();

            var binding = new NetTcpBinding(SecurityMode.None)
            {
                TransferMode = TransferMode.Streamed,
                MaxReceivedMessageSize = config.Paramater.MaxReceivedMessageSize,
                MaxBufferSize = config.Paramater.MaxBufferSize
            };
            binding.ReaderQuotas.MaxArrayLength = config.Paramater.MaxArrayLength;
            binding.ReaderQuotas.MaxStringContentLength = config.Paramater.MaxArrayLength;

            // Port 0 lets the operating system pick a free loopback port. The port is read and the
            // listener is stopped, so the WCF host can then bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var address = new Uri("net.tcp://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/Streaming");
            listener.Stop();

            var host = new ServiceHost(typeof(BackupFileService), address);
            host.AddServiceEndpoint(typeof(IStreamingAgentServerContract), binding, "");
            host.Open();

            var factory = new ChannelFactory<IStreamingAgentServerContract>(binding, new EndpointAddress(address));
            foreach (string fileName in args)
            {
                // 1チャネル1呼出し
                IStreamingAgentServerContract channel = factory.CreateChannel();
                // Disposing the reply closes its stream. The stream has to be read inside this
                // block, before the channel is closed.
                using (AlarmDataReply reply = channel.GetBackupAlarmData(new AlarmDataRequest { FileName = Path.GetFullPath(fileName) }))
                using (var received = new MemoryStream())
                {
                    // With streamed transfer, the body arrives as it is read. A missing file gives
                    // Stream.Null, so this copies 0 bytes. The output line then reads like "x.bin:
                    // Error, 0 bytes".
                    reply.AlarmData.CopyTo(received);
                    Console.WriteLine("{0}: {1}, {2} bytes", fileName, reply.RtnCode, received.Length);
                }
                ((IClientChannel)channel).Close();
            }
            factory.Close();
            host.Close();
        }
    }
}
