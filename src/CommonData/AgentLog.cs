using System;

namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// エージェントサーバのログ出力
    /// </summary>
    public static class AgentLog
    {
        /// <summary>
        /// エラーログを標準エラー出力に1行出力します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void ErrorLog(string message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
