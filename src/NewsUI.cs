/*
 * Shows news text from DEV_CONSTANTS, with every '~' turned into a line break. Awake compares that
 * text with the copy stored under PreviousNewsKey and activates the panel only when they differ,
 * storing the new text so each change shows once. While the panel is active and enabled, Update
 * rewrites the text every frame.
 */
using TMPro;
using UnityEngine;
using Ui = UnityEngine.UI;

public class NewsUI : BaseUI
{
    [Header("References")]
    [SerializeField] public TMP_Text News;
    [SerializeField] public Ui::Image ToggleImage;

    public PlayerManager PlayerManager;

    public override void Awake()
    {
        base.Awake();

        var previousNews = PlayerPrefs.GetString(DEV_CONSTANTS.Instance.PreviousNewsKey);

        var fixedNews = DEV_CONSTANTS.Instance.News.Replace('~', '\n');

        if (previousNews != fixedNews)
        {
            gameObject.SetActive(true);
            PlayerPrefs.SetString(DEV_CONSTANTS.Instance.PreviousNewsKey, fixedNews);
            DEV_CONSTANTS.Instance.PlayerPrefs.SetString(DEV_CONSTANTS.Instance.PreviousNewsKey, fixedNews);
        }
    }

    public override void OnOpen()
    {
        Update();
        base.OnOpen();
    }

    public void Update()
    {
        News.text = DEV_CONSTANTS.Instance.News.Replace('~', '\n');
    }

    public void ToggleShow()
    {
        OnOpen();
    }

    public void ShowNews(string text)
    {
        // The stored value is read and written back unchanged. Update then replaces the text with
        // the DEV_CONSTANTS news on the next frame.
        var previousNews = PlayerPrefs.GetString(DEV_CONSTANTS.Instance.PreviousNewsKey);

        gameObject.SetActive(true);
        

        News.text = text;

        PlayerPrefs.SetString(DEV_CONSTANTS.Instance.PreviousNewsKey, previousNews);
        DEV_CONSTANTS.Instance.PlayerPrefs.SetString(DEV_CONSTANTS.Instance.PreviousNewsKey, previousNews);
    }
}
