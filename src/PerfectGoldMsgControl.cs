/*
 * Shows the "perfect" message and picks one of three bonus displays: a ruby chance reward, a combo
 * bonus, or none. startup hides the optional marks, takes the branch from GameControl state, and
 * sets the label. It then plays the matching tweens, followed by the shared start tweens, the base
 * startup and a sound. The pop methods only restart tweens or recolour sprites, so they can be
 * called again on reuse.
 */
using UnityEngine;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;

public class PerfectGoldMsgControl : DCAnimSimpleObject
{
    public UITweener[] startTween;
    public UITweener[] bonusTween;
    public GameObject bonusMark;
    public GameObject remainRubyMark;
    public GameObject rubyChanceObject;
    public UISprite[] reminRuby;
    public UITweener[] remainRubyTween;    
    public UITweener[] rubyChanceTween;    
    public UILabel bonusLabel;

    public override void startup()
    {
        // Both marks are hidden first so a reused object shows only what the branch below turns
        // on.
        remainRubyMark.SetActive(false);
        rubyChanceObject.SetActive(false);
        int threeRubyNum = GameControl.Instance.userData.ThreeRubyNum;

        if (GameControl.Instance.isRubyChanceShot())
        {
            bonusMark.SetActive(true);
            rubyChanceObject.SetActive(true);
            RubyChanceControl rubyChaceCon = DCObjectProvider.Instance.getObject(DCObjectType.rubyChance) as RubyChanceControl;
            // The reward is stored encrypted, so it is decrypted both for display and for
            // crediting RubyNum.
            int getRubyNum = DCUtility.decryptInt(rubyChaceCon.rubyRewardNum);
            GameControl.Instance.userData.RubyNum += DCUtility.decryptInt(rubyChaceCon.rubyRewardNum);

            if (GameControl.Instance.gameInfo.ComboCount >= 5 && threeRubyNum > 0)
            {
                // Here getRubyNum only drives the label, and no supply effect starts.
                getRubyNum += 1;
            }
            else
            {
                DCObjectProvider.Instance.startupObject(DCObjectType.ptcRubySupply, getRubyNum);
            }
            
            bonusLabel.text = string.Format("(r) {0}", getRubyNum);
            popRubyChance();
        }
        else if (GameControl.Instance.gameInfo.ComboCount >= 2)
        {
            bonusMark.SetActive(true);
            if (GameControl.Instance.gameInfo.ComboCount >= 5 && threeRubyNum > 0)
            {
                remainRubyMark.SetActive(true);
                // One is taken from threeRubyNum, e.g. 3 gives n = 2, so two sprites light up.
                popRemainRuby(threeRubyNum - 1);
                bonusLabel.text = "(r) 1";
            }
            else
            {
                bonusLabel.text = "(c)50";
            }
            // Any pending animation is cleared so only one delayed popPtc runs, 0.5 seconds after
            // startup.
            DCAnimation.removeAnimation(gameObject);
            DCAnimation.addWaitAnim(gameObject, 0.5f, popPtc);
            for (int j = 0; j < bonusTween.Length; j++)
            {
                bonusTween[j].ResetToBeginning();
                bonusTween[j].PlayForward();
            }
        }
        else
        {
            bonusMark.SetActive(false);
        }

        for (int k = 0; k < startTween.Length; k++)
        {
            startTween[k].ResetToBeginning();
            startTween[k].PlayForward();
        }

        base.startup();
        DCUtility.soundPop(gameObject, "perfect");
    }

    public void popRemainRuby(int n)
    {
        for (int i = 0; i < reminRuby.Length; i++)
        {
            // Sprites before index n are white and the rest black; n of zero or less makes all of
            // them black.
            reminRuby[i].color = (i < n ? Color.white : Color.black);
        }

        for (int j = 0; j < remainRubyTween.Length; j++)
        {
            remainRubyTween[j].ResetToBeginning();
            remainRubyTween[j].PlayForward();
        }
    }

    public void popRubyChance()
    {
        for (int i = 0; i < rubyChanceTween.Length; i++)
        {
            rubyChanceTween[i].ResetToBeginning();
            rubyChanceTween[i].PlayForward();
        }
    }

    public void popPtc()
    {
        DCUtility.effectPop(DCObjectType.ptcBonusPop, bonusMark.transform.position);
    }
}
