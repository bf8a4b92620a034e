/*
 * Declares the public discovery contract: event delegates for added, changed and removed services,
 * a set of service type names, and an interface that offers a snapshot of found services and a way
 * to stop.
 */
using System;
using System.Collections.Generic;

namespace MDNSServices
{
    public delegate void AddedService(object sender, MDNSServiceArgs args);
    public delegate void ChangedService(object sender, MDNSServiceArgs args);
    public delegate void RemovedService(object sender, string name);
    public enum	mZalrevelDNSTypes
    {
		_ctgserver_tcp,
		_simvca_tcp,
		_simse_tcp
	}
    public interface IMDNSService
    {
    	event System.Action<string> LogEvent;
		event ChangedService ChangedService;
		event AddedService AddedService;
		event RemovedService RemovedService;
		Dictionary<string,	MDNSServiceItem> ServiceList { get; }
        void Disconnect();
    }	

}
