/*
 * Main menu controller. Start stores Mission as 1. Escape toggles isQuit, and every frame Update
 * shows either the quit panel or the menu panel from it. The ad object is activated each time the
 * quit panel opens and deactivated whenever the menu is shown. UI button handlers start the jeep
 * tour (storing Mod 1 and loading the scene by name), close or confirm the quit panel, or open
 * fixed external pages. OnGUI scales drawing to a 1280×800 canvas and draws the loading texture
 * once loading_ is set.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class MainUI : MonoBehaviour
{
    public int Swidth;
    public int Sheight;
    public GUIStyle ad_tour;
    public GUIStyle jeep_tour;
    public Texture loading;
    [NonSerialized]
    public static bool show;
    public GameObject quitPanel;
    public GameObject menuPanel;
    public bool isQuit;
    private int counter;
    public GameObject adObj;
    public bool showad;
    public bool loading_;

    public MainUI()
    {
        this.Swidth = 1280;
        this.Sheight = 800;
    }
    public virtual void Start()
    {
        this.isQuit = false;
        this.showad = false;
        this.counter = 0;
        PlayerPrefs.SetInt("Mission", 1);
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.isQuit = !this.isQuit;
            if (this.isQuit)
            {
                // showad is set and immediately cleared, so the ad object is activated on every
                // switch into the quit state.
                this.showad = true;
                if (this.showad)
                {
                    this.adObj.SetActive(true);
                    this.showad = false;
                }
            }
        }
        // The panels are set every frame from isQuit, so isQuit is what decides which panel stays
        // visible.
        if (this.isQuit)
        {
            this.quitPanel.SetActive(true);
            this.menuPanel.SetActive(false);
        }
        else
        {
            this.quitPanel.SetActive(false);
            this.menuPanel.SetActive(true);
            // The ad object is switched off every frame while the menu is shown.
            this.adObj.SetActive(false);
        }
    }

    public virtual void OnGUI()
    {
        MainUI.AutoResize(this.Swidth, this.Sheight);
        if (this.loading_)
        GUI.DrawTexture(new Rect(0.0f, 0.0f, (float)this.Swidth, (float)this.Sheight), this.loading);
    }

    public virtual void loadLevel()
    {
        // loading_ is set before the load, so OnGUI can draw the loading texture until the scene
        // changes.
        this.loading_ = true;
        SceneManager.LoadScene("SAFARI - SCENE Jeep");
    }

    public static void AutoResize(int screenWidth, int screenHeight)
    {
        Vector2 scale = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1f));
    }

    /// <summary>
    /// Mod 1 selects the jeep tour in the scripts that read it.
    /// </summary>
    public virtual void playbtnftn()
    {
        PlayerPrefs.SetInt("Mod", 1);
        this.loadLevel();
    }

    public virtual void noquitftn()
    {
        this.quitPanel.SetActive(false);
        this.menuPanel.SetActive(true);
        // Clearing isQuit keeps the next Update from reopening the quit panel, and that Update
        // also hides the ad object.
        this.isQuit = false;
    }

    public virtual void yesquitftn()
    {
        Application.Quit();
    }

    public virtual void beeAdventurefunx()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
    }

    public virtual void killerSharkfunx()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
    }
}
