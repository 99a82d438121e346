using System.Linq;
using System.Xml.Linq;

namespace LotteryBase.ServerFunctionCall
{
    /// <summary>
    /// 应答中的一个值;不存在的键为空文本
    /// </summary>
    public class SDataValue
    {
        private XElement element;

        internal SDataValue(XElement element)
        {
            this.element = element;
        }

        // 不是合法XML名称的JSON键写在 item 属性里
        internal static string Key(XElement e)
        {
            return (string)e.Attribute("item") ?? e.Name.LocalName;
        }

        public override string ToString()
        {
            return element?.Value ?? "";
        }

        /// <summary>
        /// 返回列表的各值,并把各键放入 items
        /// </summary>
        public string[] ToStringArr(ref string[] items)
        {
            var list = element?.Elements().ToArray() ?? new XElement[0];
            items = list.Select(Key).ToArray();
            return list.Select(e => e.Value).ToArray();
        }
    }
}
