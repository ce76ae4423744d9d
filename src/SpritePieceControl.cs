/*
 * Self-moving effect piece. startup, after the base startup, and OnEnable both run init, which
 * caches GameControl and the transform and resets the sprite animation. Each frame Update moves
 * the piece and calls quitConditionCheck; by default it quits once the animation stops. A setColor
 * message tints the sprite.
 */
using UnityEngine;
public class SpritePieceControl : DCAnimSimpleObject
{
    protected GameControl gc;
    protected Transform myTransform;
    public UISpriteAnimation uianimation;
    public UISprite ptcSprite;

    public Vector3 speed;

    public override void startup()
    {
        base.startup();
        init();
        // The sound plays only when an AudioSource is attached and enabled.
        if (audio != null && audio.enabled)
        {
            audio.Play();
        }
    }

    public virtual void init()
    {
        enabled = true;
        gc = GameControl.Instance;
        myTransform = transform;

        uianimation.Reset();
    }

    void setColor(Color col)
    {
        if (ptcSprite != null)
        {
            ptcSprite.color = col;
        }
    }

    void OnEnable()
    {
        init();
    }

    void Update()
    {
        // speed is in local units per second. For example, speed.x of 100 at a smoothDeltaTime of
        // 0.016 s moves the piece 1.6 units.
        myTransform.localPosition = new Vector3(myTransform.localPosition.x + speed.x * Time.smoothDeltaTime,
                                                       myTransform.localPosition.y + speed.y * Time.smoothDeltaTime,
                                                       myTransform.localPosition.z + speed.z * Time.smoothDeltaTime);
        quitConditionCheck();
    }

    public virtual void quitConditionCheck()
    {
        if (uianimation.isPlaying == false)
        {
            enabled = false;
            quit();
        }
    }
    public override void     quit()
    {
        enabled = false;
        base.quit();
    }

    public override void message(DCMsgType msg, object arg)
    {
        switch (msg)
        {
            case DCMsgType.setColor:
                setColor((Color)arg);
                break;
            default:
                break;
        }
    }
}
