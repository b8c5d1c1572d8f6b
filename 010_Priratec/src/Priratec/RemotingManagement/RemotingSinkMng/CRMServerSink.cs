/*
 * Decompresses incoming remoting requests and compresses the replies on the server side of a
 * channel sink chain. ProcessMessage inflates the request through ZipHelper, registers this sink
 * on the stack and hands the call to the next sink. The reply is deflated there, or in
 * AsyncProcessResponse when it is completed later. Requests are always inflated, so callers must
 * send deflated bodies, as CRMClientSink does. Errors are rethrown as a plain Exception that keeps
 * only the original message.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using ZipStreams;

namespace Priratec.RemotingManagement.RemotingSinkMng {
    public class CRMServerSink : BaseChannelSinkWithProperties, IServerChannelSink, IChannelSinkBase {
        private IServerChannelSink nextSink;

        public CRMServerSink(IServerChannelSink nextSink) {
            this.nextSink = nextSink;
        }

        public IServerChannelSink NextChannelSink {
            get {
                return this.nextSink;
            }  
        }

        public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, Object state, IMessage msg, ITransportHeaders headers) {
            // Returning null means this sink offers no stream of its own for the response.
            return null;
        }

        public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream) {
            ServerProcessing serverProcessing;
            try {
                requestStream = ZipHelper.UnZipStream(requestStream);
                sinkStack.Push(this, null);
                serverProcessing = this.nextSink.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream, out responseMsg, out responseHeaders, out responseStream);
                requestStream.Close();
                // A null response stream is passed on as it is instead of being compressed.
                if (responseStream != null)
                    responseStream = ZipHelper.ZipStream(responseStream);
            }
            catch (Exception Exception) {
                throw new Exception("Current error in CRMServerSink.ProcessMessage() \n{ " + Exception.Message + " }");
            }
            return serverProcessing;
        }

        public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, Object state, IMessage msg, ITransportHeaders headers, Stream stream) {
            try {
                stream = ZipHelper.ZipStream(stream);
                sinkStack.AsyncProcessResponse(msg, headers, stream);
            }
            catch (Exception Exception) {
                throw new Exception("Current error in CRMServerSink.AsyncProcessResponse() \n{ " + Exception.Message + " }");
            }
        }
    }
}
