/*
 * Service behavior applied as an attribute on a service class. When the host applies dispatch
 * behaviors, it maps the request wrapper element name of each operation to its
 * OperationDescription. It then installs a single SaveRestoreExtension, built from that map, as a
 * message inspector on every endpoint dispatcher, so incoming requests can be recorded. The other
 * two interface methods do nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Collections.Generic;
using System.Xml;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;

namespace NetRpcLib.Wcf.Server
{
   [AttributeUsage(AttributeTargets.Class)]
   public sealed class SaveRestoreAbleAttribute : Attribute, IServiceBehavior
   {
      public void AddBindingParameters(ServiceDescription description, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters)
      {
      }

      public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase serviceHostBase)
      {
         // Get dictionary with method names.
         Dictionary<XmlQualifiedName, OperationDescription> dictionary = new Dictionary<XmlQualifiedName, OperationDescription>();
         foreach (ServiceEndpoint se in serviceHostBase.Description.Endpoints)
         {
            foreach (OperationDescription od in se.Contract.Operations)
            {
               // The key is the wrapper element of the first message of the operation, the
               // request, which is the element the inspector later reads from the incoming body.
               // When several operations share a name, the first one seen is kept.
               XmlQualifiedName name = new XmlQualifiedName(od.Messages[0].Body.WrapperName, od.Messages[0].Body.WrapperNamespace);
               if (!dictionary.ContainsKey(name))
               {
                  dictionary.Add(name, od);
               }
            }
         }
         SaveRestoreExtension Inspector = new SaveRestoreExtension(dictionary);

         foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
         {
            foreach (EndpointDispatcher ed in channelDispatcher.Endpoints)
            {
               ed.DispatchRuntime.MessageInspectors.Add(Inspector);
            }
         }
      }

      public void Validate(ServiceDescription description, ServiceHostBase serviceHostBase)
      {
      }
   }
}
