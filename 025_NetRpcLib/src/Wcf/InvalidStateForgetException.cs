/*
 * Data contract carrying a message string; only the Message property is serialized, and it is
 * backed by the private mMessage field.
 */
using System.Runtime.Serialization;

namespace NetRpcLib.Wcf
{
   [DataContract]
   public class InvalidStateForgetException
   {
      public InvalidStateForgetException(string message)
      {
         mMessage = message;
      }

      [DataMember]
      public string Message
      {
         get { return mMessage; }
         set { mMessage = value; }
      }

      string mMessage;
   }
}
