/*
 * Loads an agent server's settings from an XML file chosen by server kind, and can write that file
 * out when it is missing. The constructor maps the kind to a file name. ReadXmlFile then takes the
 * folder from a registry value under HKEY_LOCAL_MACHINE, falling back to the bare name relative to
 * the current directory, and deserializes the XML into Paramater. CreateXmlFile reuses the path
 * that ReadXmlFile stored, so it relies on the constructor having run first. Registry, read and
 * write errors are logged, not thrown.
 */
using System.ServiceModel;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;
using Welbetor.IA.iPCS.UACS.CommonData;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// 設定ファイルの定義
    /// </summary>
    public class ConfigParam
    {
        /// <summary>
        /// Selects which of the three file names in ConfigFileMappingTable is loaded. The
        /// constructor indexes that table outside any try block, so a value outside 0 to 2 throws
        /// KeyNotFoundException before any file is read.
        /// </summary>
        public enum ConfigTypeNo : uint
        {
            Kernel = 0,
            Historical = 1,
            Streaming = 2
        }

        /// <summary>
        /// Kernel用設定ファイル名
        /// </summary>
        public const string KernelAgentServerConfigFileName = "KernelAgentServerConfig.xml";
        /// <summary>
        /// Historical設定ファイル名
        /// </summary>
        public const string HistoricalAgentServerConfigFileName = "HistoricalAgentServerConfig.xml";
        /// <summary>
        /// Streaming設定ファイル名
        /// </summary>
        public const string StreamingAgentServerConfigFileName = "StreamingAgentServerConfig.xml";
        /// <summary>レジストリ</summary>
        private const string RegYkgwUacsCommon = @"SOFTWARE\WOW6432Node\Welbetor\CS3K\UACS";
        /// <summary>レジストリ</summary>
        private const string RegYkgwUacsFolder = "UACSConfigFolder";

        /// <summary>標準設定ファイル名一覧 種別対応</summary>
        private Dictionary<ConfigTypeNo, string> ConfigFileMappingTable = new Dictionary<ConfigTypeNo, string>()
        {
            { ConfigTypeNo.Kernel,  KernelAgentServerConfigFileName },
            { ConfigTypeNo.Historical, HistoricalAgentServerConfigFileName },
            { ConfigTypeNo.Streaming,  StreamingAgentServerConfigFileName }
        };

        /// <summary>
        /// Starts as a new AgentServerConfig holding the property defaults and is replaced only
        /// when deserialization succeeds, so a missing or unreadable file leaves those defaults in
        /// place.
        /// </summary>
        public AgentServerConfig Paramater { get; private set; } = new AgentServerConfig();

        /// <summary>ファイルフルパス</summary>
        private string configFileFullPath = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigParam(ConfigTypeNo type)
        {
            // 設定ファイル読込
            ReadXmlFile(ConfigFileMappingTable[type]);

        }

        /// <summary>
        /// ファイルの入っているフォルダのパスを取得
        /// </summary>
        /// <returns>ファイルの入っているフォルダのパス。
        /// 取得失敗した場合は空文字とする。</returns>
        private static string GetConfigFolderPath()
        {
            // Opens the key read-only; a missing key or a missing value both yield an empty
            // string, which ReadXmlFile treats as no folder.
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(RegYkgwUacsCommon, false))
            {
                if (regKey == null)
                {
                    return string.Empty;
                }
                else
                {
                    object configFolder = regKey.GetValue(RegYkgwUacsFolder);
                    if (configFolder == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        // A value stored as something other than a string makes this cast throw;
                        // ReadXmlFile's catch logs that.
                        return (string)configFolder;
                    }
                }
            }
        }

        /// <summary>
        /// 設定XMLファイル取得
        /// </summary>
        /// <param name="fileName"></param>
        private void ReadXmlFile(string fileName)
        {
            try
            {
                // レジストリからファイルのフルパスを取得
                string configFolderPath = GetConfigFolderPath();
                // Example: a registry folder of D:\Cfg with the Kernel kind gives
                // D:\Cfg\KernelAgentServerConfig.xml; with no folder the path is just
                // KernelAgentServerConfig.xml, resolved against the process's current directory.
                if (string.IsNullOrEmpty(configFolderPath))
                {
                    // レジストリから取得失敗した場合カレントディレクトリとする
                    configFileFullPath = fileName;
                }
                else
                {
                    configFileFullPath = Path.Combine(configFolderPath, fileName);
                }

                // When the file is absent nothing is read and nothing is logged; CreateXmlFile can
                // later write one at this same path.
                if (File.Exists(configFileFullPath))
                {
                    // デシリアライズ
                    XmlSerializer cs = new XmlSerializer(typeof(AgentServerConfig));
                    using (FileStream fs = new FileStream(configFileFullPath, FileMode.Open, FileAccess.Read))
                    {
                        Paramater = (AgentServerConfig)cs.Deserialize(fs);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Swallowed after logging, so the constructor never fails on file or registry
                // problems; if the folder lookup threw, configFileFullPath is still empty at this
                // point.
                AgentLog.ErrorLog(string.Format("ConfigParamManager.CreateFile({0}) error. ({1})", configFileFullPath, ex.Message));
            }
        }

        /// <summary>
        /// 設定XMLファイルがない場合にファイル生成
        /// </summary>
        public void CreateXmlFile()
        {
            try
            {
                // Never overwrites an existing file; FileMode.Create below is reached only when
                // the path has no file.
                if (!File.Exists(configFileFullPath))
                {
                    // シリアライズ
                    XmlSerializer cs = new XmlSerializer(typeof(AgentServerConfig));
                    using (FileStream fs = new FileStream(configFileFullPath, FileMode.Create))
                    {
                        // Writes Paramater's current values, which are the defaults unless callers
                        // changed them through its settable properties.
                        cs.Serialize(fs, this.Paramater);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AgentLog.ErrorLog(string.Format("ConfigParamManager.CreateFile({0}) error. ({1})", configFileFullPath, ex.Message));
            }
        }

        /// <summary>
        /// エージェントサーバ設定情報
        /// </summary>
        public class AgentServerConfig
        {
            /// <summary>通信方式</summary>
            public TransferMode TransferMode { get; set; }

            /// <summary>受信可能なメッセージの最大サイズ(バイト)</summary>
            public long MaxReceivedMessageSize { get; set; } = 10485760L;

            /// <summary>配列の最大長</summary>
            public int MaxArrayLength { get; set; } = 10485760;

            /// <summary>バッファの最大サイズ(バイト)</summary>
            public int MaxBufferSize { get; set; } = 65536;

            /// <summary>受信タイムアウト</summary>
            public int ReceiveTimeout { get; set; } = 500;

            /// <summary>送信の完了に次の送信の開始まで待機する時間(ミリ秒)</summary>
            public int SendTimeout { get; set; } = 500;

            /// <summary>１つのオペレーションが成功して正常に完了するまでにかかる時間(ミリ秒)</summary>
            public int OperationTimeout { get; set; } = 500;

            /// <summary>接続を設定するまでに許可する遅延の時間(ミリ秒)</summary>
            public int OpenTimeout { get; set; } = 4;

            /// <summary>同時に処理可能なセッション数</summary>
            public int MaxConcurrentSessions { get; set; } = 500;

            /// <summary>
            /// リソースを削除するまでの時間(ミリ秒)
            /// (ユーザ登録通信用)
            /// </summary>
            public int ReceiveTimeoutUserAccess { get; set; }
        }
    }
}
