// STAND-IN, not the real control. It replaces the Shockwave Flash ActiveX control (the interop
// assembly AxInterop.ShockwaveFlashObjects) and the viewer movie it plays, neither of which can
// run here: Windows-only COM, and a movie that needs the viewer's servers. It renders nothing and
// checks no credentials. It only speaks the movie's side of the ExternalInterface XML, so that the
// library's own code runs: it records every call, answers what was stored for it, and raises the
// movie's events. A Windows build swaps the real interop assembly in under the same name.
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AxShockwaveFlashObjects
{
    public delegate void _IShockwaveFlashEvents_FlashCallEventHandler(object sender, _IShockwaveFlashEvents_FlashCallEvent e);

    public class _IShockwaveFlashEvents_FlashCallEvent
    {
        public string request;

        public _IShockwaveFlashEvents_FlashCallEvent(string request)
        {
            this.request = request;
        }
    }

    public class AxShockwaveFlash : Control
    {
        private readonly Dictionary<string, string> _variables = new Dictionary<string, string> { { "$version", "LNX 32,0,0,465" } };
        private int _created;

        public event _IShockwaveFlashEvents_FlashCallEventHandler FlashCall;

        public string Movie { get; private set; }

        /// <summary>
        /// The movie's answers by call key: the call's name and the inner text of its arguments.
        /// </summary>
        public Dictionary<string, string> Answers { get; private set; }

        public List<string> Requests { get; private set; }

        public AxShockwaveFlash()
        {
            Answers = new Dictionary<string, string>();
            Requests = new List<string>();
        }

        public void LoadMovie(int layer, string url)
        {
            Movie = url;
            RaiseFlashCall(EventRequest("hst_componentReady"));
        }

        public string CallFunction(string request)
        {
            Requests.Add(request);
            XmlDocument document = new XmlDocument();
            document.LoadXml(request);
            string name = document.DocumentElement.GetAttribute("name");
            XmlNodeList arguments = document.DocumentElement.SelectNodes("arguments/*");

            // setX a... v makes v the answer of getX a...
            if (name.StartsWith("set") && arguments.Count > 0)
            {
                Answers[Key("get" + name.Substring(3), arguments, arguments.Count - 1)] = arguments[arguments.Count - 1].OuterXml;
            }
            if (name == "setUserNamePassword")
            {
                Answers["getAPIReadyState"] = "<true/>";
                RaiseFlashCall(EventRequest("hst_apiReady"));
            }

            string answer;
            if (Answers.TryGetValue(Key(name, arguments, arguments.Count), out answer))
            {
                return answer;
            }
            if (name.StartsWith("add") || name.StartsWith("draw") || name.StartsWith("create"))
            {
                return "<number>" + ++_created + "</number>";
            }
            return "<undefined/>";
        }

        public string GetVariable(string name)
        {
            string value;
            return _variables.TryGetValue(name, out value) ? value : null;
        }

        public void SetVariable(string name, string value)
        {
            _variables[name] = value;
        }

        public void RaiseFlashCall(string request)
        {
            if (FlashCall != null)
            {
                FlashCall(this, new _IShockwaveFlashEvents_FlashCallEvent(request));
            }
        }

        private static string EventRequest(string name)
        {
            return "<invoke name=\"" + name + "\" returntype=\"xml\"><arguments></arguments></invoke>";
        }

        private static string Key(string name, XmlNodeList arguments, int count)
        {
            StringBuilder key = new StringBuilder(name);
            for (int i = 0; i < count; i++)
            {
                key.Append(' ').Append(arguments[i].InnerText);
            }
            return key.ToString();
        }
    }
}
