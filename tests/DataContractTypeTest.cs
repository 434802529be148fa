/*
 * Round-trips objects through DataContractJsonSerializer using the known-type lists from
 * DataContractType. These checks show that values typed only as object come back as their concrete
 * classes. The five history search conditions are checked as a list, and the attributes recipe is
 * checked alone.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using Welbetor.IA.iPCS.UACS.CommonData;
using Welbetor.IA.iPCS.UACS.WCFCommonLibrary;
using Xunit;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary.Tests
{
    /// <summary>
    /// DataContractType の型一覧でJson出力・読込ができることの試験
    /// </summary>
    public class DataContractTypeTest
    {
        /// <summary>
        /// Without the known types, the serializer cannot write or restore a concrete class held as
        /// object. The types let it emit and resolve a type hint for each item.
        /// </summary>
        private static T RoundTrip<T>(T src, IEnumerable<System.Type> knownTypes)
        {
            var serializer = new DataContractJsonSerializer(typeof(T), knownTypes);
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, src);
                // The stream is rewound after writing; otherwise ReadObject would start at the end
                // of the stream.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// 5つの検索条件が元の型で読み戻せること
        /// </summary>
        [Fact]
        public void RetrieveConditionsReadBack()
        {
            var conditions = new List<object>
            {
                new DateCondition(), new MessageTypeCondition(), new OccurrenceSourceCondition(),
                new UserCondition(), new ArbitraryCharactorCondition()
            };

            List<object> result = RoundTrip(conditions, DataContractType.HistoricalRetrieveConditionType);

            // Types are compared in order, so a condition coming back as another condition class
            // fails the test.
            Assert.Equal(conditions.Select(c => c.GetType()), result.Select(c => c.GetType()));
        }

        /// <summary>
        /// object として保持した属性情報が AttributesRecipe として読み戻せること
        /// </summary>
        [Fact]
        public void AttributesRecipeReadsBack()
        {
            object result = RoundTrip<object>(new AttributesRecipe(), DataContractType.AttributesRecipeType);

            Assert.IsType<AttributesRecipe>(result);
        }
    }
}
