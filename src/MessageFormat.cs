/*
 * Converts objects to byte arrays and back. Serialization writes compact JSON with Json.NET,
 * embedding type names only where the runtime type differs from the declared one. It gzips the
 * result when it exceeds 1000 bytes. Deserialization needs no flag to know which form it received:
 * it checks for the two-byte gzip header and decompresses if that header is present. It then reads
 * the JSON with the same settings plus a custom serialization binder for the embedded type names.
 */
using System;
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// Message format for serialize/deserialize with Json.NET.
    /// </summary>
    public static class MessageFormat
    {
        /// <summary>
        /// minimum edge between zipping and no zipping.
        /// </summary>
        private const int MinCompressionSizeEdge = 1000;

        /// <summary>
        /// serialize data contract into string of Json.
        /// </summary>
        /// <typeparam name="T">original data type.</typeparam>
        /// <param name="src">serialized source.</param>
        /// <param name="serializedData">serialized data.</param>
        public static void SerializeDataContract<T>(T src, out byte[] serializedData)
        {
            using (MemoryStream messageStream = new MemoryStream())
            {
                using (StreamWriter sw = new StreamWriter(messageStream))
                {
                    var serializeJsonNet = new JsonSerializer
                    {
                        TypeNameHandling = TypeNameHandling.Auto,
                        Formatting = Formatting.None,
                        NullValueHandling = NullValueHandling.Ignore
                    };
                    serializeJsonNet.Serialize(sw, src);
                    // Pushes the writer's buffered text into messageStream; without it, Length and
                    // the copy below would see truncated JSON.
                    sw.Flush();

                    // Size is measured in UTF-8 bytes of the JSON: 1000 bytes are returned as
                    // plain JSON, while 1001 bytes are gzipped.
                    if (messageStream.Length <= MinCompressionSizeEdge)
                    {
                        serializedData = messageStream.ToArray();
                    }
                    else
                    {
                        using (MemoryStream compStream = new MemoryStream())
                        {
                            using (GZipStream zipStream = new GZipStream(compStream, CompressionMode.Compress))
                            {
                                // Rewinds the stream because writing left the position at the end,
                                // where CopyTo would copy nothing.
                                messageStream.Position = 0;
                                messageStream.CopyTo(zipStream);
                                // Closing writes the gzip trailer before ToArray reads the bytes;
                                // ToArray still works on compStream after this close also closes
                                // it.
                                zipStream.Close();
                                serializedData = compStream.ToArray();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// deserialize from byte array to data contract.
        /// </summary>
        /// <typeparam name="T">deserialized type.</typeparam>
        /// <param name="dataSource">original data.</param>
        /// <param name="deserializedData">deserialized source.</param>
        public static void DeserializeDataContract<T>(byte[] dataSource, out T deserializedData)
        {
            // Only null is rejected; arrays shorter than two bytes are treated as plain JSON.
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            using (MemoryStream messageStream = new MemoryStream())
            {
                // The form is decided from the data itself, so output from either branch of
                // SerializeDataContract is accepted.
                if (IsGzippedStream(dataSource))
                {
                    using (MemoryStream compStream = new MemoryStream(dataSource))
                    {
                        using (GZipStream zipStream = new GZipStream(compStream, CompressionMode.Decompress))
                        {
                            zipStream.CopyTo(messageStream);
                        }
                    }
                }
                else
                {
                    messageStream.Write(dataSource, 0, dataSource.Length);
                }

                // Rewinds after filling messageStream so the reader starts at the first byte.
                messageStream.Position = 0;
                using (StreamReader sr = new StreamReader(messageStream))
                {
                    using (var reader = new JsonTextReader(sr))
                    {
                        // Settings match the serializer's, so $type names written under
                        // TypeNameHandling.Auto are read back; resolving those names goes through
                        // MessageFormatSerializationBinder.
                        var serializeJsonNet = new JsonSerializer
                        {
                            TypeNameHandling = TypeNameHandling.Auto,
                            SerializationBinder = new MessageFormatSerializationBinder(),
                            Formatting = Formatting.None,
                            NullValueHandling = NullValueHandling.Ignore
                        };
                        deserializedData = serializeJsonNet.Deserialize<T>(reader);
                    }
                }
            }
        }

        /// <summary>
        /// check that the stream is zipped or not.
        /// </summary>
        /// <param name="bytes">source.</param>
        /// <returns>true if the source is zipped.</returns>
        private static bool IsGzippedStream(byte[] bytes)
        {
            if (bytes.Length < 2)
            {
                return false;
            }

            // Combines the first two bytes little-endian: the gzip magic bytes 0x1f then 0x8b
            // yield 0x8b1f.
            int head = bytes[0] | (bytes[1] << 0x08);
            return 0x8b1f == head;
        }
    }
}
