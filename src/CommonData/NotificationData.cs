namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// エージェントサーバからの通知情報
    /// </summary>
    public class NotificationData
    {
    }
}
