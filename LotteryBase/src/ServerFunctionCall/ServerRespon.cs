using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace LotteryBase.ServerFunctionCall
{
    /// <summary>
    /// 服务器应答(JSON对象),按键或序号取值
    /// </summary>
    public class ServerRespon
    {
        private XElement root;

        public ServerRespon(string text)
        {
            root = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(text), XmlDictionaryReaderQuotas.Max));
        }

        public SDataValue this[string key]
        {
            get { return new SDataValue(root.Elements().FirstOrDefault(e => SDataValue.Key(e) == key)); }
        }

        public SDataValue this[int index]
        {
            get { return new SDataValue(root.Elements().ElementAtOrDefault(index)); }
        }
    }
}
