using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message shown on top of the screen for two seconds.
/// </summary>
public static class GameIPHONEMessageShowBoard
{
    public static void showBoard(string message)
    {
        GameObject board = FPanelHelper.CloneObj(GameObject.Find("Canvas").transform, "GameIPHONEMessageShowBoard");
        board.transform.Find("Text").GetComponent<Text>().text = message;
        Object.Destroy(board, 2f);
    }
}
