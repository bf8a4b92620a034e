using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading;
using RalvoNor;

namespace TelviFen
{
    /// <summary>
    /// Finds the hosts that run a service of a type id. From the requesting adapter it sends an
    /// alive request (its own AliveData) every ApplicationAliveRequestInterval ms to
    /// AliveRequestAddress:AliveRequestPort and listens on AliveResponsePort for the answers; a host
    /// not heard from for ApplicationAliveTimeout ms is dropped from AliveList. A model that answers
    /// requests listens on AliveRequestPort and sends its AliveData to the endpoint in the request.
    /// </summary>
    public class AliveModel
    {
        private readonly string typeId;
        private readonly bool answerRequests;
        private readonly bool sendRequests;
        private readonly IPAddress requestAddress;
        private readonly int requestPort;
        private readonly int responsePort;
        private readonly int requestInterval;
        private readonly double aliveTimeout;
        private AliveSender requestSender;
        private AliveReceiver responseReceiver;
        private AliveReceiver requestReceiver;
        private Timer requestTimer;
        private IPAddress answeringAddress;
        private readonly Dictionary<IPAddress, AliveSender> answerSenders = new Dictionary<IPAddress, AliveSender>();

        public AliveModel(string typeId, bool answerRequests, bool sendRequests)
        {
            this.typeId = typeId;
            this.answerRequests = answerRequests;
            this.sendRequests = sendRequests;
            requestAddress = IPAddress.Parse(Tools.GetAppSettingOrDefault("AliveRequestAddress", "239.255.10.10"));
            requestPort = Tools.GetAppSettingOrDefault("AliveRequestPort", 7600);
            responsePort = Tools.GetAppSettingOrDefault("AliveResponsePort", 7601);
            requestInterval = Tools.GetAppSettingOrDefault("ApplicationAliveRequestInterval", 2000);
            aliveTimeout = Tools.GetAppSettingOrDefault("ApplicationAliveTimeout", 10000);
            AliveList = new ObservableCollection<AliveData>();
        }

        /// <summary>
        /// The hosts heard from; changed on the model's own threads.
        /// </summary>
        public ObservableCollection<AliveData> AliveList { get; private set; }

        /// <summary>
        /// Moves requests and answers to the adapter with this address; the hosts found so far are dropped.
        /// </summary>
        public void SetRequestingAddress(IPAddress address)
        {
            lock (AliveList)
            {
                if (requestTimer != null)
                {
                    requestTimer.Dispose();
                }
                AliveList.Clear();

                if (sendRequests)
                {
                    AliveData request = new AliveData { TypeId = typeId, HostName = Dns.GetHostName(), IPEndPoint = new IPEndPoint(address, responsePort) };
                    requestSender = new AliveSender(address, new IPEndPoint(requestAddress, requestPort), request);
                    responseReceiver = new AliveReceiver(address, typeId);
                    responseReceiver.AliveReceived += ResponseReceived;
                    responseReceiver.Receive(new IPEndPoint(requestAddress, responsePort));
                    requestTimer = new Timer(RequestTick, requestSender, 0, requestInterval);
                }
                if (answerRequests)
                {
                    lock (answerSenders)
                    {
                        answeringAddress = address;
                        answerSenders.Clear();
                    }
                    requestReceiver = new AliveReceiver(address, typeId);
                    requestReceiver.AliveReceived += RequestReceived;
                    requestReceiver.Receive(new IPEndPoint(requestAddress, requestPort));
                }
            }
        }

        /// <summary>
        /// Entry for a host given by hand, as if it had answered now.
        /// </summary>
        public AliveData CreateManualAliveData(IPAddress address)
        {
            AliveData data = new AliveData { TypeId = typeId, HostName = address.ToString(), IPEndPoint = new IPEndPoint(address, 0) };
            data.Touch();
            return data;
        }

        private void RequestTick(object sender)
        {
            lock (AliveList)
            {
                if (sender != requestSender)
                {
                    return;
                }
                requestSender.Send();
                foreach (AliveData expired in AliveList.Where(a => a.Age > aliveTimeout).ToList())
                {
                    AliveList.Remove(expired);
                }
            }
        }

        private void ResponseReceived(object sender, AliveData aliveInfo)
        {
            lock (AliveList)
            {
                if (sender != responseReceiver)
                {
                    return;
                }
                aliveInfo.Touch();
                AliveData known = AliveList.FirstOrDefault(a => a.Equals(aliveInfo));
                if (known != null)
                {
                    known.Touch();
                }
                else
                {
                    AliveList.Add(aliveInfo);
                }
            }
        }

        /// <summary>
        /// Answers to the address the request came from, on AliveResponsePort.
        /// </summary>
        private void RequestReceived(object sender, AliveData request)
        {
            if (sender != requestReceiver)
            {
                return;
            }
            // One sender (one source port) per requester, so it sees the same endpoint each time.
            AliveSender answerSender;
            lock (answerSenders)
            {
                if (!answerSenders.TryGetValue(request.IPEndPoint.Address, out answerSender))
                {
                    AliveData answer = new AliveData { TypeId = typeId, HostName = Dns.GetHostName() };
                    answerSender = new AliveSender(answeringAddress, new IPEndPoint(request.IPEndPoint.Address, responsePort), answer);
                    answerSenders[request.IPEndPoint.Address] = answerSender;
                }
            }
            answerSender.Send();
        }
    }
}
