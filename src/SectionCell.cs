/*
 * Divides the plane around a centre point into a polar grid of rings one unit wide, each split
 * into a fixed number of equal arc cells. It converts between distances and yaw angles, ring and
 * arc indices, and cell centre positions. InitLookUpTable must run once before any centre lookup:
 * it fills the static centre table by turning a helper Transform to each arc's middle angle, and
 * SectionCellCoordCenter and its randomised variant only read that table. SectionCellArcIndexRange
 * lists the neighbouring arc indices of a cell, using a static filter dictionary as scratch space.
 * Instances hold per-cell client and binding state, which InitObject and Reset return to
 * unassigned values.
 */
#define USEFIXDEBUG
using System.Collections.Generic;

using UnityEngine;
using Hay;

public class SectionCell : iSimpleManagedObjectInterface
{

    public const float SectionCellEulerAngleMax = 360f;
    public const int ArcUnitCountStart = 4;
    public const float CountFactor = 1.2f;
    public const float CountFactorAttenuation = -0.1f;

    public const float SECTIONCELLLENGTH = 1f;
    /// <summary>
    /// Added to a ring's inner distance so a cell centre sits in the middle of its one-unit ring.
    /// </summary>
    public static readonly float SectionCellCenterDelta = 0.5f;
    public static readonly float SectionCellCenterDistanceRandom = 0.1f;
    public static readonly float SectionCellCenterShiftRandom = 0.2f;
    /// <summary>
    /// Static readonly initializers run in textual order, so these derived values depend on the
    /// fields above being declared first. This gives 0.5 here and 0.5 + 0.1 = 0.6 on the next line.
    /// </summary>
    public static readonly float SECTIONCELLLENGTHHALF = SECTIONCELLLENGTH * 0.5f;
    public static readonly float SECTIONCELLLENGTHHALFDELTA = SECTIONCELLLENGTHHALF + SectionCellCenterDistanceRandom;
    /// <summary>
    /// 1 * 10 = 10, the outer edge of the last ring.
    /// </summary>
    public static readonly float DISTANCEMAX = SECTIONCELLLENGTH * (int)DistanceMark.DistanceMark_Max;

    /// <summary>
    /// Arc index meaning "not placed", the value InitObject and Reset restore.
    /// </summary>
    public static readonly int ERRORARCINDICATOR = -1;

    /// <summary>
    /// Default sector angle passed to SectionCellArcIndexRange.
    /// </summary>
    public const float DefaultAngleRang = 120f;

    public static readonly float VacantSectionCellCalcAngleRang = 180f;

    /// <summary>
    /// DistanceMark_1..DistanceMark_10 are rings 0..9 and double as array indices. DistanceMark_Max
    /// (10) sizes the per-ring arrays, and DistanceMark_OutRang covers distances of 10 or more and
    /// unknown indices.
    /// </summary>
    public enum DistanceMark
    {
        DistanceMark_1,
        DistanceMark_2,
        DistanceMark_3,
        DistanceMark_4,
        DistanceMark_5,
        DistanceMark_6,
        DistanceMark_7,
        DistanceMark_8,
        DistanceMark_9,
        DistanceMark_10,
        DistanceMark_Max,
        DistanceMark_OutRang,
    }

    /// <summary>
    /// Keyed by ring mark, then by arc index. It stays empty until InitLookUpTable runs.
    /// </summary>
    static Dictionary<DistanceMark, Dictionary<int, Vector2>> SectionCellCenterLookUpTable = new Dictionary<DistanceMark, Dictionary<int, Vector2>>();

    /// <summary>
    /// Sentinel returned for invalid input; callers detect it by exact comparison.
    /// </summary>
    public static readonly Vector2 ERRORPOSITIONVEC2 = new Vector2(-10000f, -10000f);

    public static readonly Vector3 ERRORPOSITIONVEC3 = new Vector3(-10000f, -10000f, -10000f);

    public static readonly int RANDOMSEEDRANG = 100;

    /// <summary>
    /// Scratch dedupe set for SectionCellArcIndexRange. It is static and cleared at the start of
    /// each call, and only its keys are used.
    /// </summary>
    public static Dictionary<int, SectionCell> _ArcUnitIndexFilter = new Dictionary<int, SectionCell>();

    /// <summary>
    /// 每个distance层的圆弧单位总数
    /// </summary>
    public static readonly int[] ArcUnitTotalCount = new int[(int)DistanceMark.DistanceMark_Max] 
        { 4, 4, 9, 13, 18, 22, 26, 31, 35, 40 };

