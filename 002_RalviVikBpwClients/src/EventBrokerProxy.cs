/*
 * Wraps a WCF duplex channel to an event broker so callers can subscribe and be told when the
 * connection faults. Subscribe forwards an id over the channel; the no-argument overload uses
 * SubscriptionId, created on first read. The constructor links the inner channel's Faulted event
 * to ChannelFaulted, raised with the proxy as sender. Dispose closes the proxy and its channel,
 * aborting if closing fails.
 */
using System;
using System.ServiceModel;
using System.Threading;

using RalviVik.Bpw.DataContracts.Services;

namespace RalviVik.Bpw.Clients
{
	public class EventBrokerProxy
	: DuplexClientBase<IEventBroker>
	, IEventBroker
	{
		public delegate void ChannelFaultedHandler(object sender);
		private ChannelFaultedHandler _channelFaulted;

		public event ChannelFaultedHandler ChannelFaulted
		{
			add
			{
				ChannelFaultedHandler handler = this._channelFaulted;
				ChannelFaultedHandler newHandler;

				do
				{
					newHandler = handler;
					ChannelFaultedHandler newDelegate = (ChannelFaultedHandler)Delegate.Combine(newHandler, value);
					// The combined delegate is stored only if the field still holds the value just
					// read; otherwise the loop retries with the newer value, so concurrent adds
					// are not lost.
					handler = Interlocked.CompareExchange<ChannelFaultedHandler>(ref this._channelFaulted, newDelegate, newHandler);
				}
				while (handler != newHandler);
			}
			remove
			{
				ChannelFaultedHandler handler = this._channelFaulted;
				ChannelFaultedHandler newHandler;

				do
				{
					newHandler = handler;
					ChannelFaultedHandler newDelegate = (ChannelFaultedHandler)Delegate.Remove(newHandler, value);
					handler = Interlocked.CompareExchange<ChannelFaultedHandler>(ref this._channelFaulted, newDelegate, newHandler);
				}
				while (handler != newHandler);
			}
		}

		private Guid subscriptionId;
		public Guid SubscriptionId
		{
			get
			{
				// Guid.Empty means "not set": the first read makes an id and later reads return
				// it, while assigning Guid.Empty makes the next read create a new one.
				if (subscriptionId == Guid.Empty)
					subscriptionId = Guid.NewGuid();
				return subscriptionId;
			}
			set
			{
				subscriptionId = value;
			}
		}

		#region Constructors

		public EventBrokerProxy(InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
			: base(callbackInstance, binding, remoteAddress)
		{
			this.InnerChannel.Faulted += OnInnerChannelFaulted;
		}

		#endregion

		#region IEventBroker Members

		public void Subscribe(Guid subscrId)
		{
			this.Channel.Subscribe(subscrId);
		}

		public void Subscribe()
		{
			this.Channel.Subscribe(SubscriptionId);
		}

		#endregion

		public void Dispose()
		{
			if (this.Channel != null)
			{
				try
				{
					this.Close();
					((IDisposable)this.Channel).Dispose();
				}
				catch (CommunicationException)
				{
					// Communication and timeout failures while closing are absorbed by aborting;
					// any other exception aborts and is rethrown.
					this.Abort();
				}
				catch (TimeoutException)
				{
					this.Abort();
				}
				catch (Exception)
				{
					this.Abort();
					throw;
				}
			}
		}


		private void OnInnerChannelFaulted(object sender, EventArgs e)
		{
			if (_channelFaulted != null)
				_channelFaulted(this);
		}
	}
}
