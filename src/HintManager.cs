using UnityEngine;

/// <summary>
/// Keeps how far the player has come, the count that the hints follow. It is saved under "HintCt",
/// from which GameManager.Start restores it.
/// </summary>
public class HintManager : MonoBehaviour {

    //ヒントの進み具合
    public int hintCt;

    public void setHintCt(int intHintCt)
    {
        hintCt = intHintCt;
        PlayerPrefs.SetInt("HintCt", hintCt);
        PlayerPrefs.Save();
    }
}
