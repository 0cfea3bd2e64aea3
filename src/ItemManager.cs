using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item bar: the held items in the order they were taken, saved under "ItemList", the selected
/// one, and the large view of an item, where the bottle, key holder, rope and bucket are tapped.
/// </summary>
public class ItemManager : MonoBehaviour {

    //アイテムの拡大パネル
    public GameObject itemPanel;

    //所持アイテム
    public List<string> itemList = new List<string>();
    //選択中のアイテム
    private string selectItemName = string.Empty;
    //拡大表示中のアイテム
    public string panelItemName = string.Empty;

    void Start()
    {
        string strItemList = PlayerPrefs.GetString("ItemList");
        if (strItemList != string.Empty)
        {
            itemList.AddRange(strItemList.Split(','));
        }
    }

    private void saveItemList()
    {
        PlayerPrefs.SetString("ItemList", string.Join(",", itemList));
        PlayerPrefs.Save();
    }

    public void setItemList(string strItemName)
    {
        itemList.Add(strItemName);
        saveItemList();
    }

    // An item that is used up is no longer selected.
    public void delItemList(string strItemName)
    {
        itemList.Remove(strItemName);
        if (selectItemName == strItemName)
        {
            selectItemName = string.Empty;
        }
        saveItemList();
    }

    public string getSelectItemName()
    {
        return selectItemName;
    }

    //アイテム欄のボタン 選択中のアイテムをもう一度押すと拡大表示する
    public void pushItemBtn(int btnNum)
    {
        if (btnNum < itemList.Count)
        {
            if (itemList[btnNum] == selectItemName)
            {
                visibleItemPanel(selectItemName);
            }
            else
            {
                selectItemName = itemList[btnNum];
            }
        }
    }

    public void visibleItemPanel(string strItemName)
    {
        panelItemName = strItemName;
        itemPanel.SetActive(true);
    }

    public void closeItemPanel()
    {
        panelItemName = string.Empty;
        itemPanel.SetActive(false);
    }
}
