using System.ServiceModel;

namespace RalvoNor
{
    /// <summary>
    /// The connection test service that every connection manager hosts: speed tests in both
    /// directions and a round trip.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IConnectionServiceCallback), SessionMode = SessionMode.Required)]
    public interface IConnectionService
    {
        [OperationContract]
        bool Initialize();

        [OperationContract]
        byte[] SpeedRoundtrip(byte[] data);

        [OperationContract]
        int SpeedSend(byte[] data);

        [OperationContract]
        byte[] SpeedReceive(int count);
    }

    public interface IConnectionServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void TestCallback(string s);
    }
}
