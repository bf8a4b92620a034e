/*
 * Message inspector that records incoming service requests. Each request is buffered, and the root
 * element of its body is looked up in the operation map built by SaveRestoreAbleAttribute. On a
 * match, unless the name contains restartDebrief, the body XML is stored as an engine event with
 * the playback manager while it is locked. Replies pass through untouched.
 */
using System.Collections.Generic;
using System.ServiceModel.Dispatcher;
using System.Xml;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.IO;
using System.Text;
using System;

namespace NetRpcLib.Wcf.Server
{
   public class SaveRestoreExtension : IDispatchMessageInspector
   {
      public SaveRestoreExtension(Dictionary<XmlQualifiedName, OperationDescription> dispatchDictionary)
      {
         mDispatchDictionary = dispatchDictionary;
      }

      object IDispatchMessageInspector.AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
      {
         // A Message can be read only once, so it is buffered and fresh copies are taken for the
         // lookup, the log and the dispatcher.
         MessageBuffer messageBuffer = request.CreateBufferedCopy(Int32.MaxValue);
         XmlDictionaryReader xdr = messageBuffer.CreateMessage().GetReaderAtBodyContents();
         xdr.MoveToContent();
         XmlQualifiedName name = new XmlQualifiedName(xdr.LocalName, xdr.NamespaceURI);
         if (mDispatchDictionary.ContainsKey(name) && !name.Name.Contains("restartDebrief"))
         {
            string operationName = mDispatchDictionary[name].Name;
            // Log message as string to file.
            LogMessageToFile(operationName, messageBuffer.CreateMessage());
         }
         // Replaces the consumed original with an unread copy; without this the service operation
         // would receive a message that had already been read.
         request = messageBuffer.CreateMessage();
         return null;
      }

      void IDispatchMessageInspector.BeforeSendReply(ref Message reply, object correlationState)
      {
      }

      private void LogMessageToFile(string aOperationName, Message message)
      {
         MemoryStream memoryStream = new MemoryStream();
         XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(memoryStream);
         message.WriteBodyContents(writer);
         writer.Flush();
         // Body XML as UTF-8 text.
         string messageToFile = Encoding.UTF8.GetString(memoryStream.ToArray());
         // Log as string to file.
         SaveRestore.PlaybackManagerRef playbackRef = SaveRestore.PlaybackManagerRef.sGet();
         // Locking is done around the store call; doUnlock runs even if storeEvent throws.
         playbackRef.doLock();
         try
         {
            playbackRef.storeEvent(SaveRestore.PlaybackManagerRef.PlaybackSource.ENGINE, aOperationName, messageToFile);
         }
         finally
         {
            playbackRef.doUnlock();
         }
      }

      private Dictionary<XmlQualifiedName, OperationDescription> mDispatchDictionary;
   }
}
