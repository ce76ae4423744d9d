/*
 * A confirm/cancel dialog whose text, button captions and icon tab come from the dlgContents entry
 * matching the current DlgType. Assigning DialogueType refreshes the labels immediately, and
 * startup applies the serialized value before the base startup runs. The yes button branches on
 * the type: it opens the shop or moves to stage info. Both buttons end by calling quit.
 */
using UnityEngine;

public class SwitchDlgControl : DCAnimSimpleObject {


    public enum DlgType {
        exit,
        rubyNotEnough,
        coinNotEnough,
        newGame
    };


    [System.Serializable]
    public class DlgContens {
        public DlgType dlgType;
        public string descString;
        public string btnNo;
        public string btnYes;
        public int iconTab;
    }

    public DlgContens[] dlgContents;
    public GameObject[] iconTabs;

    public DlgType dialogueType;
    /// <summary>
    /// Use this property rather than the field when switching type at run time; writing
    /// dialogueType directly leaves the labels unchanged.
    /// </summary>
    public DlgType DialogueType {
        get {
            return dialogueType;
        }
        set {
            dialogueType = value;
            updateContents (dialogueType);
        }
    }

    /// <summary>
    /// Scans every entry, so if several share dType the last one wins; with no match the labels
    /// keep their old text.
    /// </summary>
    private void updateContents(DlgType dType){

        if (dlgContents != null) {
            foreach (DlgContens con in dlgContents) {
                if(con.dlgType == dType){
                    if(contensLabel != null){
                        contensLabel.text = Localization.Get(con.descString);
                    }

                    if(btnNoLabel != null){
                        // An empty key falls back to the "cancel" localization key, just as the
                        // yes button falls back to "ok".
                        btnNoLabel.text = string.IsNullOrEmpty(con.btnNo) ? Localization.Get("cancel") : Localization.Get(con.btnNo);
                    }
                    if(btnYesLabel != null){
                        btnYesLabel.text = string.IsNullOrEmpty(con.btnYes) ? Localization.Get("ok") : Localization.Get(con.btnYes);
                    }
                    DCObject.tabSelect(iconTabs,con.iconTab);
                }
            }
        }
    }


    public UILabel contensLabel;
    public UILabel btnNoLabel;
    public UILabel btnYesLabel;


    public override void startup () {

        updateContents (dialogueType);

        base.startup ();
    }

    public void buttonAct_no () {


        quit();
    }

    public void buttonAct_yes () {

        // The shop menu is fetched whatever the type, though only the coin and ruby cases use it.
        ShopControl scon = DCObjectProvider.Instance.getObject(DCObjectType.shopMenu) as ShopControl;
        switch (dialogueType) {
        case DlgType.coinNotEnough :

            scon.selectTab(ShopControl.TabType.coin);

            scon.popMenu();
            
            break;

        case DlgType.rubyNotEnough : 
             scon.selectTab(ShopControl.TabType.ruby);
            scon.popMenu();
            
            break;

        case DlgType.newGame : 

            // New game moves to stage info only in master or hunting mode; in other modes, and for
            // exit, yes just closes.
            if(GameControl.Instance.gameMode==DCGameMode.masterMode || GameControl.Instance.gameMode==DCGameMode.huntingMode){
                GameControl.Instance.nextGameStep (DCGameStep.stageInfo, -1);
            }
            
            break;
            
        }
        
        quit();
        
    }

}
