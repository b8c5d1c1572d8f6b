/*
 * Compresses outgoing remoting requests and decompresses the replies on the client side of a
 * channel sink chain. Each call is handed to the next sink given at construction: request bodies
 * are deflated through ZipHelper on the way down, and response bodies are inflated on the way back
 * up. The synchronous path does both steps in ProcessMessage. The asynchronous path splits them:
 * AsyncProcessRequest pushes this sink onto the stack so that the reply returns through
 * AsyncProcessResponse. Failures are rethrown as a plain Exception that keeps only the original
 * message text.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using ZipStreams;

namespace Priratec.RemotingManagement.RemotingSinkMng {
    public class CRMClientSink : BaseChannelSinkWithProperties, IClientChannelSink, IChannelSinkBase {
        private IClientChannelSink nextSink;

        public CRMClientSink(IClientChannelSink nextSink) {
            this.nextSink = nextSink;
        }

        public IClientChannelSink NextChannelSink {
            get {
                return this.nextSink;
            }  
        }

        public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream) {
            try {
                stream = ZipHelper.ZipStream(stream);
                // Pushing with null state registers this sink for the reply; without the push,
                // AsyncProcessResponse would not be called.
                sinkStack.Push(this, null);
                this.nextSink.AsyncProcessRequest(sinkStack, msg, headers, stream);
            }
            catch (Exception Exception) {
                throw new Exception("Current error in CRMClientSink.AsyncProcessRequest() \n{ " + Exception.Message + " }");
            }
        }

        public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, Object state, ITransportHeaders headers, Stream stream) {
            try {
                stream = ZipHelper.UnZipStream(stream);
                sinkStack.AsyncProcessResponse(headers, stream);
            }
            catch (Exception Exception) {
                throw new Exception("Current error in CRMClientSink.AsyncProcessResponse() \n{ " + Exception.Message + " }");
            }
        }

        public Stream GetRequestStream(IMessage msg, ITransportHeaders headers) {
            try {
                // The next sink's stream is returned unchanged; compression happens only in the
                // process methods.
                return this.nextSink.GetRequestStream(msg, headers);
            }
            catch (Exception Exception) {
                throw new Exception("Current error in CRMClientSink.GetRequestStream() \n{ " + Exception.Message + " }");
            }
        }

        public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream) {
            try {
                requestStream = ZipHelper.ZipStream(requestStream);
                this.nextSink.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);
                // Closes the compressed copy, since ZipStream has already closed the caller's
                // original stream.
                requestStream.Close();
                responseStream = ZipHelper.UnZipStream(responseStream);
            }
            catch (Exception Exception) {
                throw new Exception("Current error in CRMClientSink.ProcessMessage() \r\n{ " + Exception.Message + " }");
            }
        }
    }
}
