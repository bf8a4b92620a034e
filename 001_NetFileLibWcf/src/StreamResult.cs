/*
 * Server reply to SetUploadStream: client retransmits on RETRANSMIT, aborts on FAIL.
 */
namespace NetFileLib.Wcf
{
    public enum StreamResult
    {
        OK, FAIL, RETRANSMIT,
    }
}
