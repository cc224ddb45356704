/// <summary>
/// The owner of a BGSocketNew: gets the received bytes and the connection's changes (on the main
/// thread, from BGSocketNew.onUpdate).
/// </summary>
public interface BGISocket
{
    void receiveData(byte[] data);

    void socketConnected();

    void socketConnectFail();

    void scoketDiconnected();
}
