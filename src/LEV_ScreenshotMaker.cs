using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine.SceneManagement;
using static Steam_TheAchiever;

//used for getting screenshots of levels within the editor and main menu background, and possibly in play mode at some point.

public class LEV_ScreenshotMaker : MonoBehaviour
{
    public LEV_LevelEditorCentral central;

    public string path;
    public GameObject gameViewUI, toolTipsUI;

    public Camera mainCamera, skyCamera;

    public float saveErrorTicker;
    public TextMeshProUGUI saveErrorText;

    /// <summary>
    /// The argument is ignored; the file goes to the path field.
    /// </summary>
    public void Screenshot(string newPath)
    {
        StartCoroutine(CaptureScreenshot());
    }

    /// <summary>
    /// Saves a width by height capture as PNG in the path folder, without the game-view UI when
    /// hideUI is set. A thumbnail is named like the level's thumbnail; any other capture by date
    /// and time.
    /// </summary>
    public void TakeScreenshot(int width, int height, bool hideUI, bool isThumbnail)
    {
        if (hideUI)
            NormalHover.ToggleGameViewUI(false);
        Texture2D shot = capture(new Rect(0, 0, width, height));
        if (hideUI)
            NormalHover.ToggleGameViewUI(true);
        string fileName = isThumbnail
            ? DataContainer.level.settings.author + "_" + DataContainer.level.name + "_Thumbnail.png"
            : "Screenshot_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
        Directory.CreateDirectory(path);
        File.WriteAllBytes(Path.Combine(path, fileName), shot.EncodeToPNG());
    }

    //captures the exact rect area of what is passed in
    public Texture2D capture(Rect pRect)
    {
        // create a texture the size of the passed in rectangle
        Texture2D ret = new Texture2D ((int)pRect.width, (int)pRect.height, TextureFormat.RGB24, false);

        // read the active texture into the new texture
        ret.ReadPixels(pRect,0,0);

        int W = ret.width;
        int H = ret.height;
        Color32[] data = ret.GetPixels32();

        int lo;
        Color32 temp;

        int WH = W * H;
        int lineIndex;
        for (int i = 0; i < H/2; i++) {
            lineIndex = i * W;
            for (int j = 0; j < W; j++)
            {
                // Row i swaps with row H-1-i; with H = 4, rows 0 and 3 swap, then 1 and 2.
                lo = WH - lineIndex - W +j;
                temp = data[lo];
                data[lo] = data[lineIndex+j];
                data[lineIndex+j] = temp;
            }
        }

        ret.SetPixels32(data);

        // return the copied Texture
        return ret;
    }



    //captures a texture from whatever the skyboxmanager/camera renders out now

    public Texture2D captureRenderTexture()
    {
        // Screenshots always render at 1920 by 1080.
        int width = 1920;
        int height = 1080;
        
        mainCamera.fieldOfView = DataContainer.defaultFoV;
        // The sky camera is 16 degrees wider than the main camera.
        skyCamera.fieldOfView = DataContainer.defaultFoV + 16;

        RenderTexture tex = new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32);

        Texture2D rendImage;

        NormalHover.ToggleGameViewUI(false);

        // The main camera renders first, then the sky camera draws into the same texture.
        mainCamera.targetTexture = (tex);
        skyCamera.targetTexture = (tex);

        mainCamera.Render();
        skyCamera.Render();

        mainCamera.targetTexture = null;
        skyCamera.targetTexture = null;

        NormalHover.ToggleGameViewUI(true);


        rendImage = toTexture2D(tex, width, height);


        tex.Release();
        return rendImage;
    }

    public Texture2D toTexture2D(RenderTexture rTex, int width, int height)
    {
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // The active render target is restored afterwards so later rendering is unaffected.
        RenderTexture previousActive = RenderTexture.active;
        RenderTexture.active = rTex;
        tex.ReadPixels(new Rect(0, 0, rTex.width, rTex.height), 0, 0);
        tex.Apply();
        RenderTexture.active = previousActive;
        return tex;
    }




    public IEnumerator CaptureScreenshot()
    {
        //rendering to screenshot currently cannot handle ui or transparent objects all well, so the screenshot will be taken with UI/post priocessing stuff
        //removed.

        //Checks are in place to touch sky and main camera options to get the correct result. Using the rendering version over the reading from
        //screen will work for the most part except UI will not be rendered. Overlay UIs will therefore be 
        //filtered out using the less optimal screen pixel read version.

        NormalHover.ToggleGameViewUI(false);

        // A short wait so the UI change takes effect before capture.
        yield return new WaitForSeconds(0.05f);


        Texture2D screenshotTest = captureRenderTexture();
        
        
        NormalHover.ToggleGameViewUI(true);
        
        byte[] bytes = screenshotTest.EncodeToPNG();
        Directory.CreateDirectory(path);


        // Named from the level's file, beside which the explorer looks for it.
        string thumbnailFilePath = Path.Combine(path, DataContainer.level.fileName + "_Thumbnail.png");
        FileInfo thumbnailFile = new FileInfo(thumbnailFilePath);

        System.IO.File.WriteAllBytes(thumbnailFile.FullName, bytes);
        DataContainer.SAVED_THUMBNAIL = true;
        
        // Opening and closing the file again does not change its contents.
        FileStream file = thumbnailFile.Open(FileMode.OpenOrCreate, FileAccess.ReadWrite);
        file.Seek(0, SeekOrigin.End);
        file.Close();
        file.Dispose();
        ((LEV_SaveLoad)FindObjectOfType(typeof(LEV_SaveLoad))).PaintExplorer();


        gameObject.GetComponent<LEV_CamManager>().areWeSaving = false;
    }



    /// <summary>
    /// A level just saved (SAVED_THUMBNAIL cleared) gets its thumbnail, taken once into the folder
    /// it was saved in.
    /// </summary>
    public void Update()
    {
        // Outside the editor (the race's photo mode) there is no level to take a thumbnail of.
        LEV_CamManager camManager = GetComponent<LEV_CamManager>();
        if (central != null && !DataContainer.SAVED_THUMBNAIL && !camManager.areWeSaving && central.mySave.GetFolderWeJustSavedInto() != null)
        {
            camManager.areWeSaving = true;
            path = central.mySave.GetFolderWeJustSavedInto().FullName;
            Screenshot(path);
        }
    }

}
