using System;
using System.Text;
using System.Xml;
using AxShockwaveFlashObjects;

namespace GlobeSpotterAPI
{
    /// <summary>
    /// One function of the viewer movie: its name, the types of its arguments and the parser of its
    /// answer.
    /// </summary>
    internal class FlashFunction<T>
    {
        private readonly string _name;
        private readonly Func<XmlNode, T> _parse;
        private readonly string[] _argumentTypes;

        public FlashFunction(string name, Func<XmlNode, T> parse, params string[] argumentTypes)
        {
            _name = name;
            _parse = parse;
            _argumentTypes = argumentTypes;
        }

        /// <summary>
        /// Sends &lt;invoke name="NAME" returntype="xml"&gt;&lt;arguments&gt;...&lt;/arguments&gt;&lt;/invoke&gt;
        /// with each argument written after its declared type, and parses the answer from a node
        /// whose first child is the answer's root element.
        /// </summary>
        public T Call(AxShockwaveFlash flash, params string[] args)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<invoke name=\"{0}\" returntype=\"xml\"><arguments>", _name);
            for (int i = 0; i < args.Length; i++)
            {
                XMLUtil.AppendValue(sb, _argumentTypes[i], args[i]);
            }
            sb.Append("</arguments></invoke>");

            XmlDocument answer = new XmlDocument();
            answer.LoadXml(flash.CallFunction(sb.ToString()));
            return _parse(answer);
        }
    }
}
