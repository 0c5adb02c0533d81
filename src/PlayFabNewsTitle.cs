// The game's title-news notice: the backend's news list (filled by AccountInfo.GetTitleNews) is
// kept here, and checkMassage shows the news panel when the list has any news.
using System.Collections.Generic;
using PlayFab.ClientModels;
using UnityEngine;

public class PlayFabNewsTitle : MonoBehaviour
{
    public static PlayFabNewsTitle instance;

    public static List<TitleNewsItem> NewsText;

    public GameObject newsPanel;

    private void Awake()
    {
        instance = this;
    }

    public void checkMassage()
    {
        int count = NewsText == null ? 0 : NewsText.Count;
        Debug.Log("Title news: " + count);
        newsPanel.SetActive(count > 0);
    }
}