    /// <summary>
    /// 每个distance层的圆弧单位各自的圆心角度
    /// </summary>
    public static readonly float[] ArcUnitAngleValue = new float[(int)DistanceMark.DistanceMark_Max] 
    {                                                          
        360f/ArcUnitTotalCount[0], 360f/ArcUnitTotalCount[1], 360f / ArcUnitTotalCount[2], 360f / ArcUnitTotalCount[3], 360f / ArcUnitTotalCount[4], 360f / ArcUnitTotalCount[5],
        360f/ArcUnitTotalCount[6], 360f/ArcUnitTotalCount[7], 360f / ArcUnitTotalCount[8], 360f / ArcUnitTotalCount[9],
    };

    /// <summary>
    /// 每个distance层的圆弧单位各自的圆心角度的一半 利于计算
    /// </summary>
    public static readonly float[] ArcUnitHalfAngleValue = new float[(int)DistanceMark.DistanceMark_Max] 
    {                                                                 
        ArcUnitAngleValue[0]/2, ArcUnitAngleValue[1]/2, ArcUnitAngleValue[2]/2, ArcUnitAngleValue[3]/2, ArcUnitAngleValue[4]/2, ArcUnitAngleValue[5]/2,
        ArcUnitAngleValue[6]/2, ArcUnitAngleValue[7]/2, ArcUnitAngleValue[8]/2, ArcUnitAngleValue[9]/2,
    };

    /// <summary>
    /// Inner distance of each ring, filled lazily on the first Distance call.
    /// </summary>
    static float[] UnitDistanceTable = null;

    public iCharacterControllerBaseInterface ClientController = null;

    public float HostReCalcTimeMark = float.MinValue;

    public float ClientReCalcTimeMark = float.MinValue;

    public ulong ClientID = cCharacterManager.ErrorUniqueCharacterID;

    /// <summary>
    /// OutRang here, together with ERRORARCINDICATOR below, marks a cell that has not been placed
    /// on the grid.
    /// </summary>
    public DistanceMark SectionCellDistanceMarkIndicatorValue = DistanceMark.DistanceMark_OutRang;

    public int SectionCellArcIndicatorValue = ERRORARCINDICATOR;

    public bool IsValid = false;

    /// <summary>
    /// 被加载表单标记
    /// </summary>
    public bool InTable = false;

    /// <summary>
    /// 移到跳跃表 标记
    /// </summary>
    public bool InBindTable = false;

