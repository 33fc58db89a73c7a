using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class Controller : MonoBehaviour
{
    public GameObject int_point;
    public GameObject point_;
    public float Timer;
    public float time_;
    [NonSerialized]
    public static bool show;
    public int Swidth;
    public int Sheight;
    public float button_timer;
    public float point_timer;
    public LayerMask mask;
    public Texture loading;
    public bool loading_;

    public Controller()
    {
        this.Swidth = 1280;
        this.Sheight = 800;
    }

    public virtual void Start()
    {
        GameObject.Find("Ads").SendMessage("OnShowBannerButtonClick");
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
        if ((double)this.time_ < (double)this.Timer)
            this.time_ += Time.deltaTime;
        this.ChkWall();
    }

    /// <summary>
    /// Gaze selection: the ray is cast from this object's forward axis up to 1000 units against
    /// mask. A button fires after about 2 seconds of continuous gaze and always returns false.
    /// </summary>
    public virtual bool ChkWall()
    {
        RaycastHit hit = new RaycastHit();
        Physics.Raycast(this.gameObject.transform.position, this.gameObject.transform.TransformDirection(Vector3.forward), out hit, 1000f, (int)this.mask);
        // On a miss the RaycastHit keeps its default values, so the pointer moves to the world
        // origin.
        this.point_.transform.position = hit.point;
        // A zero distance is treated as no hit; button_timer is then left unchanged rather than
        // reset.
        if (hit.distance != 0f)
        {
            print(hit.collider.gameObject.name);
            // The pointer is shown only over objects whose name contains "_Menu" and hidden over
            // anything else.
            if (hit.collider.gameObject.name.Contains("_Menu"))
            {
                if (!this.point_.active)
                    this.point_.SetActive(true);
            }
            else if (this.point_.active)
                this.point_.SetActive(false);
            if (hit.collider.gameObject.name.Equals("Jeep_tour_Menu"))
            {
                this.point_.transform.Rotate(0.0f, 0.0f, Time.deltaTime * -200f);
                // button_timer counts seconds of gaze; at 60 fps the button fires after about 120
                // frames, and the pointer spins at -200 degrees per second meanwhile.
                if ((double)this.button_timer < 2.0)
                {
                    this.button_timer += Time.deltaTime;
                }
                else
                {
                    this.button_timer = 0.0f;
                    // Mod 1 is the jeep tour; other scripts read this key to enable or disable
                    // themselves.
                    PlayerPrefs.SetInt("Mod", 1);
                    GameObject.Find("Ads").SendMessage("OnHideBAnnerButtonClick");
                    // show is static, so the interstitial request is sent at most once per run,
                    // even after scene reloads.
                    if (!Controller.show)
                    {
                        GameObject.Find("Ads").SendMessage("OnSpotButtonClick");
                        Controller.show = true;
                    }
                    this.loading_ = true;
                    // Scene build index 1 is loaded; loading_ makes OnGUI draw the loading texture
                    // until then.
                    Application.LoadLevel(1);
                }
            }
            else if (hit.collider.gameObject.name.Equals("Walk_tour_Menu"))
            {
                this.point_.transform.Rotate(0.0f, 0.0f, Time.deltaTime * -200f);
                if ((double)this.button_timer < 2.0)
                {
                    this.button_timer += Time.deltaTime;
                }
                else
                {
                    this.button_timer = 0.0f;
                    PlayerPrefs.SetInt("Mod", 0);
                    GameObject.Find("Ads").SendMessage("OnHideBAnnerButtonClick");
                    if (!Controller.show)
                    {
                        GameObject.Find("Ads").SendMessage("OnSpotButtonClick");
                        Controller.show = true;
                    }
                    this.loading_ = true;
                    Application.LoadLevel(1);
                }
            }
            else
                this.button_timer = 0.0f;
        }
        return false;
    }

    public virtual void OnGUI()
    {
        // Every GUI call is drawn on a 1280×800 virtual canvas.
        Controller.AutoResize(this.Swidth, this.Sheight);
        if (this.loading_)
            GUI.DrawTexture(new Rect(0.0f, 0.0f, (float)this.Swidth, (float)this.Sheight), this.loading);
    }
    public static void AutoResize(int screenWidth, int screenHeight)
    {
        // Example: on a 1920×1200 screen the scale is (1.5, 1.5), so a full-canvas rect covers the
        // whole screen.
        Vector2 scale = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1f));
    }
}
