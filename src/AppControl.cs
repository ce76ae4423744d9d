using UnityEngine;
using System.Collections;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class AppControl : DCObject
{
    int frameCount;
    public UILabel lbl;
    public float fps;
    public float secondPerFrame;
 
	private static AppControl instance;

    public Localization loc;

    public UIRoot uiroot;
    public int topBannerSize;
    public DCObject gameControl;

	public static AppControl Instance 
	{
		get
		{
			if (instance == null)
			{
				Debug.LogWarning("No singleton exists! Creating new one.");
				GameObject go = new GameObject("AppControl");
				instance = go.AddComponent<AppControl>();
			}
			return instance;
		}
	}

	void Awake ()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (instance != this)
		{
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			Destroy(this);
		}
		
        loc = GetComponent<Localization>();
        // Set at Awake so it is in place before any serialization runs later in startup.
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
	}

    void Update()
    {
        frameCount++;
    }

    public void Start()
    {
        Application.targetFrameRate = 60;

        StartCoroutine(framePulse());

        // Top banner height is about a tenth of the screen; a 1920-pixel-tall screen gives 1920 /
        // 9.5 = 202.
        topBannerSize = (int)(Screen.height / 9.5f);

        // Keeps the UI scale tied to the aspect ratio, e.g. 1080x1920 gives 960 * 1.777 / 1.5 =
        // 1137 manual height.
        uiroot.manualHeight = (int)Mathf.Floor(960 * ((float)Screen.height / Screen.width) / 1.5f);

        gameControl.startup();
    }

    /// <summary>
    /// Runs forever: counts frames over one second and feeds the measured frame time into the
    /// physics step.
    /// </summary>
    IEnumerator framePulse()
    {
        for (; ; )
        {
            Application.targetFrameRate = 60;

            frameCount = 0;
            float oldTime = Time.time;

            yield return new WaitForSeconds(1);



            fps = frameCount;
            secondPerFrame = (Time.time - oldTime) / frameCount;
            // The physics step follows the real frame time, so physics runs once per rendered
            // frame, kept between the 60 fps target and 1/30 s: a slow frame, a pause at time scale
            // zero or a second with no frame (an infinite quotient) never gives a huge or zero step.
            Time.fixedDeltaTime = Mathf.Clamp(secondPerFrame, 1f / 60, 1f / 30);
            lbl.text = string.Format("{0} fps / {1} time", fps, (Time.time-oldTime));
        }
    }
}
