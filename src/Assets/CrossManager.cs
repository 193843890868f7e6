using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;
using DG.Tweening;

[System.Serializable]
public class AdData
{
    public int id;
    public string url;
    public string banner;
    public string yayinDurum;
    public string icon;
    public string oyunadi;
    public string yazi;
}

public class CrossManager : MonoBehaviour
{
    private Sprite sprite;
    public Image image; //reklam resmi.
    public GameObject parent; //cross paneli.

    public RawImage miniIcon; //küçük icon resmi. 
    public Text iconText; //küçük iconun yazısı.


    public GameObject iconParentForDisable; //tıklamayla aktif edilen icon parentı(tıklaınca kapat)

    [System.NonSerialized]
    public bool inView;

    public static CrossManager instance;
    string url;
    Texture2D adImage;

    [System.NonSerialized]
    public bool isShown;

    private void Awake()
    {
        instance = this;
        inView = false;
        isShown = false;
    }
    IEnumerator Start()
    {
        string platform = "ios";
#if UNITY_EDITOR
        platform = "android";
#elif UNITY_IOS
            platform = "ios";
#elif UNITY_ANDROID
            platform = "android";
#endif

        WWW www = new WWW(System.Uri.EscapeUriString("http://ads.example/?game=132&platform="+ platform));
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            AdData reklamVerisi;

            try
            {
                reklamVerisi = JsonUtility.FromJson<AdData>(www.text);
            }
            catch (System.Exception)
            {
                yield break;
            }

            if (string.IsNullOrEmpty(reklamVerisi.yayinDurum) || reklamVerisi.yayinDurum.ToLower() == "false")
            {
                isShown = true;
                yield break;
            }


            if (!string.IsNullOrEmpty(reklamVerisi.banner))
            {
                WWW picture = new WWW(System.Uri.EscapeUriString("http://ads.example/upload/reklamlar/" + reklamVerisi.banner));
                yield return picture;

                if (string.IsNullOrEmpty(picture.error) && picture.texture != null)
                {
                    adImage = picture.texture;
                }
            }
            else
            {
                isShown = true;
            }


            if (!string.IsNullOrEmpty(reklamVerisi.url))
            {
                url = reklamVerisi.url;
                if (adImage != null && GameManager.instance.gameState != GameStates.INGAME)
                {
                    ShowAd(adImage, url);
                }
            }
            else
            {
                isShown = true;
            }

            if (!string.IsNullOrEmpty(reklamVerisi.icon))
            {
                WWW picture = new WWW(System.Uri.EscapeUriString("http://ads.example/upload/reklamlar/" + reklamVerisi.icon));
                yield return picture;

                if (string.IsNullOrEmpty(picture.error) && picture.texture != null)
                {
                    miniIcon.texture = picture.texture;
                    iconText.text = reklamVerisi.yazi;
                }
            }
            else
            {
                isShown = true;
                yield break;
            }
        }
        else
        {
            isShown = true;
        }
    }

    public void ShowAd()
    {
        iconParentForDisable.SetActive(false);
        if (adImage != null)
        {
            ShowAd(adImage, url);
        }
    }

    public void ShowAd(Texture2D picture, string url)
    {
        inView = true;
        image.sprite = Sprite.Create(picture,
                                        new Rect(0, 0, picture.width, picture.height),
                                        new Vector2(0, 0),
                                        0.01f
                                        );

        if (image.sprite.bounds.size.x > image.sprite.bounds.size.y)
        {
            if (image.sprite.bounds.size.x > 1800)
            {
                ResizeRect(1792, 1792 / image.sprite.GetSpriteRatio());
            }
        }

        image.rectTransform.localScale = new Vector3(1.2f, 1.2f, 0);
        parent.SetActive(true);
        GameAnalytics.NewDesignEvent("MyMetaData:BigCrossShown", 1);

        image.GetComponent<Button>().onClick.RemoveAllListeners();
        image.GetComponent<Button>().onClick.AddListener(() =>
        {
            inView = false;
            parent.SetActive(false);
            GameAnalytics.NewDesignEvent("MyMetaData:BigCrossClicked", 1);
            Application.OpenURL(url);
        });
    }

    void ResizeRect(float width, float height)
    {
        image.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
    }

    public void CloseAd()
    {
        inView = false;
        parent.SetActive(false);
    }
}
