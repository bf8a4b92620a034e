using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MDNSServices;
using Xunit;

namespace FrontEnd.Tests.MDNSServicesTests
{
    public class MDNSServicesTests
    {
        [Fact]
        public void PublishedServiceIsFoundResolvedChangedAndRemoved()
        {
            IMDNSService browser = MDNSServiceFactory.CreateService(new List<string> { "_frontendtest._tcp" });
            var added = new List<MDNSServiceItem>();
            var removed = new List<string>();
            var addedEvent = new ManualResetEventSlim();
            var removedEvent = new ManualResetEventSlim();
            browser.AddedService += (s, e) => { lock (added) added.Add(e.Item); addedEvent.Set(); };
            browser.RemovedService += (s, name) => { lock (removed) removed.Add(name); removedEvent.Set(); };
            var publisher = new mDNSPublisher("Test server;host;1", "_frontendtest._tcp", new Dictionary<string, string> { { "textvers", "1" }, { "port", "15031" } }, 80);
            bool? replied = null;
            publisher.PublishReply += ok => replied = ok;
            IMDNSService later = null;
            try
            {
                publisher.Publish();
                Assert.True(replied);
                Assert.True(addedEvent.Wait(10000), "the published service was not found");
                MDNSServiceItem item = added.First();
                Assert.Equal("Test server;host;1._frontendtest._tcp.local.", item.FullName);
                Assert.Equal("15031", item.TxtDictionary["port"]);

                // a browser started after the publisher's announcements (two, a second apart) finds it by its own query
                Thread.Sleep(2000);
                later = MDNSServiceFactory.CreateService(new List<string> { "_frontendtest._tcp" });
                Assert.True(SpinWait.SpinUntil(() => later.ServiceList.Values.Any(i => i.GetDictionaryValue("port") == "15031" && i.Addresses.Count > 0), 10000), "a browser started later found nothing");

                // a changed TXT record reaches the browser
                publisher.SetRecord("port", "15032");
                Assert.True(SpinWait.SpinUntil(() => browser.ServiceList.Values.Any(i => i.GetDictionaryValue("port") == "15032"), 15000), "the changed TXT record was not seen");
                // the host's address comes with the A query
                Assert.True(SpinWait.SpinUntil(() => browser.ServiceList.Values.Any(i => i.Addresses.Count > 0), 10000), "no address resolved");

                publisher.UnPublish();
                Assert.True(removedEvent.Wait(10000), "the removal was not seen");
                Assert.Equal(item.FullName, removed.Single());
                Assert.Empty(browser.ServiceList);
            }
            finally
            {
                publisher.Dispose();
                browser.Disconnect();
                if (later != null) later.Disconnect();
            }
        }
    

        [Fact]
        public void CtgServerControlTakesThePortAfterThePublishedOnes()
        {
            var others = new[] { "15040", "15035" }.Select((port, i) =>
                new mDNSPublisher("CTG server;other;" + i, "_ctgserver._tcp", new Dictionary<string, string> { { "textvers", "1" }, { "port", port } }, 80)).ToList();
            try
            {
                // the servers run before the control starts browsing, and their announcements are over
                others.ForEach(p => p.Publish());
                Thread.Sleep(2000);
                var control = new CtgStreaming.CtgServerControl();
                try { control.StartCtgServer(); } catch (System.ComponentModel.Win32Exception) { } // CtgServer.exe is a WPF program
                Assert.Equal("15041", control.GetStreamPort());
            }
            finally
            {
                others.ForEach(p => p.Dispose());
            }
        }
    }
}