    public Dictionary<ulong, SectionCell> BindSectionCell;
    /// <param name="_distanceIndicator">distance标志</param>
    /// <param name="_arcIndicator">弧度标志</param>
    /// <param name="_arcIndexs">结果</param>
    /// <param name="_include">是否包含自身标志索引</param>
    /// <param name="_rangAngle">扇形角度范围</param>
    public static void SectionCellArcIndexRange(DistanceMark _distanceIndicator, int _arcIndicator, ref List<int> _arcIndexs, bool _include = true, float _rangAngle = DefaultAngleRang)
    {
        // Callers may reuse the list, so earlier results are dropped first.
        if (_arcIndexs.Count > 0)
        {
            _arcIndexs.Clear();
        }
        // Indices left from the previous call would otherwise block valid neighbours.
        if (_ArcUnitIndexFilter.Count > 0)
        {
            _ArcUnitIndexFilter.Clear();
        }

        // The centre index is added but never put into the filter.
        if (_include)
        {
            _arcIndexs.Add(_arcIndicator);
        }

        int arcCount = ArcUnitTotalCount[(int)_distanceIndicator];

        float angleValue = ArcUnitAngleValue[(int)_distanceIndicator];

        // Number of steps taken to each side of the centre arc. For DistanceMark_10 (9° arcs) and
        // 120°: (120 + 4.5) / 9 = 13.8, truncated to 13. For DistanceMark_1 (90° arcs): (120 + 45)
        // / 90 = 1.8, giving 1.
        int size = (int)((_rangAngle + angleValue * 0.5f) / angleValue);

        // The lower bound equals size itself, so this only caps size at arcCount. That keeps a
        // step no larger than one full ring, so a single wrap adjustment below is enough.
        size = Mathf.Clamp(size, size, arcCount);

        int uc = _arcIndicator;

        // Random.Range with ints excludes the maximum, giving 0..99. Each side is therefore
        // searched first about half of the time.
        int randomSeed = UnityEngine.Random.Range(0, SectionCell.RANDOMSEEDRANG);

        //Random         

        if (randomSeed < RANDOMSEEDRANG / 2)
        {
            for (int i = 0; i < size; i++)
            {
                // Steps toward higher indices and wraps past the last arc. For example, with 9
                // arcs, index 8 plus 2 gives 10, which becomes 1.
                uc = _arcIndicator + (i + 1);
                if (uc >= arcCount)
                {
                    uc = uc - arcCount;
                }
                // Skips an index already reached from the other side. For example, with 4 arcs,
                // centre 0 and step 2, both +2 and -2 land on 2, and it is added only once.
                if (!_ArcUnitIndexFilter.ContainsKey(uc))
                {
                    _arcIndexs.Add(uc);
                    _ArcUnitIndexFilter.Add(uc, null);
                }

                // Steps toward lower indices and wraps below zero. For example, with 9 arcs, index
                // 0 minus 1 gives -1, which becomes 8.
                uc = _arcIndicator - (i + 1);
                if (uc < 0)
                {
                    uc = arcCount + uc;
                }
                if (!_ArcUnitIndexFilter.ContainsKey(uc))
                {
                    _arcIndexs.Add(uc);
                    _ArcUnitIndexFilter.Add(uc, null);
                }
            }
        }
        else
        {
            // Same walk as above with the lower side visited first, so the result order differs
            // but the set of indices matches.
            for (int i = 0; i < size; i++)
            {
                uc = _arcIndicator - (i + 1);
                if (uc < 0)
                {
                    uc = arcCount + uc;
                }
                if (!_ArcUnitIndexFilter.ContainsKey(uc))
                {
                    _arcIndexs.Add(uc);
                    _ArcUnitIndexFilter.Add(uc, null);
                }

                uc = _arcIndicator + (i + 1);
                if (uc >= arcCount)
                {
                    uc = uc - arcCount;
                }
                if (!_ArcUnitIndexFilter.ContainsKey(uc))
                {
                    _arcIndexs.Add(uc);
                    _ArcUnitIndexFilter.Add(uc, null);
                }
            }
        }
    }

    /// <summary>
    /// 获取SectionCell  中心坐标.带Random距离与角度处理
    /// </summary>
    /// <param name="_distanceIndicator"></param>
    /// <param name="_arcIndicator"></param>
    /// <param name="_helperTran"></param>
    /// <returns></returns>
    public static Vector2 SectionCellCoordCenterWithRandom(DistanceMark _distanceIndicator, int _arcIndicator, Transform _helperTran)
    {
        Vector2 cellCenter = ERRORPOSITIONVEC2;

        // Rejects rings past DistanceMark_10, which includes OutRang.
        if (_distanceIndicator > DistanceMark.DistanceMark_10 || null == _helperTran)
        {
            return ERRORPOSITIONVEC2;
        }
        if (_distanceIndicator < DistanceMark.DistanceMark_1 || _arcIndicator < 0)
        {
            return ERRORPOSITIONVEC2;
        }
        // Table lookup; it repeats the same validation and returns the sentinel on failure.
        cellCenter = SectionCellCoordCenter(_distanceIndicator, _arcIndicator, _helperTran);

        // Only a real centre is jittered, so the sentinel passes through unchanged.
        if (cellCenter != ERRORPOSITIONVEC2)
        {
            // x moves by up to ±0.1 and y (world z) by up to ±0.2. The offsets are on the axes,
            // not radial or along the arc.
            cellCenter.x += UnityEngine.Random.Range(-SectionCellCenterDistanceRandom, SectionCellCenterDistanceRandom);
            cellCenter.y += UnityEngine.Random.Range(-SectionCellCenterShiftRandom, SectionCellCenterShiftRandom);
        }
        return cellCenter;
    }
    /// <summary>
    /// 获取SectionCell  坐标刻度
    /// </summary>
    /// <param name="_distance"></param>
    /// <param name="_eulerY"></param>
    /// <param name="_distanceIndicator"></param>
    /// <param name="_arcIndicator"></param>
    public static void SectionCellCoord(float _distance, float _eulerY, ref DistanceMark _distanceIndicator, ref int _arcIndicator)
    {
        // For example, 3.7 truncates to ring index 3, giving DistanceMark_4.
        _distanceIndicator = DistanceToMark(_distance);
        if (_distanceIndicator != DistanceMark.DistanceMark_OutRang)
        {
            // Truncates toward zero. With 13 arcs (27.7° each), a yaw of 100 gives 3.61, so arc 3.
            // A yaw in [0, 360) keeps the index below the ring's arc count. On OutRang the arc
            // argument is left unchanged.
            _arcIndicator = (int)(_eulerY / ArcUnitAngleValue[(int)_distanceIndicator]);
        }
    }

