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
            try
            {
                publisher.Publish();
                Assert.True(replied);
                Assert.True(addedEvent.Wait(10000), "the published service was not found");
                MDNSServiceItem item = added.First();
                Assert.Equal("Test server;host;1._frontendtest._tcp.local.", item.FullName);
                Assert.Equal("15031", item.TxtDictionary["port"]);

                // a changed TXT record reaches the browser
                publisher.SetRecord("port", "15032");
                SpinWait.SpinUntil(() => browser.ServiceList.Values.Any(i => i.GetDictionaryValue("port") == "15032"), 15000);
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
            }
        }
    }
}
