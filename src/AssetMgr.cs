using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads assets from Resources by name and kind, keeps them for the next use, and instantiates
/// models under a parent.
/// </summary>
public class AssetMgr
{
    private static AssetMgr mInstance = null;

    public static AssetMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new AssetMgr();
            }
            return mInstance;
        }
    }

    private Dictionary<string, Object> mLoadedObjects = new Dictionary<string, Object>();

    /// <summary>
    /// Characters and guns are loaded by their full path from the config; atlases from Atlas/.
    /// An atlas comes back as its UIAtlas component.
    /// </summary>
    public Object GetLoadObject(string name, eAssetType assetType)
    {
        string path = GetAssetPath(name, assetType);
        Object obj = null;
        if (mLoadedObjects.TryGetValue(path, out obj) && obj != null)
        {
            return obj;
        }

        obj = Resources.Load(path);
        if (obj == null)
        {
            Debug.LogError("not find asset path = " + path);
            return null;
        }
        if (assetType == eAssetType.eAssetType_Atlas)
        {
            obj = (obj as GameObject).GetComponent<UIAtlas>();
        }
        mLoadedObjects[path] = obj;
        return obj;
    }

    /// <summary>
    /// Instantiates the asset under parent with a reset local position, rotation and scale.
    /// </summary>
    public GameObject AddChlidTrans(Transform parent, string name, eAssetType assetType)
    {
        Object obj = GetLoadObject(name, assetType);
        if (obj == null)
        {
            return null;
        }

        GameObject go = Object.Instantiate(obj) as GameObject;
        Transform trans = go.transform;
        trans.parent = parent;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
        return go;
    }

    /// <summary>
    /// Finds the first object called name under root, depth first; bIncludeInactive also searches
    /// inactive objects.
    /// </summary>
    public Transform GetTransObj(string name, Transform root, bool bIncludeInactive)
    {
        if (root == null)
        {
            return null;
        }
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (!bIncludeInactive && !child.gameObject.activeSelf)
            {
                continue;
            }
            if (child.name == name)
            {
                return child;
            }
            Transform found = GetTransObj(name, child, bIncludeInactive);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private string GetAssetPath(string name, eAssetType assetType)
    {
        if (assetType == eAssetType.eAssetType_Atlas)
        {
            return "Atlas/" + name;
        }
        return name;
    }
}