    /// <summary>
    /// 获取SectionCell  中心坐标
    /// </summary>
    /// <param name="_distanceIndicator"></param>
    /// <param name="_arcIndicator"></param>
    /// <param name="_helperTran"></param>
    /// <returns></returns>
    public static Vector2 SectionCellCoordCenter(DistanceMark _distanceIndicator, int _arcIndicator, Transform _helperTran)
    {
        if (_distanceIndicator > DistanceMark.DistanceMark_10 || null == _helperTran)
        {
            return ERRORPOSITIONVEC2;
        }
        if (_distanceIndicator < DistanceMark.DistanceMark_1 || _arcIndicator < 0)
        {
            return ERRORPOSITIONVEC2;
        }
        Vector2 result = ERRORPOSITIONVEC2;
        if (_distanceIndicator == DistanceMark.DistanceMark_OutRang)
        {
            HayDebug.LogError("=========================严重错误!距离刻度超出最大值!");
            return ERRORPOSITIONVEC2;
        }

        // Each ring has its own arc count, so an index valid on an outer ring can overflow an
        // inner one.
        if (_arcIndicator >= ArcUnitTotalCount[(int)_distanceIndicator])
        {
            HayDebug.LogError("=========================严重错误!弧度刻度超出最大值!");
            return ERRORPOSITIONVEC2;
        }
        // The Dictionary indexer throws KeyNotFoundException if InitLookUpTable has not filled the
        // table.
        return SectionCellCenterLookUpTable[_distanceIndicator][_arcIndicator];
    }
    /// <summary>
    /// 计算SectionCell  中心坐
    /// </summary>
    /// <param name="_distanceIndicator"></param>
    /// <param name="_arcIndicator"></param>
    /// <param name="_helperTran"></param>
    /// <returns></returns>
    static Vector2 ManualCalcSectionCellCoordCenter(DistanceMark _distanceIndicator, int _arcIndicator, Transform _helperTran)
    {
        Vector2 result = ERRORPOSITIONVEC2;

        // Clears any earlier pose so forward depends only on the yaw set below. This method leaves
        // the helper rotated to the last computed angle.
        _helperTran.position = Vector3.zero;
        _helperTran.eulerAngles = Vector3.zero;

        // Inner radius plus 0.5. For example, DistanceMark_1 gives 0 + 0.5 = 0.5.
        float distanceValue = Distance(_distanceIndicator) + SectionCellCenterDelta;

        // Middle angle of the arc. For ring 0 (90° arcs), arc 0 gives 0 + 45 = 45°.
        float arcValue = ArcUnitAngleValue[(int)_distanceIndicator] * _arcIndicator + ArcUnitHalfAngleValue[(int)_distanceIndicator];

        Vector3 helperEuler = Vector3.zero;
        helperEuler.y = arcValue;
        _helperTran.eulerAngles = helperEuler;

        // Unity's forward at yaw θ is (sin θ, 0, cos θ). So 45° at distance 0.5 gives about
        // (0.354, 0, 0.354).
        Vector3 pos = Vector3.zero + _helperTran.forward * distanceValue;

        // World x and z map to the Vector2's x and y.
        result.x = pos.x;
        result.y = pos.z;
        return result;
    }
    /// <summary>
    /// 传入SectionCell  距离枚举
    /// </summary>
    /// <param name="_mark"></param>
    /// <returns></returns>
    public static float Distance(DistanceMark _mark)
    {
        // These are not table entries and return 10 and 11 directly.
        if (_mark == DistanceMark.DistanceMark_Max || _mark == DistanceMark.DistanceMark_OutRang)
        {
            return (int)_mark * SECTIONCELLLENGTH;
        }

        if (null == UnitDistanceTable)
        {
            UnitDistanceTable = new float[(int)SectionCell.DistanceMark.DistanceMark_Max];
            for (int i = 0; i < (int)SectionCell.DistanceMark.DistanceMark_Max; i++)
            {
                // Ring i starts at i units, so DistanceMark_4 gives 3.
                UnitDistanceTable[i] = i * SECTIONCELLLENGTH;
            }
        }
        return UnitDistanceTable[(int)_mark];
    }
    /// <summary>
    /// 距离转换到SectionCell  标志
    /// </summary>
    /// <param name="_dis"></param>
    /// <returns></returns>
    public static DistanceMark DistanceToMark(float _dis)
    {
        // Raises zero and negative distances to 0.5, so they fall in the first ring.
        _dis = Mathf.Clamp(_dis, SECTIONCELLLENGTHHALF, float.MaxValue);

        // Truncating to whole units means 0.5–0.99 gives DistanceMark_1, 9.99 gives
        // DistanceMark_10, and 10 or more gives OutRang.
        switch ((int)(_dis / SECTIONCELLLENGTH))
        {
            case 0: { return DistanceMark.DistanceMark_1; }
            case 1: { return DistanceMark.DistanceMark_2; }
            case 2: { return DistanceMark.DistanceMark_3; }
            case 3: { return DistanceMark.DistanceMark_4; }
            case 4: { return DistanceMark.DistanceMark_5; }
            case 5: { return DistanceMark.DistanceMark_6; }
            case 6: { return DistanceMark.DistanceMark_7; }
            case 7: { return DistanceMark.DistanceMark_8; }
            case 8: { return DistanceMark.DistanceMark_9; }
            case 9: { return DistanceMark.DistanceMark_10; }
            default:
                return DistanceMark.DistanceMark_OutRang;
        }
    }
    /// <summary>
    /// 指定SectionCell  距离索引到距离标志
    /// </summary>
    /// <param name="_disIndex"></param>
    /// <returns></returns>
    public static DistanceMark DistanceToMark(int _disIndex)
    {
        // Maps an array index to its ring; negative or out-of-range indices give OutRang.
        switch (_disIndex)
        {
            case 0: { return DistanceMark.DistanceMark_1; }
            case 1: { return DistanceMark.DistanceMark_2; }
            case 2: { return DistanceMark.DistanceMark_3; }
            case 3: { return DistanceMark.DistanceMark_4; }
            case 4: { return DistanceMark.DistanceMark_5; }
            case 5: { return DistanceMark.DistanceMark_6; }
            case 6: { return DistanceMark.DistanceMark_7; }
            case 7: { return DistanceMark.DistanceMark_8; }
            case 8: { return DistanceMark.DistanceMark_9; }
            case 9: { return DistanceMark.DistanceMark_10; }
            default:
                return DistanceMark.DistanceMark_OutRang;
        }
    }


