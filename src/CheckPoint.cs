/*
 * Holds one stage's save record. Arrow and score counts pass through DCUtility.encryptInt on write
 * and decryptInt on read, so use ArrowNum and ScoreNum rather than the raw fields.
 */
using UnityEngine;

[System.Serializable]
public class CheckPoint
{
    public int stageNum;
    public bool isCleared;
    public int arrowNum;
    public int scoreNum;

    public int ArrowNum
    {
        set
        {
            arrowNum = DCUtility.encryptInt(value);
        }
        get
        {
            return DCUtility.decryptInt(arrowNum);
        }
    }
    public int ScoreNum
    {
        set
        {
            scoreNum = DCUtility.encryptInt(value);
        }
        get
        {
            return DCUtility.decryptInt(scoreNum);
        }
    }
}
