using System;

namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 警報操作イベント引数
    /// </summary>
    public class OperationEventArgs : EventArgs
    {
        /// <summary>
        /// 警報操作種別
        /// </summary>
        public enum Operation
        {
            /// <summary>確認</summary>
            Ack = 0,
            /// <summary>削除</summary>
            Delete
        }
    }
}
