/*
 * Runs the streaming contract end to end over net.tcp on a free loopback port. The binding is
 * built from the Streaming configuration read from the current directory. One call fetches an
 * existing 100 KB file and another fetches a missing one. The test then checks how
 * AlarmDataReply.Dispose closes its stream.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Welbetor.IA.iPCS.UACS.CommonData;
using Welbetor.IA.iPCS.UACS.WCFCommonLibrary;
using Xunit;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary.Tests
{
    /// <summary>
    /// Streaming契約による警報バックアップファイル取得の試験
    /// (Streaming設定ファイルをカレントディレクトリから読むため、ConfigParamTest と並行して実行しない)
    /// </summary>
    [Collection("ConfigFolder")]
    public class StreamingAgentServerContractTest
    {
        /// <summary>
        /// 要求されたファイルを返すエージェントサーバ側のサービス
        /// </summary>
        public class BackupFileService : IStreamingAgentServerContract
        {
            public AlarmDataReply GetBackupAlarmData(AlarmDataRequest backupFileRequest)
            {
                if (!File.Exists(backupFileRequest.FileName))
                {
                    return new AlarmDataReply { RtnCode = UACSRtnCode.Error, AlarmData = Stream.Null };
                }
                return new AlarmDataReply { RtnCode = UACSRtnCode.Success, AlarmData = File.OpenRead(backupFileRequest.FileName) };
            }
        }

        /// <summary>
        /// ストリーム転送でファイルの内容がそのまま届き、リターンコードがヘッダで届くこと
        /// </summary>
        [Fact]
        public void GetBackupAlarmDataStreamsFileAndRtnCode()
        {
            string path = Path.GetTempFileName();
            // 100 * 1024 = 102400 bytes, which is larger than the default 65536 buffer, so the
            // content cannot fit in a single default buffer.
            var content = new byte[100 * 1024];
            // A fixed seed makes the file content the same on every run.
            new Random(1).NextBytes(content);
            File.WriteAllBytes(path, content);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var address = new Uri("net.tcp://localhost:" + port + "/Streaming");

            // Host and client share this one binding, so both ends use the same quotas.
            ConfigParam.AgentServerConfig param = new ConfigParam(ConfigParam.ConfigTypeNo.Streaming).Paramater;
            var binding = new NetTcpBinding(SecurityMode.None)
            {
                TransferMode = TransferMode.Streamed,
                MaxReceivedMessageSize = param.MaxReceivedMessageSize,
                MaxBufferSize = param.MaxBufferSize
            };
            binding.ReaderQuotas.MaxArrayLength = param.MaxArrayLength;
            binding.ReaderQuotas.MaxStringContentLength = param.MaxArrayLength;

            var host = new ServiceHost(typeof(BackupFileService), address);
            host.AddServiceEndpoint(typeof(IStreamingAgentServerContract), binding, "");
            host.Open();
            var factory = new ChannelFactory<IStreamingAgentServerContract>(binding, new EndpointAddress(address));
            try
            {
                // GetTempFileName creates only the first path. The ".missing" name does not exist,
                // so it takes the error branch.
                foreach (string fileName in new[] { path, path + ".missing" })
                {
                    // 1チャネル1呼出し
                    IStreamingAgentServerContract channel = factory.CreateChannel();
                    using (AlarmDataReply reply = channel.GetBackupAlarmData(new AlarmDataRequest { FileName = fileName }))
                    using (var received = new MemoryStream())
                    {
                        reply.AlarmData.CopyTo(received);
                        Assert.Equal(fileName == path ? UACSRtnCode.Success : UACSRtnCode.Error, reply.RtnCode);
                        // A missing file yields Stream.Null, so the expected body is an empty
                        // array.
                        Assert.Equal(fileName == path ? content : new byte[0], received.ToArray());
                    }
                    ((IClientChannel)channel).Close();
                }
            }
            finally
            {
                // Abort is used because it tears the factory and host down without waiting, even
                // after an assertion failure or a faulted channel.
                factory.Abort();
                host.Abort();
                File.Delete(path);
            }
        }

        /// <summary>
        /// Close で例外を投げるストリーム
        /// </summary>
        private class ThrowingStream : MemoryStream
        {
            public override void Close()
            {
                throw new IOException();
            }
        }

        /// <summary>
        /// Dispose でストリームを閉じ、二度目の Dispose や Close の失敗でもスローしないこと
        /// </summary>
        [Fact]
        public void DisposeClosesStreamWithoutThrowing()
        {
            var stream = new MemoryStream(new byte[] { 1, 2, 3 });
            var reply = new AlarmDataReply { AlarmData = stream };
            reply.Dispose();
            // The second Dispose must not throw, even though AlarmData is already null.
            reply.Dispose();
            Assert.Null(reply.AlarmData);
            // CanRead is false only after the MemoryStream has been closed, which shows Dispose
            // closed it.
            Assert.False(stream.CanRead);

            var failing = new AlarmDataReply { AlarmData = new ThrowingStream() };
            // The IOException from Close must not escape Dispose, and AlarmData is still cleared.
            failing.Dispose();
            Assert.Null(failing.AlarmData);
        }
    }
}
