namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// ユーザプロファイル情報
    /// </summary>
    public class UserProfileInfo
    {
    }
}
