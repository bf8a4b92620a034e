using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Threading;
using InSSIDer = global::Inssider;

namespace RalvoNor{
	public class AdapterData : INotifyPropertyChanged, IEquatable<AdapterData>{
		#region PropertyChanged Handling
		private PropertyChangedEventHandler propertyChangedHandler;
		public event PropertyChangedEventHandler PropertyChanged{
			add{
				PropertyChangedEventHandler current = propertyChangedHandler, previous;
				do{
					previous = current;
					var combined = (PropertyChangedEventHandler)Delegate.Combine(previous,value);
					current = Interlocked.CompareExchange(ref propertyChangedHandler,combined,previous);
				}while( current!=previous );
			}
			remove{
				PropertyChangedEventHandler current = propertyChangedHandler, previous;
				do{
					previous = current;
					var combined = (PropertyChangedEventHandler)Delegate.Remove(previous,value);
					current = Interlocked.CompareExchange(ref propertyChangedHandler,combined,previous);
				}while( current!=previous );
			}
		}
		void OnPropertyChanged(string propertyName){
			PropertyChangedEventHandler handler = propertyChangedHandler;
			if( handler!=null ){
				handler(this,new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		
		#region Constructor
		public AdapterData(){
			this.Gateway = IPAddress.Any;
			this.Address = IPAddress.Any;
			this.GatewayType = GatewayType.Unknown;
		}
		#endregion
		
		#region Visible networks
		private List<InSSIDer.WirelessDetails> visibleNetworks = new List<InSSIDer.WirelessDetails>();
		public void UpdateVisibleNetworks( List<InSSIDer.WirelessDetails> list ){
			bool doRaise = false;
			lock( visibleNetworks ){
				foreach( InSSIDer.WirelessDetails newItem in list ){
					int idx = visibleNetworks.FindIndex(
						(InSSIDer.WirelessDetails d) => d.Equals(newItem) );

					if( idx==-1 ){
						this.visibleNetworks.Add(newItem);
						doRaise = true;
					}else{
						if( newItem.Rssi > this.visibleNetworks[idx].RssiMax ){
							newItem.RssiMax = newItem.Rssi;
						}else{
							newItem.RssiMax = this.visibleNetworks[idx].RssiMax;
						}
						this.visibleNetworks[idx] = newItem;
					}
				}
				if( doRaise ){
					this.RaiseVisibleNetworksChanged();
				}
			}
		}

		private void CopyToIfAny( List<InSSIDer.WirelessDetails> list ){
			if( list==null ){
				return;
			}
			lock( this.visibleNetworks ){
				bool doRaise = false;
				foreach( InSSIDer.WirelessDetails item in list ){
					int idx = this.visibleNetworks.FindIndex(
						(InSSIDer.WirelessDetails existing) => existing.Equals(item) );

					if( idx >= 0 ){
						this.visibleNetworks[idx] = item;
					}else{
						this.visibleNetworks.Add(item);
						doRaise = true;
					}
				}
				if( doRaise ){
					this.RaiseVisibleNetworksChanged();
				}
			}
		}
		public void CopyToIfAny( AdapterData adapter ){
			lock( this.visibleNetworks ){
				adapter.CopyToIfAny(this.visibleNetworks);
			}
			if( this.Channel>0 ){
				adapter.Channel = this.Channel;
			}
			adapter.Address = this.Address;
			if( this.InstanceName != null ){
				adapter.InstanceName = this.InstanceName;
			}
			if( this.Gateway != null ){
				adapter.Gateway = this.Gateway;
			}
			if( this.MacAddress != null ){
				adapter.MacAddress = this.MacAddress;
			}
			if( this.LinkSpeedMbps != 0 ){
				adapter.LinkSpeedMbps = this.LinkSpeedMbps;
			}
			if( this.SignalStrengthDBM != 0 ){
				adapter.SignalStrengthDBM = this.SignalStrengthDBM;
			}
			if( this.SSID!=null ){
				adapter.SSID = this.SSID;
			}
			adapter.IsTypeN = this.IsTypeN;
			adapter.NetworkInterface = this.NetworkInterface;
			if( this.NetworkType != null ){
				adapter.NetworkType = this.NetworkType;
			}
		}

		public PhysicalAddress MacAddress{
			get{
				return (macAddress);
			}
			set{
				macAddress = value;
				this.OnPropertyChanged("MacAddress");
			}
		}
		private PhysicalAddress macAddress;
		public NetworkInterface NetworkInterface{
			get{
				return (networkInterface);
			}
			set{
				networkInterface = value;
				this.OnPropertyChanged("NetworkInterface");
			}
		}
		private NetworkInterface networkInterface;
		public IPAddress Gateway{
			get{
				return (gateway);
			}
			set{
				gateway = value;
				this.OnPropertyChanged("Gateway");
			}
		}
		private IPAddress gateway;
		public IPAddress Address{
			get{
				return (address);
			}
			set{
				address = value;
#if DEBUG
				System.Diagnostics.Debug.Assert(address==null||!address.ToString().StartsWith("169.254"));
#endif
				this.OnPropertyChanged("Address");
				this.OnPropertyChanged("Name");
			}
		}
		private IPAddress address;
		public String SSID{
			get{
				return ssid;
			}
			set{
				ssid = value;
				this.OnPropertyChanged("SSID");
				this.OnPropertyChanged("Name");
			}
		}
		private string ssid;
		public String Name{
			get{
				string name = "";
				if( this.SSID==null || this.SSID.Length == 0 ){
					name = RalvoNor.NetworkTools.GetSubNetString(this.Address);
				}else{
					name = this.SSID;
				}
				return name;
			}
		}
		public GatewayType GatewayType{
			get{
				return gatewayType;
			}
			set{
				gatewayType = value;
				this.OnPropertyChanged("GatewayType");
			}
		}
		private GatewayType gatewayType;
		private void RaiseVisibleNetworksChanged(){
			this.OnPropertyChanged("NumInterferingNetworks");
		}
		public List<InSSIDer.WirelessDetails> VisibleNetworks{
			get{
				List<InSSIDer.WirelessDetails> ret;
				lock( visibleNetworks ){
					ret = new List<InSSIDer.WirelessDetails>(visibleNetworks);
				}
				return ret;
			}
		}
		public bool HasVisibleNetworks{
			get{
				bool ret;
				lock( visibleNetworks ){
					ret = visibleNetworks.Count > 0;
				}
				return ret;
			}
		}
		public string NumInterferingNetworks{
			get{
				string ret;
				lock( visibleNetworks ){
					if( this.visibleNetworks.Count==0 ){
						ret = String.Format(Properties.Resources.InterferingNetworks01,0,0);
					}else{
						int interferingCount = 0;
						foreach( InSSIDer.WirelessDetails details in this.visibleNetworks ){
							if( RalvoNor.NetworkTools.AreChannelsInterfering((int)details.Channel,(int)this.Channel) ){
								interferingCount++;
							}
						}
						interferingCount--;

						ret = String.Format(Properties.Resources.InterferingNetworks01, (interferingCount < 0 ? 0 : interferingCount).ToString() ,this.visibleNetworks.Count);
					}
				}
				return ret;
			}
		}
		#endregion

		#region Adapter states
		public String InstanceName{
			get{
				return instanceName;
			}
			set{
				instanceName = value;
				this.OnPropertyChanged("InstanceName");
			}
		}
		private String instanceName;
		public uint Channel{
			get{
				return channel;
			}
			set{
				channel = value;
				this.OnPropertyChanged("Channel");
			}
		}
		private uint channel;
		public double LinkSpeedMbps{
			get{
				return linkSpeedMbps;
			}
			set{
				linkSpeedMbps = value;
				this.OnPropertyChanged("LinkSpeedMbps");
				this.OnPropertyChanged("LinkSpeedText");
			}
		}
		private double linkSpeedMbps;
		public String LinkSpeedText{
			get{
				return( this.LinkSpeedMbps.ToString() + " Mbps");
			}
		}
		public int SignalStrengthDBM{
			get{
				return signalStrengthDBM;
			}
			set{
				signalStrengthDBM = value;
				this.OnPropertyChanged("SignalStrengthDBM");
				this.OnPropertyChanged("SignalStrengthPercent");
				this.OnPropertyChanged("SignalStrengthPercentText");
				this.OnPropertyChanged("SignalStrengthDBMText");
				this.OnPropertyChanged("BandType");
			}
		}
		private int signalStrengthDBM;
		public int SignalStrengthDBMMax{
			get{
				return signalStrengthDBMMax;
			}
			set{
				signalStrengthDBMMax = value;
			}
		}
		private int signalStrengthDBMMax;
		public String SignalStrengthPercentText{
			get{
				int dbm = this.SignalStrengthDBM;
				if( dbm==0 ){
					if( this.HasVisibleNetworks ){
						// Lets fake it since we see more networks
						return ("100 %");
					}
					return (RalvoNor.Properties.Resources.Cable);
				}else{
					return(this.SignalStrengthPercent.ToString() + " %");
				}
			}
		}
		public String SignalStrengthDBMText{
			get{
				int dbm = this.SignalStrengthDBM;
				if( dbm==0 ){
					if( this.HasVisibleNetworks ){
						// Lets fake it since we see more networks
						return String.Format(Properties.Resources.dBm0,0);
					}
					return (RalvoNor.Properties.Resources.Cable);
				}else{
					return String.Format(RalvoNor.Properties.Resources.dBm0, this.SignalStrengthDBM);
				}
			}
		}
		public int SignalStrengthPercent{
			get{
				return NetworkTools.GetSignalQualityFromDbm(this.SignalStrengthDBM);
			}
		}
		public bool IsTypeN{
			get{
				return(isTypeN);
			}
			set{
				isTypeN = value;
				this.OnPropertyChanged("IsTypeN");
				this.OnPropertyChanged("BandType");
			}
		}
		private bool isTypeN;
		public String NetworkType{
			get{
				return networkType;
			}
			set{
				networkType = value;
				this.OnPropertyChanged("NetworkType");
			}
		}
		private string networkType;
		public string BandType{
			get{
				if( this.SignalStrengthDBM==0 ){
					return ("");
				}
				if( this.IsTypeN==false ){
					return("B, G");
				}
				return("B, G, N");
			}
		}
		#endregion

		#region Equatable<AdapterData>
		public bool Equals (AdapterData other)
		{
			return (other!=null && Object.Equals(this.MacAddress, other.MacAddress));
		}
		#endregion
	}
}
