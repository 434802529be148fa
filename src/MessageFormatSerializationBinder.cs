/*
 * Limits which types Json.NET may create when a JSON payload names a type. The name is first
 * resolved by the default binder. The resolved type is then checked recursively: an array through
 * its element type, and a generic type through each type argument and then through its own
 * namespace. Any type that fails the check raises JsonSerializationException before an instance of
 * it is created.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Welbetor.IA.iPCS.UACS.WCFCommonLibrary
{
    /// <summary>
    /// MessageFormatのデシリアライズで生成を許す型を、本製品の型とそのコレクションに限定するバインダ
    /// </summary>
    internal sealed class MessageFormatSerializationBinder : DefaultSerializationBinder
    {
        /// <summary>
        /// 許可する型の名前空間
        /// </summary>
        private const string AllowedNamespace = "Welbetor.IA.iPCS.UACS.";

        /// <summary>
        /// JSON中の型名を型に解決します。許可しない型の場合は例外とします。
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeName">型名</param>
        /// <returns>解決した型</returns>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = base.BindToType(assemblyName, typeName);
            if (!IsAllowedType(type))
            {
                throw new JsonSerializationException(string.Format("Type '{0}' is not allowed.", type.FullName));
            }
            return type;
        }

        /// <summary>
        /// 生成を許す型かを判定します。
        /// </summary>
        /// <param name="type">型</param>
        /// <returns>本製品の型、System の値型・文字列・object、およびそれらの配列・ジェネリックコレクションの場合 true</returns>
        private static bool IsAllowedType(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowedType(type.GetElementType());
            }
            // Every type argument must pass on its own. For example, List<DateCondition> passes
            // because DateCondition is a product type and List is in System.Collections.Generic,
            // but List<StringBuilder> fails.
            if (type.IsGenericType && !type.GetGenericArguments().All(IsAllowedType))
            {
                return false;
            }

            // Types in the global namespace have a null Namespace. They become "." here and never
            // match.
            string typeNamespace = type.Namespace ?? string.Empty;
            // The dot is appended so that the namespace "Welbetor.IA.iPCS.UACS" itself matches the
            // prefix, while a namespace such as "Welbetor.IA.iPCS.UACSX" does not.
            return (typeNamespace + ".").StartsWith(AllowedNamespace, StringComparison.Ordinal)
                || typeNamespace == "System.Collections.Generic"
                || (typeNamespace == "System" && (type.IsValueType || type == typeof(string) || type == typeof(object)));
        }
    }
}
