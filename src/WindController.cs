/*
 * Shows a wind indicator and passes a wind vector to subscribers each time startup runs.
 * NormalWindSetting divides the stage's wind strength by a divisor chosen from the equipped bow
 * and picks a random direction. In master and hunting modes it reuses the stored power and
 * direction, or saves the new ones, in user data. It then updates the label and arrow and raises
 * onPlayStart with the vector.
 */
using UnityEngine;
using System;
using System.Linq;

public class WindController : DCObject {

    public Transform DirObj;
    public UILabel ForceText;

    float minScale = 0.6f;
    float maxScale = 1.2f;

    float windForce = 1f;

    public event DCHandler.HandlerVector3 OnPlayStart
    {
        add
        {
            // A handler already in the invocation list is skipped, so subscribing twice still
            // gives one call per raise. Removing a handler that was never added leaves the list
            // unchanged.
            if(onPlayStart==null || !onPlayStart.GetInvocationList().Contains(value))
            {
                onPlayStart += value;
            }
        }
        remove
        {
            onPlayStart -= value;
        }
    }

    private event DCHandler.HandlerVector3 onPlayStart;

    public override void startup()
    {   
        gameObject.SetActive(true);

        NormalWindSetting();
    }

    public override void quit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the divisor for the stage wind from a bow ID. An ID not listed leaves windForce as it
    /// was, and it starts at 1.
    /// </summary>
    void selectBowTab(string bowId)
    {
        switch (bowId) {
        case "BW01":
        case "BW10":
            windForce = 1;
            break;
        case "BW02":
            windForce = 2;
            break;
        case "BW03":
            windForce = 1;
            break;
        case "BW04":
            windForce = 2;
            break;
        case "BW06":
            windForce = 1;
            break;
        case "BW05":
        case "BW07":
        case "BW08":
        case "BW09":
        case "BW11":
        case "BW12":
            windForce = 0;
            break;
        }
    }

    void NormalWindSetting()
    {
        selectBowTab(GameControl.Instance.userData.getEquipItemByGroupID("BW"));

        Vector3 windvec; 
        windvec = new Vector3();

        int stage = GameControl.Instance.gameInfo.StageNum;

        // During opponent turns the divisor becomes 1, whatever bow the user has.
        if (GameControl.Instance.gameStep == DCGameStep.oppPlay1
            || GameControl.Instance.gameStep == DCGameStep.oppPlay2) {
            windForce = 1;
        }

        // A divisor of 0 gives power 0 instead of a division by zero. Example: strength 6 with
        // BW02 gives 6 / 2 = 3.
        float windPower = windForce > 0 ? StageDataProvider.Instance.getWindStrength(stage, GameControl.Instance.getGameModeTag()) / windForce : 0;
        float dir = UnityEngine.Random.Range(-90f, 90f);

        // -10000 means no stored wind; once a value is stored, master mode reuses it instead of
        // the new random direction.
        if(GameControl.Instance.gameMode == DCGameMode.masterMode && GameControl.Instance.userData.masterGameData.windPower != -10000f)
        {
            windPower = GameControl.Instance.userData.masterGameData.windPower;
            dir       = GameControl.Instance.userData.masterGameData.windDir;
        }

        // Writing the pair back every time keeps the stored values equal to what is shown, so the
        // next call returns the same wind.
        if(GameControl.Instance.gameMode == DCGameMode.masterMode)
        {
            GameControl.Instance.userData.masterGameData.windPower = windPower;
            GameControl.Instance.userData.masterGameData.windDir   = dir;
        }

        // Hunting mode keeps its own stored pair, using the same -10000 rule.
        if(GameControl.Instance.gameMode == DCGameMode.huntingMode && GameControl.Instance.userData.huntGameData.windPower != -10000f)
        {
            windPower = GameControl.Instance.userData.huntGameData.windPower;
            dir       = GameControl.Instance.userData.huntGameData.windDir;
        }

        if(GameControl.Instance.gameMode == DCGameMode.huntingMode)
        {
            GameControl.Instance.userData.huntGameData.windPower = windPower;
            GameControl.Instance.userData.huntGameData.windDir   = dir;
        }

        if(GameControl.Instance.gameMode == DCGameMode.eventGame)
        {
            windPower = 0;
            dir       = 0;
        }

        // These bows already got divisor 0 above. Zeroing again here also overrides a pair reused
        // from master or hunting data, but the pair already saved keeps its value.
        switch (GameControl.Instance.userData.getEquipItemByGroupID("BW")) {
        case "BW05":
        case "BW07":
        case "BW08":
        case "BW09":
        case "BW11":
        case "BW12":
            windPower = 0;
            dir       = 0;
            break;
        }

        // Label and arrow are hidden at 0.1 or below, but the vector is still computed and sent.
        if(windPower <= 0.1)
        {
            ForceText.gameObject.SetActive(false);
            DirObj.gameObject.SetActive(false);
        }
        else{
            ForceText.gameObject.SetActive(true);
            DirObj.gameObject.SetActive(true);
            ForceText.text = string.Format("{0}m", windPower.ToString("0.0"));
            DirObj.localRotation = Quaternion.AngleAxis(dir, Vector3.back);
            // The arrow reaches maxScale at power 10. For power 5 the scale is Lerp(0.6, 1.2, 0.5)
            // = 0.9, and Mathf.Lerp clamps, so power above 10 stays at 1.2.
            float scale = Mathf.Lerp(minScale,maxScale,windPower/10);
            DirObj.localScale = new Vector3(scale,scale,scale);
        }
        // dir is in degrees from vertical: 0 points along +y and 90 along +x. The length is five
        // times the power, scaled by this object's world scale on each axis.
        windvec.x =  windPower * 5f * Mathf.Sin(dir/180*Mathf.PI) * transform.lossyScale.x;
        windvec.y =  windPower * 5f * Mathf.Cos(dir/180*Mathf.PI) * transform.lossyScale.y;
        handlerOnPlayStart(windvec);
    }

    /// <summary>
    /// Raises onPlayStart only when it has subscribers; being public, it can also be raised from
    /// outside with any vector.
    /// </summary>
    public void handlerOnPlayStart(Vector3 pVec)
    {
        if(onPlayStart!=null)
        {
            onPlayStart(pVec);
        }
    }
}
