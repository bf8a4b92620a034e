namespace GalbeZo
{
    //! Type of the value a Parameter holds
    public enum ParameterType_t
    {
        INT32VALUE_TYPE,
        STRINGVALUE_TYPE,
        BOOLVALUE_TYPE,
        EVENT_TYPE,
        LISTVALUE_TYPE,
        DOUBLEVALUE_TYPE,
        UNKNOWN_TYPE
    }

    //! Type byte of a network message: network (connection) parameters or value parameters
    public enum NetworkMessageType_t
    {
        NETWORK_MESSAGE = 0,
        VALUE_MESSAGE = 1
    }

    //! Role a client asks the server for
    public enum NetworkClientTypes
    {
        MASTER_CLIENT_TYPE,
        BRIDGE_CLIENT_TYPE,
        DEBUG_CLIENT_TYPE
    }

    //! State of a connection on the server
    public enum ConnectionStates
    {
        PRE_CONNECTION,
        CONNECTED
    }
}
