/*
 * Inserts the compressing client sink into a remoting channel's client sink chain; the
 * configuration arguments are accepted and ignored.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;

namespace Priratec.RemotingManagement.RemotingSinkMng {
    public class CRMClientSinkProvider : IClientChannelSinkProvider {
        private IClientChannelSinkProvider next;

        public CRMClientSinkProvider(IDictionary props, ICollection providerData) {
        }

        public IClientChannelSinkProvider Next {
            get {
                return this.next;
            }  
            set {
                this.next = value;
            }  
        }

        public IClientChannelSink CreateSink(IChannelSender channel, string url, Object remoteChannelData) {
            // Next must be set: the chain below is built first and then wrapped, so compression
            // happens before it.
            IClientChannelSink nextSink = this.next.CreateSink(channel, url, remoteChannelData);
            return new CRMClientSink(nextSink);
        }
    }
}
