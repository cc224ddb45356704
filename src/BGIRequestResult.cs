using UnityEngine;

/// <summary>
/// Receiver of BGHttpRequest.newRequest results, told apart by the tag given with the request.
/// </summary>
public interface BGIRequestResult
{
    void requestSuccessed(string response, int tag);

    void requestFail(int tag);

    void requestSuccessedTexture(Texture texture, int tag);
}
