/*
 * Holds one asynchronous asset-load request: its resource type, asset name, request id, completion
 * callback and whether the result should be instantiated, plus a state value that the boolean
 * properties below read. Units come from a shared object pool through GetInstance and go back
 * through Discard. Reset and InitObject restore the same empty defaults, so a pooled unit starts
 * with none of its previous request's data.
 */
using UnityEngine;
using System;

public class AsynLoadUnit : iSimpleManagedObjectInterface
{

    /// <summary>
    /// Completion callback signature; it passes both an instance and the source asset along with
    /// the request's type, name and id, so a handler can tell requests apart.
    /// </summary>
    public delegate void AsynCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID);

    public ResType Type = ResType.T_UnkownType;
    public string AssetName = string.Empty;
    public uint AsynID = 0;
    private AsynLoadState State = AsynLoadState.WAITING;
    public AsynLoadUnit.AsynCompleted AsynEvent = null;
    public bool InstantiateObject = false;

    public AsynLoadState STATE
    {
        get
        {
            return State;
        }
        set { State = value; }
    }

    /// <summary>
    /// True only in REQUESTCANCELED, which is a separate state from CANCELED.
    /// </summary>
    public bool RequestCancel
    {
        get
        {
            return State == AsynLoadState.REQUESTCANCELED;
        }
    }

    /// <summary>
    /// Only CANCELED and ISDONE give true; WAITING, PROCESSING and REQUESTCANCELED give false.
    /// </summary>
    public bool CanDiscard
    {
        get
        {
            return State == AsynLoadState.CANCELED || State == AsynLoadState.ISDONE;
        }
    }
    public bool IsProcessing
    {
        get
        {
            return State == AsynLoadState.PROCESSING;
        }
    }
    public bool IsWaiting
    {
        get
        {
            return State == AsynLoadState.WAITING;
        }
    }

    /// <summary>
    /// Sets every field to the same defaults as InitObject, then runs the base reset.
    /// </summary>
    public override void Reset()
    {

        this.State = AsynLoadState.WAITING;
        this.AsynID = 0;
        this.Type = ResType.T_UnkownType;
        this.AssetName = string.Empty;
        this.AsynEvent = null;
        this.InstantiateObject = false;
        base.Reset();
    }

    public override void InitObject()
    {
        this.State = AsynLoadState.WAITING;
        this.AsynID = 0;
        this.Type = ResType.T_UnkownType;
        this.AssetName = string.Empty;
        this.AsynEvent = null;
        this.InstantiateObject = false;
        base.InitObject();
    }

    public static AsynLoadUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<AsynLoadUnit>(16, 16, 0);
    }

    public static void Discard(AsynLoadUnit _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<AsynLoadUnit>(_obj);
    }
}
