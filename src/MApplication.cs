/*
 * Lazily built application singleton holding the profile, the level list, the language and the
 * screen layout. On first access to instance, field initializers read the banner flag, the
 * constructor loads levels, profile, volumes and localisation, and resize then fits the camera and
 * view rectangles to the screen. The pause property drives Time.timeScale, which also halts
 * physics and the Invoke timers the scripts use.
 */
using System;
using UnityEngine;

public class MApplication
{
    static MApplication _instance;

    public bool hasBanner = GetBannerFromFile(); //o jogo contem mopub banner
    public bool useStars = true;

    
    public int currentLevel;

    LevelsInfo levelsInfo;
    public UserProfile profile;

    // funcionalidade para limitar o tamanho da area de visualização
    public Rect viewArea;
    /// <summary>
    /// Same area as viewArea, converted to world coordinates by resize.
    /// </summary>
    public Rect worldViewArea;
    public float appWidth;
    public float appHeight;
    public float scaleFactor = 1.0f;

    private MApplication()
    {
        levelsInfo = new LevelsInfo("xml/levels");
        profile = new UserProfile();

        // Saved volumes are pushed to the sound and music players once, when the singleton is
        // built.
        MSound.volume = profile.soundVolume;
        MMusic.volume = profile.musicVolume;

        Localization.setDictionary("xml/localisation");
        // Any language not listed falls back to English.
        switch (Application.systemLanguage.ToString())
        {
            case "German":
                Localization.instance.lang = Language.German;
                break;
            case "Polish":
                Localization.instance.lang = 12;
                break;
            case "Portuguese":
                Localization.instance.lang = Language.Portuguese;
                break;
            case "Spanish":
                Localization.instance.lang = Language.Spanish;
                break;
            case "French":
                Localization.instance.lang = Language.French;
                break;
            case "Chinese":
                Localization.instance.lang = Language.Chinese;
                break;
            case "Japanese":
                Localization.instance.lang = Language.Japanese;
                break;
            case "Italian":
                Localization.instance.lang = Language.Italian;
                break;
            case "Korean":
                Localization.instance.lang = Language.Korean;
                break;
            default:
                Localization.instance.lang = Language.English;
                break;
        }
    }

    public static MApplication instance
    {
        get
        {
            if (_instance == null)
            {
                // _instance is assigned before resize runs. resize reads MApplication.instance and
                // would otherwise build a second object and recurse.
                _instance = new MApplication();
                _instance.resize();
            }
            return _instance;
        }
    }

    public LevelInfo currentLevelInfo
    {
        get
        {
            // Any out-of-range currentLevel, including a negative one, returns null instead of
            // throwing.
            if (currentLevel >= 0 && currentLevel < levelsInfo.levels.Count)
            {
                return levelsInfo.levels[currentLevel];
            }

            return null;
        }
    }

    private static bool GetBannerFromFile()
    {
        // Any failure, such as a missing resource or text that is not true/false, is logged and
        // counts as no banner.
        try
        {
            string path = "banner";
            TextAsset bannerSizeXML = Resources.Load(path) as TextAsset;
            return Boolean.Parse(bannerSizeXML.text);
        }
        catch
        {
            Debug.LogError("Banner file not found");
            return false;
        }
    }

    public void resize()
    {
        // redimencionamento da área de visualização (o banner mopub é retirado da área de visualização principal)
        if (hasBanner)
            MBanner.resize();
        
        // The view starts MBanner.height pixels up from the screen bottom and is that much
        // shorter, which leaves the strip below for the banner.
        viewArea.Set(0, hasBanner ? MBanner.height : 0,
            Screen.width, Screen.height - (hasBanner ? MBanner.height : 0));

        // mantemos o aspect ratio da imagem para a câmera
        if (Screen.width > Screen.height)
        {
            appWidth = 1280;
            appHeight = 720;
        }
        else
        {
            appWidth = 720;
            appHeight = 1280;
        }
        // Max makes the scaled design cover the whole view. For example, a 1920x1080 screen
        // without a banner gives 1.5 on both axes.
        scaleFactor = Mathf.Max(viewArea.width / appWidth, viewArea.height / appHeight);

        // Orthographic size is half the visible height, so 0.005 × 720 = 3.6 shows 7.2 world units
        // vertically, which is 100 design pixels per unit.
        Camera.main.orthographicSize = 0.005f * MApplication.instance.appHeight;

        // limita a area de user input para a área desenhada na tela
        Vector3 corner0 = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.x, viewArea.y, 0));
        Vector3 corner1 = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.xMax, viewArea.yMax, 0));
        worldViewArea.Set(corner0.x, corner0.y, corner1.x - corner0.x, corner1.y - corner0.y);
    }

    public bool pause
    {
        set
        {
            // pause reads true only while timeScale is exactly 0.
            Time.timeScale = value ? 0 : 1;
        }
        get
        {
            return Time.timeScale == 0;
        }
    }
}
