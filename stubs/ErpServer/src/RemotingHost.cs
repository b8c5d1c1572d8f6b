// Stands in for the ERP server's .NET Remoting endpoint: the requests the client's HTTP channel
// posts to /ERP/REMOTING/<name> go through the server sink chain 010's CRMServerSinkProvider
// (compression) and the binary formatter build, and are dispatched to a ServerObject published
// under <name>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters;
using Priratec.RemotingManagement.RemotingSinkMng;

namespace ErpServer
{
    public class RemotingHost : IChannelReceiver
    {
        private readonly Database db;
        private readonly IServerChannelSink sink;
        private readonly Dictionary<string, ServerObject> objects = new Dictionary<string, ServerObject>(StringComparer.OrdinalIgnoreCase);

        public RemotingHost(Database db)
        {
            this.db = db;
            IServerChannelSinkProvider provider = new CRMServerSinkProvider(null, null);
            provider.Next = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            sink = ChannelServices.CreateServerChannelSinkChain(provider, this);
        }

        /// <summary>Every object name the client asks for is published on first use.</summary>
        private string Publish(string name)
        {
            lock (objects)
            {
                if (!objects.ContainsKey(name))
                {
                    ServerObject o = new ServerObject(name, db);
                    RemotingServices.Marshal(o, name);
                    objects[name] = o;
                }
                return RemotingServices.GetObjectUri(objects[name]);
            }
        }

        public void ClearCache()
        {
            lock (objects)
            {
                foreach (ServerObject o in objects.Values)
                    RemotingServices.Disconnect(o);
                objects.Clear();
            }
        }

        public void Handle(HttpListenerContext ctx, string name)
        {
            TransportHeaders headers = new TransportHeaders();
            foreach (string key in ctx.Request.Headers.AllKeys)
                headers[key] = ctx.Request.Headers[key];
            headers[CommonTransportKeys.RequestUri] = Publish(name);
            headers["__RequestVerb"] = ctx.Request.HttpMethod;
            headers["Content-Type"] = ctx.Request.ContentType;

            MemoryStream body = new MemoryStream();
            ctx.Request.InputStream.CopyTo(body);
            body.Position = 0;

            ServerChannelSinkStack stack = new ServerChannelSinkStack();
            IMessage responseMsg;
            ITransportHeaders responseHeaders;
            Stream responseStream;
            sink.ProcessMessage(stack, null, headers, body, out responseMsg, out responseHeaders, out responseStream);

            MemoryStream output = new MemoryStream();
            responseStream.CopyTo(output);
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = responseHeaders != null && responseHeaders["Content-Type"] != null
                ? responseHeaders["Content-Type"].ToString() : "application/octet-stream";
            ctx.Response.ContentLength64 = output.Length;
            ctx.Response.OutputStream.Write(output.GetBuffer(), 0, (int)output.Length);
            ctx.Response.OutputStream.Close();
        }

        // IChannelReceiver: only what the sink chain asks of its channel.
        public string ChannelName { get { return "erp-site"; } }
        public int ChannelPriority { get { return 0; } }
        public object ChannelData { get { return null; } }
        public string[] GetUrlsForUri(string objectUri) { return new string[0]; }
        /// <summary>
        /// Listening does nothing here, unlike the library's HTTP server channel, which starts and
        /// stops its own listener in these calls; requests reach this sink chain only through
        /// Handle.
        /// </summary>
        public void StartListening(object data) { }
        public void StopListening(object data) { }

        /// <summary>
        /// The whole url comes back as the object URI with a null channel URI, where the library's
        /// channels split a url into its channel part and its object part.
        /// </summary>
        public string Parse(string url, out string objectURI)
        {
            objectURI = url;
            return null;
        }
    }
}
