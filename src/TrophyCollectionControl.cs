/*
 * Fills a trophy summary screen from the trophy table in GameControl. Each tier key ends in 1, 2,
 * 3 or 10, and each of the five game modes (classic, single, master, hunting, kok) has one key per
 * tier. Each tier's total across all modes goes into trophyNumLabel, and each mode's own counts go
 * into that mode's label array. startup fills the labels before the base startup runs. quit saves
 * trophy data before closing, and the continue button shows an ad and returns to the title intro.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrophyCollectionControl : DCAnimSimpleObject {

    public UILabel[] trophyNumLabel;
    public UILabel[] trophyAddNumLabel;

    public UILabel[] classicGameNumLabel;
    public UILabel[] singleGameNumLabel;
    public UILabel[] masterGameNumLabel;
    public UILabel[] huntingGameNumLabel;
    public UILabel[] kokGameNumLabel;

    /// <summary>
    /// Every one of the twenty keys must be in the table, because the dictionary indexer throws
    /// KeyNotFoundException on a missing key. Each label array needs at least four elements,
    /// indexed by tier.
    /// </summary>
    public void updateData(){

        Dictionary<string, int> trophyTable = GameControl.Instance.getTrophyTable();
        // Sums one tier across modes: with classic1=2, single1=0, master1=1, hunting1=0 and
        // kok1=3, trophyNum1 is 6 and trophyNumLabel[0] shows "6".
        int trophyNum1 = trophyTable["classic1"] + trophyTable["single1"] + trophyTable["master1"] + trophyTable["hunting1"] + trophyTable["kok1"];
        int trophyNum2 = trophyTable["classic2"] + trophyTable["single2"] + trophyTable["master2"] + trophyTable["hunting2"] + trophyTable["kok2"];
        int trophyNum3 = trophyTable["classic3"] + trophyTable["single3"] + trophyTable["master3"] + trophyTable["hunting3"] + trophyTable["kok3"];
        int trophyNum4 = trophyTable["classic10"] + trophyTable["single10"] + trophyTable["master10"] + trophyTable["hunting10"] + trophyTable["kok10"];

        trophyNumLabel[0].text = trophyNum1.ToString();
        trophyNumLabel[1].text = trophyNum2.ToString();
        trophyNumLabel[2].text = trophyNum3.ToString();
        trophyNumLabel[3].text = trophyNum4.ToString();

        // The added-count labels are hidden on every refresh, so this screen never shows them.
        trophyAddNumLabel[0].enabled = false;
        trophyAddNumLabel[1].enabled = false;
        trophyAddNumLabel[2].enabled = false;
        trophyAddNumLabel[3].enabled = false;

        classicGameNumLabel[0].text = trophyTable["classic1"].ToString();
        classicGameNumLabel[1].text = trophyTable["classic2"].ToString();
        classicGameNumLabel[2].text = trophyTable["classic3"].ToString();
        classicGameNumLabel[3].text = trophyTable["classic10"].ToString();
        
        singleGameNumLabel[0].text = trophyTable["single1"].ToString();
        singleGameNumLabel[1].text = trophyTable["single2"].ToString();
        singleGameNumLabel[2].text = trophyTable["single3"].ToString();
        singleGameNumLabel[3].text = trophyTable["single10"].ToString();
        
        masterGameNumLabel[0].text = trophyTable["master1"].ToString();
        masterGameNumLabel[1].text = trophyTable["master2"].ToString();
        masterGameNumLabel[2].text = trophyTable["master3"].ToString();
        masterGameNumLabel[3].text = trophyTable["master10"].ToString();
        
        huntingGameNumLabel[0].text = trophyTable["hunting1"].ToString();
        huntingGameNumLabel[1].text = trophyTable["hunting2"].ToString();
        huntingGameNumLabel[2].text = trophyTable["hunting3"].ToString();
        huntingGameNumLabel[3].text = trophyTable["hunting10"].ToString();
        
        kokGameNumLabel[0].text = trophyTable["kok1"].ToString();
        kokGameNumLabel[1].text = trophyTable["kok2"].ToString();
        kokGameNumLabel[2].text = trophyTable["kok3"].ToString();
        kokGameNumLabel[3].text = trophyTable["kok10"].ToString();
        
    }

    public void buttonAct_Continue(){
		
		// The ad is requested before the step change, so it is triggered while this screen is
		// still the current step.
		GameControl.Instance.adMedManager.ShowInitializeAd();
		
        GameControl.Instance.nextGameStep(DCGameStep.titleIntro);
    }

    public override void startup () {

        updateData();

        base.startup ();
    }
    
    public override void quit () {

        // Trophy data is saved before base.quit, on every close of this screen.
        GameControl.Instance.saveTrophyData ();

        base.quit ();
    }
}
