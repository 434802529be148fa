/*
 * Exercises MessageFormat's byte encoding. The tests check plain UTF-8 JSON for small payloads,
 * gzip for payloads over 1000 bytes, the return of object-typed items as their original classes,
 * refusal of a type name outside the product, and ArgumentNullException for null input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Welbetor.IA.iPCS.UACS.CommonData;
using Welbetor.IA.iPCS.UACS.WCFCommonLibrary;
using Xunit;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary.Tests
{
    /// <summary>
    /// MessageFormat のシリアライズ・デシリアライズの試験
    /// </summary>
    public class MessageFormatTest
    {
        /// <summary>
        /// 1000バイト以下はそのままのJSON、超える場合はgzipで出力され、どちらも読み戻せること
        /// </summary>
        [Theory]
        [InlineData(2, false)]
        [InlineData(200, true)]
        public void SerializedDataReadsBackPlainOrGzipped(int count, bool gzipped)
        {
            // With 2 items the JSON is ["message-0","message-1"], which is 25 bytes and stays
            // plain. With 200 items it is about 2.7 KB, which is over 1000 bytes and is
            // compressed.
            List<string> src = Enumerable.Range(0, count).Select(i => "message-" + i).ToList();

            MessageFormat.SerializeDataContract(src, out byte[] data);
            MessageFormat.DeserializeDataContract(data, out List<string> result);

            // 0x1f 0x8b is the gzip magic number at the start of every gzip stream.
            Assert.Equal(gzipped, data[0] == 0x1f && data[1] == 0x8b);
            if (!gzipped)
            {
                Assert.Equal("[\"message-0\",\"message-1\"]", Encoding.UTF8.GetString(data));
            }
            Assert.Equal(src, result);
        }

        /// <summary>
        /// object として保持した検索条件が元の型で読み戻せること
        /// </summary>
        [Fact]
        public void ObjectListReadsBackAsOriginalTypes()
        {
            // The nested List<string> checks that a generic collection is also allowed and
            // restored inside an object list.
            var src = new List<object> { new DateCondition(), new UserCondition(), new List<string> { "a" } };

            MessageFormat.SerializeDataContract(src, out byte[] data);
            MessageFormat.DeserializeDataContract(data, out List<object> result);

            Assert.Collection(result,
                item => Assert.IsType<DateCondition>(item),
                item => Assert.IsType<UserCondition>(item),
                item => Assert.Equal(new List<string> { "a" }, item));
        }

        /// <summary>
        /// 本製品外の型名を含むデータは、その型を生成せずに例外となること
        /// </summary>
        [Fact]
        public void ForeignTypeNameIsRefused()
        {
            // StringBuilder is in System.Text, so the binder's namespace check rejects it before
            // any instance is created.
            byte[] data = Encoding.UTF8.GetBytes("[{\"$type\":\"System.Text.StringBuilder, mscorlib\"}]");

            Assert.Throws<JsonSerializationException>(() => MessageFormat.DeserializeDataContract(data, out List<object> result));
        }

        /// <summary>
        /// null のデータはデシリアライズできないこと
        /// </summary>
        [Fact]
        public void DeserializeOfNullThrows()
        {
            // The test expects ArgumentNullException for null data.
            Assert.Throws<ArgumentNullException>(() => MessageFormat.DeserializeDataContract(null, out List<string> result));
        }
    }
}