    /// <summary>
    /// Returns every per-cell field to its unplaced default, matching Reset.
    /// </summary>
    public override void InitObject()
    {
        base.InitObject();

        HostReCalcTimeMark = float.MinValue;

        ClientReCalcTimeMark = float.MinValue;

        ClientID = cCharacterManager.ErrorUniqueCharacterID;

        ClientController = null;

        SectionCellDistanceMarkIndicatorValue = DistanceMark.DistanceMark_OutRang;

        SectionCellArcIndicatorValue = ERRORARCINDICATOR;

        IsValid = false;

        InTable = false;

        InBindTable = false;
        BindSectionCell = null;
    }
    /// <summary>
    /// Same defaults as InitObject, so a reset cell is indistinguishable from a fresh one.
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        HostReCalcTimeMark = float.MinValue;

        ClientReCalcTimeMark = float.MinValue;

        ClientID = cCharacterManager.ErrorUniqueCharacterID;

        ClientController = null;

        SectionCellDistanceMarkIndicatorValue = DistanceMark.DistanceMark_OutRang;

        SectionCellArcIndicatorValue = ERRORARCINDICATOR;

        IsValid = false;

        InTable = false;

        InBindTable = false;
        BindSectionCell = null;
    }

    /// <summary>
    /// 初始化查找表
    /// </summary>
    /// <param name="_helper"></param>
    public static void InitLookUpTable(Transform _helper)
    {
        // Dictionary.Add throws on a duplicate key, so this must run exactly once. It precomputes
        // every ring/arc centre through ManualCalcSectionCellCoordCenter.
        for (int i = 0; i < (int)DistanceMark.DistanceMark_Max; i++)
        {
            SectionCellCenterLookUpTable.Add(DistanceToMark(i), new Dictionary<int, Vector2>());
            for (int j = 0; j < ArcUnitTotalCount[i]; j++)
            {
                SectionCellCenterLookUpTable[DistanceToMark(i)].Add(j, ManualCalcSectionCellCoordCenter(DistanceToMark(i), j, _helper));
            }
        }

    }
}
