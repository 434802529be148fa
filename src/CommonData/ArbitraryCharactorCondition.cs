namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 履歴検索条件(任意文字列)
    /// </summary>
    public class ArbitraryCharactorCondition
    {
    }
}
