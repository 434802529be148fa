namespace Welbetor.IA.iPCS.UACS.CommonData
{
    /// <summary>
    /// 属性情報
    /// </summary>
    public class AttributesRecipe
    {
    }
}
