/*
 * Inserts the decompressing server sink into a remoting channel's server sink chain; the
 * configuration arguments are ignored.
 */
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace Priratec.RemotingManagement.RemotingSinkMng {
    public class CRMServerSinkProvider : IServerChannelSinkProvider {
        private IServerChannelSinkProvider next;

        public CRMServerSinkProvider(IDictionary props, ICollection providerData) {
        }

        public IServerChannelSinkProvider Next {
            get {
                return this.next;
            }  
            set {
                this.next = value;
            } 
        }

        public IServerChannelSink CreateSink(IChannelReceiver channel) {
            // Builds the rest of the chain from Next, which must be set, and places the new sink
            // in front of it.
            IServerChannelSink nextSink = this.next.CreateSink(channel);
            return new CRMServerSink(nextSink);
        }

        /// <summary>
        /// Adds nothing to the channel data.
        /// </summary>
        public void GetChannelData(IChannelDataStore channelData) {
        }
    }
}
