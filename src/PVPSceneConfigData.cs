/*
 * PVP scene config in which every value except id is a property backed by DataLock.Instance rather
 * than a field. Each key joins "PVPSceneConfigData_", the property name and the current id, so
 * scenes with different ids keep separate values. Because of that, id has to be assigned before
 * any property is set or read. Getters turn stored values of 999999999 or above into 0.
 */
using UnityEngine;

public class PVPSceneConfigData
{
    /// <summary>
    /// Key suffix for every property below; changing it after the properties are set points them at
    /// other stored entries.
    /// </summary>
    public int id;

    public int type {
        // For id 3 the key is "PVPSceneConfigData_type3"; a stored 999999999 comes back as 0.
        get { int data = DataLock.Instance.getSimpleData("PVPSceneConfigData_type" + id);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PVPSceneConfigData_type" + id,value); }
    }
    public int consume_count {
        get { int data = DataLock.Instance.getSimpleData("PVPSceneConfigData_consume_count" + id);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PVPSceneConfigData_consume_count" + id,value); }
    }
    public int reward_count {
        get { int data = DataLock.Instance.getSimpleData("PVPSceneConfigData_reward_count" + id);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PVPSceneConfigData_reward_count" + id,value); }
    }
    public int reward_pointscore {
        get { int data = DataLock.Instance.getSimpleData("PVPSceneConfigData_reward_pointscore" + id);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PVPSceneConfigData_reward_pointscore" + id,value); }
    }
    public int coin_pickup_prop {
        // Uses the same key pattern and clamp as type; only the property name in the key differs.
        get { int data = DataLock.Instance.getSimpleData("PVPSceneConfigData_coin_pickup_prop" + id);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PVPSceneConfigData_coin_pickup_prop" + id,value); }
    }
    public int star_pickup_prop {
        get { int data = DataLock.Instance.getSimpleData("PVPSceneConfigData_star_pickup_prop" + id);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PVPSceneConfigData_star_pickup_prop" + id,value); }
    }
    public int tear_card_pickup_prop {
        get { int data = DataLock.Instance.getSimpleData("PVPSceneConfigData_tear_card_pickup_prop" + id);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PVPSceneConfigData_tear_card_pickup_prop" + id,value); }
    }
    public int boost_pickup_prop {
        get { int data = DataLock.Instance.getSimpleData("PVPSceneConfigData_boost_pickup_prop" + id);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PVPSceneConfigData_boost_pickup_prop" + id,value); }
    }
}
