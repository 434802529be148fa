namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 履歴検索条件(ユーザ)
    /// </summary>
    public class UserCondition
    {
    }
}
