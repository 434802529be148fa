/*
 * Checks where ConfigParam reads its settings file and how it falls back. Each test runs in a
 * fresh temporary folder that is made the current directory, and Dispose restores the directory
 * and deletes the folder. The tests cover three cases: defaults when no file exists, reading a
 * changed file without overwriting it, a folder taken from the registry, and defaults plus an
 * error message for a file that is not XML. The shared collection name keeps these tests from
 * running alongside others that also depend on the current directory.
 */
using System;
using System.IO;
using System.ServiceModel;
using Microsoft.Win32;
using Welbetor.IA.iPCS.UACS.WCFCommonLibrary;
using Xunit;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary.Tests
{
    /// <summary>
    /// ConfigParam の設定ファイル読込・生成の試験
    /// (カレントディレクトリとレジストリを変更するため、並行して実行しない)
    /// </summary>
    [Collection("ConfigFolder")]
    public class ConfigParamTest : IDisposable
    {
        /// <summary>
        /// The test writes UACSConfigFolder under this key in HKLM, so it needs rights to write to
        /// the local machine hive.
        /// </summary>
        private const string RegKeyPath = @"SOFTWARE\WOW6432Node\Welbetor\CS3K\UACS";

        private readonly string originalDirectory = Environment.CurrentDirectory;

        /// <summary>
        /// A new GUID folder is made for each test instance, so files left by one test never affect
        /// another.
        /// </summary>
        private readonly string workDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ConfigParamTest()
        {
            Directory.CreateDirectory(workDirectory);
            Environment.CurrentDirectory = workDirectory;
        }

        public void Dispose()
        {
            // The directory is restored before the delete, since Windows cannot delete a folder
            // that is the process's current directory.
            Environment.CurrentDirectory = originalDirectory;
            Directory.Delete(workDirectory, true);
        }

        /// <summary>
        /// ファイルがなければ既定値、CreateXmlFile で種別のファイルを生成し、
        /// 変更したファイルを読み込み、変更したファイルは上書きしないこと
        /// </summary>
        [Theory]
        [InlineData(ConfigParam.ConfigTypeNo.Kernel, "KernelAgentServerConfig.xml")]
        [InlineData(ConfigParam.ConfigTypeNo.Historical, "HistoricalAgentServerConfig.xml")]
        [InlineData(ConfigParam.ConfigTypeNo.Streaming, "StreamingAgentServerConfig.xml")]
        public void CreatesFileAndReadsChangedValues(ConfigParam.ConfigTypeNo type, string fileName)
        {
            var config = new ConfigParam(type);
            // No file exists yet, so these are the built-in defaults: Buffered transfer and a
            // 65536 buffer.
            Assert.Equal(TransferMode.Buffered, config.Paramater.TransferMode);
            Assert.Equal(65536, config.Paramater.MaxBufferSize);

            config.CreateXmlFile();
            // Two values are changed and a comment marker is appended, so a file regenerated by
            // CreateXmlFile would differ from the changed text.
            string changed = File.ReadAllText(fileName)
                .Replace("<TransferMode>Buffered</TransferMode>", "<TransferMode>Streamed</TransferMode>")
                .Replace("<MaxBufferSize>65536</MaxBufferSize>", "<MaxBufferSize>4096</MaxBufferSize>") + "<!-- changed -->";
            File.WriteAllText(fileName, changed);

            var reread = new ConfigParam(type);
            reread.CreateXmlFile();

            Assert.Equal(TransferMode.Streamed, reread.Paramater.TransferMode);
            Assert.Equal(4096, reread.Paramater.MaxBufferSize);
            Assert.Equal(changed, File.ReadAllText(fileName));
        }

        /// <summary>
        /// レジストリで指定したフォルダのファイルを読み書きすること
        /// </summary>
        [Fact]
        public void UsesFolderFromRegistry()
        {
            string configFolder = Path.Combine(workDirectory, "config");
            Directory.CreateDirectory(configFolder);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegKeyPath))
            {
                key.SetValue("UACSConfigFolder", configFolder);
            }
            try
            {
                new ConfigParam(ConfigParam.ConfigTypeNo.Historical).CreateXmlFile();
                string path = Path.Combine(configFolder, "HistoricalAgentServerConfig.xml");
                File.WriteAllText(path, File.ReadAllText(path).Replace("<MaxBufferSize>65536<", "<MaxBufferSize>2048<"));

                Assert.Equal(2048, new ConfigParam(ConfigParam.ConfigTypeNo.Historical).Paramater.MaxBufferSize);
                // No copy of the file is created in the current directory when the registry names
                // a folder.
                Assert.False(File.Exists("HistoricalAgentServerConfig.xml"));
            }
            finally
            {
                // The key is removed even if an assertion fails, so later tests fall back to the
                // current directory.
                Registry.LocalMachine.DeleteSubKeyTree(RegKeyPath);
            }
        }

        /// <summary>
        /// 読めないファイルは既定値とし、ファイル名を含むエラーを出力すること
        /// </summary>
        [Fact]
        public void InvalidFileLeavesDefaultsAndLogsError()
        {
            File.WriteAllText("KernelAgentServerConfig.xml", "not xml");
            TextWriter originalError = Console.Error;
            var error = new StringWriter();
            // Standard error is redirected to capture the load error. It is restored in the
            // finally block so that other tests write to the real console.
            Console.SetError(error);
            ConfigParam config;
            try
            {
                config = new ConfigParam(ConfigParam.ConfigTypeNo.Kernel);
            }
            finally
            {
                Console.SetError(originalError);
            }

            Assert.Equal(65536, config.Paramater.MaxBufferSize);
            Assert.Contains("KernelAgentServerConfig.xml", error.ToString());
        }
    }
}
