using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fills a list of row items from a list of data, making rows from a source object under root as
/// needed and hiding the rows left over.
/// </summary>
public class UIUpdateItemUtility
{
    public interface IUpdateItem<TData>
    {
        void UpdateItem(TData data);
    }

    /// <summary>
    /// A null data list hides every row.
    /// </summary>
    public static void UpdateItem<TData, TItem>(List<TData> dataList, List<TItem> itemList, GameObject sourceItem, Transform root, UIGrid grid) where TItem : MonoBehaviour, IUpdateItem<TData>
    {
        int count = dataList == null ? 0 : dataList.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= itemList.Count)
            {
                GameObject go = NGUITools.AddChild(root.gameObject, sourceItem);
                itemList.Add(go.GetComponent<TItem>());
            }
            itemList[i].gameObject.SetActive(true);
            itemList[i].UpdateItem(dataList[i]);
        }
        for (int i = count; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
