/*
 * Joins the API to a form and a recording client, and gives short builders for the viewer's XML.
 * Host reaches the Flash control through api._aapi so tests can read Requests and preset Answers.
 * Client is a RealProxy behind IAPIClient: each callback lands in Invoke and is written to calls
 * as text by Show. When OnComponentReady arrives and the user is not null, Client signs in. Tests
 * run one at a time because API.SetWarningHandler is static, so a handler set by one test would
 * catch another test's warnings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GlobeSpotterAPI.Tests
{
    /// <summary>
    /// A host application as the README joins it: a form holding api.gui and a client that signs
    /// in from OnComponentReady. The Flash Player stand-in plays the movie's side.
    /// </summary>
    internal class Host
    {
        public readonly Form form = new Form();
        public readonly API api;
        public readonly AxShockwaveFlash flash;
        public readonly Client client;

        /// <summary>
        /// Passing start: false leaves the API uninitialized, so a test can call it early, change
        /// Flash variables first or initialize it with its own client list.
        /// </summary>
        public Host(string user = "demo", bool start = true)
        {
            api = new API(InitType.LOCAL);
            form.Controls.Add(api.gui);
            flash = api._aapi.flash;
            client = new Client(this, user);
            if (start)
            {
                api.Initialize(client.proxy);
            }
        }

        /// <summary>
        /// The requests that reached the movie since the given count, or all of them.
        /// </summary>
        public string Sent(int from = 0)
        {
            // Pass the Requests.Count taken before the calls under test. Joining with newlines
            // matches the string.Join("\n", ...) the tests build.
            return string.Join("\n", flash.Requests.Skip(from));
        }

        public static string Num(double value)
        {
            return "<number>" + Client.Show(value) + "</number>";
        }

        public static string Prop(string id, string value)
        {
            return "<property id=\"" + id + "\">" + value + "</property>";
        }

        /// <summary>
        /// An &lt;object&gt; of the given ids and values, in turn.
        /// </summary>
        public static string Obj(params string[] idsAndValues)
        {
            var sb = new System.Text.StringBuilder("<object>");
            // Takes ids and values in pairs, so an odd count throws at idsAndValues[i + 1]. Unlike
            // ToXMLString output, the object has no id attribute.
            for (int i = 0; i < idsAndValues.Length; i += 2)
            {
                sb.Append(Prop(idsAndValues[i], idsAndValues[i + 1]));
            }
            return sb.Append("</object>").ToString();
        }

        public static string Invoke(string name, string arguments)
        {
            return "<invoke name=\"" + name + "\" returntype=\"xml\"><arguments>" + arguments + "</arguments></invoke>";
        }
    }

    /// <summary>
    /// An IAPIClient that records every callback as "Name(value, ...)" and signs in when the
    /// component is ready.
    /// </summary>
    internal class Client : RealProxy
    {
        public readonly List<string> calls = new List<string>();
        public readonly IAPIClient proxy;
        private readonly Host _host;
        private readonly string _user;

        public Client(Host host, string user) : base(typeof(IAPIClient))
        {
            _host = host;
            _user = user;
            // The proxy is what the API receives, and every IAPIClient method called on it reaches
            // Invoke.
            proxy = (IAPIClient)GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            calls.Add(call.MethodName + "(" + string.Join(", ", call.Args.Select(Show)) + ")");
            // A null user gives a client that only records, so a second client can watch events
            // without signing in again.
            if (call.MethodName == "OnComponentReady" && _user != null)
            {
                _host.api.SetServiceURL("https://viewer.test", ServiceUrlType.URL_BASE);
                _host.api.SetAPIKey("test-key");
                _host.api.SetUserNamePassword(_user, "secret");
            }
            return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
        }

        public static string Show(object value)
        {
            if (value == null) return "null";
            // The order of these checks matters. A string is IConvertible and is caught here; the
            // IEnumerable check would otherwise show "Dam" as "[D a m]". Booleans come out as True
            // or False.
            if (value is IConvertible) return Convert.ToString(value, CultureInfo.InvariantCulture);
            // Tables are checked before IEnumerable, so a table shows as key=value pairs, such as
            // name=Dam, not as a list of pairs.
            if (value is IDictionary<string, string>) return string.Join(" ", ((IDictionary<string, string>)value).Select(p => p.Key + "=" + p.Value));
            if (value is IEnumerable) return "[" + string.Join(" ", ((IEnumerable)value).Cast<object>().Select(Show)) + "]";
            if (value is Point2D) return "(" + Show(((Point2D)value).x) + " " + Show(((Point2D)value).y) + ")";
            if (value is Point3D) return "(" + Show(((Point3D)value).x) + " " + Show(((Point3D)value).y) + " " + Show(((Point3D)value).z) + ")";
            if (value is MapExtent) return "(" + Show(((MapExtent)value).left) + " " + Show(((MapExtent)value).bottom) + " " + Show(((MapExtent)value).right) + " " + Show(((MapExtent)value).top) + ")";
            if (value is Bitmap) return ((Bitmap)value).Width + "x" + ((Bitmap)value).Height;
            // Any other type shows by its name, as UnknownEntityData does in the event tests.
            return value.GetType().Name;
        }
    }
}
