/*
 * Groups the condition types and the recipe type into two public static Type arrays, so callers
 * can hand each group over as one list.
 */
using System;
using Welbetor.IA.iPCS.UACS.CommonData;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// DataContractにJson出力させるための型一覧
    /// </summary>
    public class DataContractType
    {
        public static Type[] HistoricalRetrieveConditionType = new Type[] {
            typeof(DateCondition)
            ,typeof(MessageTypeCondition)
            ,typeof(OccurrenceSourceCondition)
            ,typeof(UserCondition)
            ,typeof(ArbitraryCharactorCondition)
        };

        public static Type[] AttributesRecipeType = new Type[] {
            typeof(AttributesRecipe)
        };
    }
}
